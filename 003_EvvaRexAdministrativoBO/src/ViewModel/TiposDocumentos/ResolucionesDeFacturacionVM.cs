/*
 * Edits one billing resolution for a document type and saves it field by field as each field
 * changes. Setting IdResolucion (negative for a new record, positive for an existing one) loads
 * the resolution types and the resolution. It then runs a full validation and subscribes to the
 * resolution's own change events. Each later field change revalidates that field, flags the record
 * obsolete by date or consecutive, and regenerates the resolution text. If EstadoValidar then
 * holds no inconsistencies, the row is inserted or updated. TipoDocumento is dereferenced by the
 * text, obsolescence and insert steps, so it must be assigned before a validation pass runs.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

using EvvaRex.BussinessObjects;
using EvvaRex.Common.Interfaces;
using EvvaRex.BussinessObjects.FilesBO.Drivers.Contable;
using EvvaRex.Helpers;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Tools.Dapper.Cx;
using Funcs = EvvaRex.Modelos.DataRepository.Funcs;

namespace EvvaRex.Administrativo.BO.ViewModel.TiposDocumentos
{
    public class ResolucionesDeFacturacionVM : EvvaRexViewModelBase
    {
        #region Constructors

        /// <summary>
        /// Uses the given EF context for loading and deleting, and its connection string for the
        /// Dapper context behind text generation and saves.
        /// </summary>
        public ResolucionesDeFacturacionVM(EvvaRexEntities context)
        {
            Init(context);
        }
        /// <summary>
        /// Falls back to the shared Credentials.Db context.
        /// </summary>
        public ResolucionesDeFacturacionVM()
        {
            Init(Credentials.Db);
        }

        /// <summary>
        /// The handler is attached before IdResolucion is set to -1, so the change from the default
        /// 0 goes through it and starts loading a blank resolution in creation mode; doing the
        /// assignment first would leave Resolucion unset.
        /// </summary>
        private void Init(EvvaRexEntities context)
        {
            EstadoValidar = new EstadoProceso();
            Context = context;
            DelegateCommands();
            PropertyChanged += ResolucionesDeFacturacionVM_PropertyChanged;
            IdResolucion = -1;
        }

        /// <summary>
        /// Picking a type copies its Id into Resolucion.TipoResolucion, which raises
        /// Resolucion_PropertyChanged and so validates and saves that column.
        /// </summary>
        private async void ResolucionesDeFacturacionVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IdResolucion")
                await LoadResolucion();
            if (e.PropertyName == "TipoResolucionSeleccionado" && TipoResolucionSeleccionado != null)
                Resolucion.TipoResolucion = TipoResolucionSeleccionado.Id;

            // Runs after every property change so bound controls re-query CanExecute.
            RefreshCommands();
        }

        #endregion Constructors

        #region  Properties

        /// <summary>
        /// True while GenerarTexto rebuilds the resolution text; any change notifications
        /// Resolucion raises during that call are ignored by Resolucion_PropertyChanged, so the
        /// rebuild cannot start another validation and save pass.
        /// </summary>
        private Boolean ActualizandoStrResolucion { get; set; }
        /// <summary>
        /// TextoResolucion and BitObsoleta are skipped because Validar itself sets BitObsoleta and
        /// regenerates the text; reacting to them would restart validation from inside its own
        /// pass.
        /// </summary>
        async void Resolucion_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "TextoResolucion" && e.PropertyName != "BitObsoleta" && !ActualizandoStrResolucion)
                await Validar(e.PropertyName);
        }


        /// <summary>
        /// Whether a resolution type has been chosen; Validar sets it from
        /// Resolucion.TipoResolucion != 0.
        /// </summary>
        private bool _SePuedeDiligenciar;
        public bool SePuedeDiligenciar
        {
            get { return _SePuedeDiligenciar; }
            set { SetProperty<bool>(ref _SePuedeDiligenciar, value, "SePuedeDiligenciar"); }
        }
        /// <summary>
        /// Token passed with the close-window message sent by the Eliminar and Cancelar commands.
        /// </summary>
        private string _ParentGuid;
        public string ParentGuid
        {
            get { return _ParentGuid; }
            set { SetProperty<string>(ref _ParentGuid, value, "ParentGuid"); }
        }

        private EvvaRexEntities Context { get; set; }
        private int _IdResolucion;
        /// <summary>
        /// Negative creates a new resolution, positive loads that Id, and zero loads nothing; each
        /// change reloads through the property-changed handler.
        /// </summary>
        public int IdResolucion
        {
            get { return _IdResolucion; }
            set { SetProperty<int>(ref _IdResolucion, value, "IdResolucion"); }
        }


        private Merlin_TiposDocumentos_Resoluciones _Resolucion;
        public Merlin_TiposDocumentos_Resoluciones Resolucion
        {
            get { return _Resolucion; }
            set { SetProperty<Merlin_TiposDocumentos_Resoluciones>(ref _Resolucion, value, "Resolucion"); }
        }

        private Merlin_TiposDocumentos _TipoDocumento;
        public Merlin_TiposDocumentos TipoDocumento
        {
            get { return _TipoDocumento; }
            set { SetProperty<Merlin_TiposDocumentos>(ref _TipoDocumento, value, "TipoDocumento"); }
        }

        private System.Collections.ObjectModel.ObservableCollection<Merlin_TiposDocumentos_TiposDeResoluciones> _TiposResoluciones;
        public System.Collections.ObjectModel.ObservableCollection<Merlin_TiposDocumentos_TiposDeResoluciones> TiposResoluciones
        {
            get { return _TiposResoluciones; }
            set { SetProperty<System.Collections.ObjectModel.ObservableCollection<Merlin_TiposDocumentos_TiposDeResoluciones>>(ref _TiposResoluciones, value, "TiposResoluciones"); }
        }


        /// <summary>
        /// Validar's technical-key rule reads this selection's Id rather than
        /// Resolucion.TipoResolucion.
        /// </summary>
        private Merlin_TiposDocumentos_TiposDeResoluciones _TipoResolucionSeleccionado;
        public Merlin_TiposDocumentos_TiposDeResoluciones TipoResolucionSeleccionado
        {
            get { return _TipoResolucionSeleccionado; }
            set { SetProperty<Merlin_TiposDocumentos_TiposDeResoluciones>(ref _TipoResolucionSeleccionado, value, "TipoResolucionSeleccionado"); }
        }

        #endregion

        #region Commmands

        /// <summary>
        /// Both commands are created with the Escape key.
        /// </summary>
        void DelegateCommands()
        {
            EliminarCommand = new Modelos.Base.DelegateCommand(ExecuteEliminar,
                                                                CanExecuteEliminar, System.Windows.Input.Key.Escape);
            CancelarCommand = new Modelos.Base.DelegateCommand(ExecuteCancelar,
                                                                CanExecuteCancelar, System.Windows.Input.Key.Escape);
        }

        void RefreshCommands()
        {
            EliminarCommand.RaiseCanExecuteChanged();
            CancelarCommand.RaiseCanExecuteChanged();
        }

        #region Eliminar
        public Modelos.Base.DelegateCommand EliminarCommand { get; set; }

        public bool CanExecuteEliminar(object p)
        {
            return true;
        }

        /// <summary>
        /// Deletes the current resolution through the repository. The window is asked to close only
        /// when the deletion reports no inconsistencies; otherwise the errors stay in
        /// EstadoValidar.
        /// </summary>
        public async void ExecuteEliminar(object p)
        {
            EstadoValidar.Clean();
            EstadoValidar.JoinSimple(await DocumentsRepository.EliminarResolucionAsync(Resolucion.IntIdResolucion, false, Context), GrupoInconsistencias.Aplicacion);
            if (!EstadoValidar.TieneInconsistencias)
                MessengerInstance.Send(new GenericMessage(MsgEventTypes.ResolucionesDeFacturacionWizardCerrarVentana),
                                      ParentGuid);
        }
        #endregion

        #region Cancelar
        public Modelos.Base.DelegateCommand CancelarCommand { get; set; }

        public bool CanExecuteCancelar(object p)
        {
            return true;
        }

        /// <summary>
        /// Closes without touching the database, because field changes that passed validation were
        /// already written by TrySave.
        /// </summary>
        public void ExecuteCancelar(object p)
        {
            MessengerInstance.Send(new GenericMessage(MsgEventTypes.ResolucionesDeFacturacionWizardCerrarVentana),
                                         ParentGuid);
        }

        #endregion


        #endregion

        #region Private Methods


        /// <summary>
        /// Reloads the type list on every call. With IdResolucion 0 no resolution is loaded, so
        /// validation and the change subscription are skipped and Resolucion keeps its previous
        /// value.
        /// </summary>
        private async Task LoadResolucion()
        {
            TiposResoluciones = new System.Collections.ObjectModel.ObservableCollection<Merlin_TiposDocumentos_TiposDeResoluciones>
                                     (await DocumentsRepository.GetTiposDeResolucionesAsync(0, Context));

            // A new record gets IntIdResolucion 0, which TrySave reads as insert. It also gets a
            // two-year validity so the date rule passes, and a placeholder authorization code made
            // of the label followed by the negative Id, e.g. the label then -1.
            if (IdResolucion < 0)
            {
                //Creacion
                Resolucion = new Merlin_TiposDocumentos_Resoluciones
                {
                    BitActiva = false,
                    BitObsoleta = false,
                    IntIdResolucion = 0,
                    DatFechaResolucion = DateTime.Now,
                    DatFechaCaducidad = DateTime.Now.AddYears(2),
                    StrCodigoAutorizacion = $"{Labels.DOCUMENTO_TextoNuevaResolucionId} {IdResolucion}",
                    StrResolucion = Labels.DOCUMENTO_TextoAyudaResolucion,
                
                };
            }
            else
            if (IdResolucion > 0)
                Resolucion = await DocumentsRepository.GerResolucionByIdAsync(IdResolucion, Context);
            // Validar(null) runs every check and may already insert a new record. The change
            // handler is attached only afterwards, so copying the selected type into
            // TipoResolucion above does not start an extra pass.
            if (IdResolucion != 0)
            {
                TipoResolucionSeleccionado = TiposResoluciones.Where(x => x.Id == Resolucion.TipoResolucion).FirstOrDefault();
                await Validar(null);
                Resolucion.PropertyChanged += Resolucion_PropertyChanged;
            }
        }

        /// <summary>
        /// With inconsistencies the text is emptied instead of rebuilt. Otherwise the text is built
        /// from the resolution and the document type's prefix over a fresh Dapper context, with the
        /// guard flag raised for the duration.
        /// </summary>
        private async Task GenerarTexto()
        {
            if (EstadoValidar.TieneInconsistencias)
                Resolucion.StrResolucion = string.Empty;
            else
            {
                ActualizandoStrResolucion = true;
                await Funcs.TextoResolucion(Resolucion, 
                    TipoDocumento.StrPrefijoDocumento, DapperContextFromEfFactory(Context.Database.Connection.ConnectionString));
                ActualizandoStrResolucion = false;
            }
        }


        /// <summary>
        /// A null propertyName means a full pass: every message is cleared and every field rule
        /// runs, whereas a name clears and rechecks only that field. The type-required,
        /// technical-key and obsolescence rules run on every pass. After them the text is
        /// regenerated and TrySave runs, so a save happens only when no message of any field
        /// remains.
        /// </summary>
        private async Task Validar(string propertyName)
        {
            if (propertyName == null) EstadoValidar.Clean();
            else EstadoValidar.Clean(propertyName);
            // This key is cleared on every pass, so the type-required message always reflects the
            // current TipoResolucion, whichever field changed.
            const string tipoResolucionId = "TipoResolucionSeleccionado.Id";
            EstadoValidar.Clean(tipoResolucionId);
            SePuedeDiligenciar = Resolucion.TipoResolucion != 0;

            EstadoValidar.AddInconsistencia(!SePuedeDiligenciar, "", Errores.DOCUMENTO_TipoDeResolucionRequerido,
                                                    default(TipoInconsistencia), GrupoInconsistencias.Aplicacion, null, null,
                                                    tipoResolucionId);
            if (Resolucion is null)
                return;

            // The pattern comes from a company parameter. A null code is matched as a single space
            // because Regex.IsMatch throws on a null input.
            if (propertyName == "StrCodigoAutorizacion" || propertyName == null)
            {
                if (Resolucion.StrCodigoAutorizacion.IsNullOrEmptyOrWhiteSpace())
                    EstadoValidar.AddInconsistencia("", Errores.DOCUMENTOS_CodigoDeresolucionNecesario, "StrCodigoAutorizacion");
                var patern = (string)ParametrosEmpresa.ParametroEmpresa("FACE_RegexpValidarAutorizacionFacDian");
                if (!System.Text.RegularExpressions.Regex.IsMatch(Resolucion.StrCodigoAutorizacion ?? " ", patern))
                    EstadoValidar.AddInconsistencia("", Errores.DOCUMENTOS_CodigoDeresolucionNoEsVálido, "StrCodigoAutorizacion");


            }
            // The expiry must be strictly later, so a resolution dated and expiring at the same
            // instant fails.
            if (propertyName == "DatFechaCaducidad" || propertyName == "DatFechaResolucion" || propertyName == null)
            {
                if (Resolucion.DatFechaCaducidad <= Resolucion.DatFechaResolucion)
                    EstadoValidar.AddInconsistencia("", Errores.DOCUMENTOS_FechaVenceResolucionDebeSerMayor, "DatFechaResolucion");
            }

            // The range rule is also strict: initial 1 with final 1 fails, and final 2 passes.
            if (propertyName == "NumConsecutivoFinalResolucion" || propertyName == "NumConsecutivoInicialResolucion" || propertyName == null)
            {
                if (Resolucion.NumConsecutivoFinalResolucion <= Resolucion.NumConsecutivoInicialResolucion)
                    EstadoValidar.AddInconsistencia("", Errores.DOCUMENTOS_ConsecutivoFinalResolucionDebeSerMayor,
                                                        "NumConsecutivoFinalResolucion");
            }

            // For electronic invoicing and its test range the technical key is required; it is checked on every validation
            // pass, not only when ClaveTecnica changes.
            if (TipoResolucionSeleccionado?.Id == (int)TipoResolucionFacturacion.FacturacionElectronicaRangoDePruebas || TipoResolucionSeleccionado?.Id == (int)TipoResolucionFacturacion.FacturacionElectronica)
            {
                if (Resolucion.ClaveTecnica.IsNullOrEmptyOrWhiteSpace())
                    EstadoValidar.AddInconsistencia("", Errores.FACE_LlaveTecnicaResolucionNecesaria, "ClaveTecnica");
            }

            // Adds obsolescence messages and sets BitObsoleta before the text and save steps, both
            // of which test TieneInconsistencias.
            ResolucionObsoleta();
            await GenerarTexto();
            await TrySave(propertyName);
        }



        /// <summary>
        /// Writes inside one Dapper transaction over the EF connection string. Id 0 means insert:
        /// the new key is written back to Resolucion and a link row ties it to TipoDocumento with
        /// order 0 and the company Id, so later changes take the update path. An existing record
        /// with a named property updates only that column plus the text and obsolete columns, and
        /// Distinct drops the repeat when the property is one of them. A full pass on an existing
        /// record writes nothing.
        /// </summary>
        private async Task TrySave(string propertyName)
        {
            if (!EstadoValidar.TieneInconsistencias)
            {
                using (var dpCx = DapperContextFromEfFactory(Context.Database.Connection.ConnectionString))
                using (var transaction = dpCx.BeginTransaction())
                {
                    try
                    {
                        if (Resolucion.IntIdResolucion == 0)
                        {
                            var idRes = await dpCx.InsertAsync(Resolucion);
                            Resolucion.IntIdResolucion = Convert.ToInt32(idRes);

                            await dpCx.InsertAsync(new Merlin_TiposDocumentos_Resoluciones_x_Documento
                            {
                                IntIdDocumento = TipoDocumento.IntIdDocumento,
                                IntIdResolucion = Resolucion.IntIdResolucion,
                                IntOrden = 0,
                                IntIdEmpresa = (int)(ParametrosEmpresa.ParametroEmpresa("IntIdEmpresa"))
                            });
                        }
                        else if (propertyName != null)
                            await dpCx.UpdateAsync(Resolucion,
                                                        new System.Collections.Generic.List<string>
                                                        {
                                                            propertyName,
                                                            "StrResolucion",
                                                            "TextoResolucion",
                                                            "BitObsoleta"
                                                        }.Distinct().ToList());
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        // A failed write is reported as an inconsistency instead of propagating,
                        // and the transaction is rolled back.
                        EstadoValidar.AddInconsistencia("", "", ex);
                        transaction.Rollback();
                    }
                }
            }
        }


        /// <summary>
        /// Clears the Resolucion key first so repeated passes do not stack messages. Expired means
        /// the server date is past DatFechaCaducidad. Exhausted means the document type's current
        /// consecutive has reached the final one, e.g. current 5000 with final 5000. Either case
        /// sets BitObsoleta; with neither it is reset to false.
        /// </summary>
        private void ResolucionObsoleta()
        {
            var obsoleta = false;
            EstadoValidar.Clean("Resolucion");

            if (FechasHelper.SrvDate() > Resolucion.DatFechaCaducidad)
            {
                EstadoValidar.AddInconsistencia("", Errores.DOCUMENTOS_ResolucionObsoletaPorFecha, "Resolucion");
                obsoleta = true;
            }
            if (TipoDocumento.NumConsecutivoActual >= Resolucion.NumConsecutivoFinalResolucion)
            {
                EstadoValidar.AddInconsistencia("", Errores.DOCUMENTOS_ResolucionObsoletaPorConsecutivo, "Resolucion");
                obsoleta = true;
            }
            Resolucion.BitObsoleta = obsoleta;
        }
        #endregion




    }

}
