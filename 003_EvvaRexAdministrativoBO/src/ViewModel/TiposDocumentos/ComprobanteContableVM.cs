/*
 * Edits one accounting voucher type and links it to a document type, saving each field as soon as
 * it changes. Setting IdComprobante loads the voucher, or a blank one with id 0. Setting
 * Comprobante hooks the voucher's PropertyChanged so each edit goes through Validar. Validar
 * checks the AgregarComprobante permission and runs ValidarPropiedad, then inserts or updates
 * through a Dapper context built from the EF connection string, and finally writes the voucher id
 * onto TipoDocumento. Deleting or leaving sends a HideComprobanteView message addressed with
 * ParentGuid.
 */
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Transaccional.Attributes;
using SecurityModules = EvvaRex.Modelos.Transaccional.Attributes.SecurityModules;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Tools.Dapper.Cx;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using static EvvaRex.Recursos.Lenguaje.Errores;

namespace EvvaRex.Administrativo.BO.ViewModel.TiposDocumentos

{
    /// <summary>
    /// Access to this screen and to adding voucher types is controlled by these security
    /// attributes; Validar checks AgregarComprobante before inserting or updating a voucher.
    /// </summary>
    [IsSecured("ComprobanteContableVM", SecurityModules.Admintivo, "Comprobante contable * Administra los comprobantes equivalentes para contabilidad.")]
    [SecurityFlag("ComprobanteContableVM", "Agregar comprobante* ", SecurityFlags.AgregarComprobante, true)]
    public class ComprobanteContableVM : EvvaRexViewModelBase
    {
        #region Constructors

        /// <summary>
        /// Uses the database context from the shared credentials; the other constructor lets the
        /// caller supply one.
        /// </summary>
        public ComprobanteContableVM()
        {
            Init(Credentials.Db);
        }

        public ComprobanteContableVM(EvvaRexEntities context)
        {
            Init(context);
        }

        /// <summary>
        /// Both constructors share this path, so commands, the validation state and the
        /// self-subscription are wired the same way. EstadoValidar must exist before
        /// CanExecuteEliminar is queried.
        /// </summary>
        private void Init(EvvaRexEntities context)
        {
            Context = context;
            DelegateCommands();
            EstadoValidar = new EstadoProceso();

            this.PropertyChanged += ComprobanteContable_PropertyChanged;
        }
        #endregion Constructors

        #region Events  

        /// <summary>
        /// Changing IdComprobante loads the voucher. The load sets Comprobante, which comes back
        /// through this handler and subscribes to the new voucher's edits.
        /// </summary>
        private async void ComprobanteContable_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == nameof(IdComprobante))
                await LoadComprobante();
            if(e.PropertyName == nameof(Comprobante))
                Comprobante.PropertyChanged += Comprobante_PropertyChanged;
            RefreshCommands();
        }

        #endregion Events

        #region Private Properties
        /// <summary>
        /// True for the whole of Validar. Edits raised meanwhile are not saved again, such as a
        /// notification from assigning the new id after an insert.
        /// </summary>
        bool Validando { get; set; }
        private async void Comprobante_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!Validando)
                await Validar(e.PropertyName);
        }
        #endregion Private properties

        #region Properties
        /// <summary>
        /// Used for repository queries and as the source of the connection string for the Dapper
        /// context.
        /// </summary>
        private EvvaRexEntities Context { get; set; }

        int _IdComprobante;
        public int IdComprobante
        {
            get { return _IdComprobante; }
            set { SetProperty(ref _IdComprobante, value, nameof(IdComprobante)); }
        }

        Merlin_Comprobantes _Comprobante;
        public Merlin_Comprobantes Comprobante
        {
            get { return _Comprobante; }
            set { SetProperty(ref _Comprobante, value, nameof(Comprobante)); }
        }

        Merlin_TiposDocumentos _TipoDocumento;
        public Merlin_TiposDocumentos TipoDocumento
        {
            get { return _TipoDocumento; }
            set { SetProperty(ref _TipoDocumento, value, nameof(TipoDocumento)); }
        }

        /// <summary>
        /// Token used when sending the hide message, so it is addressed to the owning view.
        /// </summary>
        string _ParentGuid;
        public string ParentGuid
        {
            get { return _ParentGuid; }
            set { SetProperty(ref _ParentGuid, value, nameof(ParentGuid)); }
        }

        #endregion Properties

        #region DelegateCommand

        private void DelegateCommands()
        {
            EliminarCommand = new DelegateCommand(ExecuteEliminar, CanExecuteEliminar);
            SalirCommand = new DelegateCommand(ExecuteSalir, CanExecuteSalir);
        }

        /// <summary>
        /// Para refrescar los DelegateCommand
        /// </summary>
        private void RefreshCommands()
        {
        }

        public DelegateCommand EliminarCommand { get; set; }

        /// <summary>
        /// Deletion is available only while the validation state holds no inconsistencies.
        /// </summary>
        public bool CanExecuteEliminar(object p)
        {
            return !EstadoValidar.TieneInconsistencias;
        }

        public async void ExecuteEliminar(object p)
        {
            // The repository's result is merged into the validation state. The view is hidden only
            // if the delete left no inconsistencies, and the deleted voucher is passed in the
            // message.
            EstadoValidar.JoinNew(await DocumentsRepository.EliminarComprobanteAsync(Comprobante.IntIdComprobante, Context));
               
            if(!EstadoValidar.TieneInconsistencias)
                MessengerInstance.Send(new GenericMessage(MsgEventTypes.HideComprobanteView, "", "", Comprobante), ParentGuid);
        }

        public DelegateCommand SalirCommand { get; set; }

        public bool CanExecuteSalir(object p)
        {
            return true;
        }

        public void ExecuteSalir(object p)
        {
            // Closes without any check, passing the current voucher.
            MessengerInstance.Send(new GenericMessage(MsgEventTypes.HideComprobanteView, "", "", Comprobante), ParentGuid);
        }

        /// <summary>
        /// Saves immediately on each edit, and only with permission. A voucher with id 0 is
        /// validated in full and inserted, then takes the new id. An existing voucher updates only
        /// the changed column.
        /// </summary>
        private async Task Validar(string propertyName)
        {
            Validando = true;
            // The Dapper context shares the EF connection string and is disposed when the save
            // ends.
            using (var dpCx = DapperContextFromEfFactory.Invoke(Context.Database.Connection.ConnectionString))
            {
                // An id above 0 means the voucher is already stored.
                if (Comprobante.IntIdComprobante > 0)
                {
                    if (IsAllowed(SecurityFlags.AgregarComprobante))
                    {
                        // ValidarPropiedad clears and rechecks only this property, but returns
                        // false while any inconsistency remains, so an unresolved error on another
                        // field also blocks this update.
                        if (await ValidarPropiedad(propertyName))
                        {
                            await dpCx.UpdateAsync(Comprobante, new System.Collections.Generic.List<string>() { propertyName});
                            await AsociarComprobanteADocumento(dpCx);
                        }
                    }
                    else
                        EstadoValidar.AddInconsistencia("", string.Format(Errores.GENERAL_SinPermisoEjecucion, Credentials.usuario, "ComprobanteContableVM.AgregarComprobante()"));
                }
                else
                {
                    if (!IsAllowed(SecurityFlags.AgregarComprobante))
                        EstadoValidar.AddInconsistencia("", string.Format(Errores.GENERAL_SinPermisoEjecucion, Credentials.usuario, "ComprobanteContableVM.AgregarComprobante()"));
                    else if (await ValidarPropiedad(default))
                    {
                        var insertId = await dpCx.InsertAsync(Comprobante);
                        // The id returned by the insert is stored, so the next edit takes the
                        // update branch and the link below uses the real id.
                        Comprobante.IntIdComprobante = System.Convert.ToInt32(insertId);
                        await AsociarComprobanteADocumento(dpCx);
                    }
                }
            }
            Validando = false;
        }

        /// <summary>
        /// Skipped when no document type is set. Otherwise it writes only IntIdComprobante from an
        /// object carrying the document type's IntIdDocumento and the voucher id.
        /// </summary>
        private async Task AsociarComprobanteADocumento(DapperContext dpCx)
        {
            if(TipoDocumento != null)
            {
                Merlin_TiposDocumentos tmpDoc = new Merlin_TiposDocumentos
                {
                    IntIdDocumento = TipoDocumento.IntIdDocumento,
                    IntIdComprobante = Comprobante.IntIdComprobante
                };
                await dpCx.UpdateAsync(tmpDoc, tmpDoc.GetMemberNames(f=>f.IntIdComprobante));
            }
        }

        private async Task<bool> ValidarPropiedad(string propertyName)
        {
            // Earlier inconsistencies for this property are cleared first, and new ones are added
            // to EstadoValidar, whose overall state gives the result.
            EstadoValidar.Clean(propertyName);
            EstadoProceso estado = new EstadoProceso();

            if (ProcesarPropiedad(propertyName, nameof(Comprobante.StrCodigo)))
            {
                // Codes longer than 5 characters after trimming are rejected; for example, "
                // ABCDEF " (6) fails and " ABC " passes.
                if (Comprobante.StrCodigo.Trim().Length > 5)
                    EstadoValidar.AddInconsistencia("", GENERAL_CodigoNoEsValidoMuyGrande + " (5)", propertyName);
            }
            if (ProcesarPropiedad(propertyName, nameof(Comprobante.StrDescripcion)) && string.IsNullOrEmpty(Comprobante.StrDescripcion.Trim()))
            {
                EstadoValidar.AddInconsistencia("", DOCUMENTO_DescripcionComprobanteRequerida, propertyName);
            }
            if (ProcesarPropiedad(propertyName, nameof(Comprobante.StrCodigo2)))
            {
                // StrCodigo2 may be null, which passes; otherwise the same 5-character limit
                // applies.
                if (Comprobante.StrCodigo2 != null && Comprobante.StrCodigo2.Trim().Length > 5)
                    EstadoValidar.AddInconsistencia("", GENERAL_CodigoNoEsValidoMuyGrande + " (5)", propertyName);

            }
            // The pair of codes must be unique, compared trimmed and case-insensitively against
            // the vouchers returned for id 0, excluding this voucher. A null StrCodigo2 matches
            // only another null, so an existing null does not clash with the blank voucher's empty
            // string.
            if (ProcesarPropiedad(propertyName, nameof(Comprobante.StrCodigo)) || ProcesarPropiedad(propertyName, nameof(Comprobante.StrCodigo2)))
            {
                var comprobantes = await DocumentsRepository.GetComprobantesAsync(0, Context);
                var existe = comprobantes.Where(x => x.StrCodigo.Trim().ToLower() == Comprobante.StrCodigo.Trim().ToLower()
                                                    && x.StrCodigo2?.Trim().ToLower() == Comprobante.StrCodigo2?.Trim().ToLower()
                                                    && x.IntIdComprobante != Comprobante.IntIdComprobante).FirstOrDefault();
                if (existe != null)
                {
                    // The message shows the clashing voucher's codes joined together and its
                    // description.
                    EstadoValidar.AddInconsistencia("", DOCUMENTO_ComprobanteYaExiste + "(" + existe.StrCodigo.Trim() +  existe.StrCodigo2?.Trim() + ": " + existe.StrDescripcion + ")", propertyName); 
                }
            }
            return !EstadoValidar.TieneInconsistencias;
        }

        /// <summary>
        /// When nothing is found, the blank voucher gets id 0, so the insert path is used, and it
        /// gets empty strings, so the Trim calls in ValidarPropiedad have values to work on.
        /// </summary>
        private async Task LoadComprobante()
        {
            var task = await DocumentsRepository.GetComprobantesAsync(IdComprobante, Context);
            var _com = task.FirstOrDefault();
            if (_com== null)
            {
                _com = new Merlin_Comprobantes();
                _com.IntIdComprobante = 0;
                _com.StrCodigo = string.Empty;
                _com.StrDescripcion = string.Empty;
                _com.StrCodigo2 = string.Empty;
            }
            
            Comprobante = _com;
            // Validating right after assignment fills EstadoValidar, so existing problems show as
            // soon as the voucher opens.
            await ValidarPropiedad(null);
        }


        #endregion DelegateCommand
    }
}
