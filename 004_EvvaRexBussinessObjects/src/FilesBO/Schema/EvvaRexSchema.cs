/*
 * Holds a schema made of sections of items, along with the appointment, contracts, patient and
 * signing state around it. When an item's value changes, Item_ValueChanged saves the whole schema
 * through ArchivoFuncs.SaveSchema. It then runs post-processing chosen by that item's TipoObjeto,
 * which syncs diagnosis items flagged StoreDiagnostic to Cita. Init wires FirmarAction and
 * CancelarFirmarAction to Firmar and CancelarFirmar. It also subscribes to this object's own
 * property changes, so setting TerceroAtiende looks up the user name tied to it.
 */
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Recursos.Controles.Shared;
using Newtonsoft.Json;
using EvvaRex.BussinessObjects.DataRepository;

namespace EvvaRex.BussinessObjects.FilesBO.Schema
{
    public class EvvaRexSchema : BaseModel
    {
        public EvvaRexSchema(DapperContext context)
        {
            Context = context;
            Init();
        }
        public void Init()
        {
            // Init runs once from the constructor; calling it again adds a second subscription, so
            // each TerceroAtiende change would run the user lookup twice.
            PropertyChanged += EvvaRexSchema_PropertyChanged;
            FirmarAction = Firmar;
            CancelarFirmarAction = CancelarFirmar;
        }
        private async void EvvaRexSchema_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "TerceroAtiende" && TerceroAtiende is not null)
            {
                // The lookup opens its own context from Cx.Default() instead of using the Context
                // property, and the using block disposes it when the query ends.
                using (var context = Cx.Default())
                {
                    // Looks up the user by the attending contract's NumIdContrato; a null
                    // TerceroAtiende skips the lookup.
                    var result = await context.QueryAsync<string>("select StrUsuario from Segu_Usuarios_PropiedadesExtendidas where NumIdTercero = @NumIdTercero", new { NumIdTercero = TerceroAtiende.NumIdContrato });
                    // FirstOrDefault yields null when no row matches, which overwrites any user
                    // name found for an earlier TerceroAtiende; with several rows the first one
                    // returned is kept.
                    UsuarioAsociadoAlTercero = result.FirstOrDefault();
                }
            }
        }
        #region Propiedades

        public DapperContext Context { get; set; }
        private Func<string, EstadoProceso> _AgregarFirmaAction;

        /// <summary>
        /// Receives the Base64 content of the signature file. This class never assigns it, so until
        /// a caller does, Firmar only resets Firmando. Firmar ignores the returned EstadoProceso.
        /// </summary>
        public Func<string, EstadoProceso> AgregarFirmaAction
        {
            get { return _AgregarFirmaAction; }
            set { SetProperty(ref _AgregarFirmaAction, value); }
        }

        private Func<Task> _FirmarAction;

        public Func<Task> FirmarAction
        {
            get { return _FirmarAction; }
            set { SetProperty(ref _FirmarAction, value); }
        }

        private Action _CancelarFirmarAction;

        public Action CancelarFirmarAction
        {
            get { return _CancelarFirmarAction; }
            set { SetProperty(ref _CancelarFirmarAction, value); }
        }

        private bool _Firmando;
        /// <summary>
        /// Both Firmar and CancelarFirmar set this back to false; nothing in this class sets it to
        /// true.
        /// </summary>
        public bool Firmando { get { return _Firmando; } set { SetProperty(ref _Firmando, value); } }

        private string _UsuarioAsociadoAlTercero;

        public string UsuarioAsociadoAlTercero
        {
            get { return _UsuarioAsociadoAlTercero; }
            set { SetProperty(ref _UsuarioAsociadoAlTercero, value); }
        }
        private Merlin_Citas_Detalle _Cita;

        public Merlin_Citas_Detalle Cita
        {
            get { return _Cita; }
            set { SetProperty(ref _Cita, value); }
        }

        private bool _RequiereFirma;

        public bool RequiereFirma
        {
            get { return _RequiereFirma; }
            set { SetProperty(ref _RequiereFirma, value); }
        }

        private int _ModoEncriptar;

        public int ModoEncriptar
        {
            get { return _ModoEncriptar; }
            set { SetProperty(ref _ModoEncriptar, value); }
        }

        private int _Folio;

        public int Folio
        {
            get { return _Folio; }
            set { SetProperty(ref _Folio, value); }
        }

        private bool _Firmado;
        /// <summary>
        /// Set to true only by Firmar after a signature file is found, and never cleared here.
        /// </summary>
        public bool Firmado
        {
            get { return _Firmado; }
            set { SetProperty(ref _Firmado, value); }
        }

        private bool _RequiereFirmaPaciente;
        public bool RequiereFirmaPaciente { get => _RequiereFirmaPaciente; set => SetProperty(ref _RequiereFirmaPaciente, value); }

        private bool _FirmadoPaciente;
        public bool FirmadoPaciente { get => _FirmadoPaciente; set => SetProperty(ref _FirmadoPaciente, value); }

        private Merlin_Contratos _TerceroAtiende;
        /// <summary>
        /// The property-changed handler reacts to this name. The contract's NumIdContrato keys the
        /// user lookup, and its IntIdArchivo_Firma names the signature file that Firmar loads.
        /// </summary>
        public Merlin_Contratos TerceroAtiende
        {
            get { return _TerceroAtiende; }
            set { SetProperty(ref _TerceroAtiende, value); }
        }

        private Merlin_Contratos _TerceroAtendido;
        public Merlin_Contratos TerceroAtendido
        {
            get { return _TerceroAtendido; }
            set { SetProperty(ref _TerceroAtendido, value); }
        }

        private Merlin_vet_pacientes _PacienteVeterinario;

        public Merlin_vet_pacientes PacienteVeterinario
        {
            get { return _PacienteVeterinario; }
            set { SetProperty(ref _PacienteVeterinario, value); }
        }

        private AsyncObservableCollection<EvvaRexSchemaSection> _Sections;

        public AsyncObservableCollection<EvvaRexSchemaSection> Sections
        {
            get { return _Sections; }
            set { SetProperty(ref _Sections, value); }
        }

        private string _IdArchivo;

        public string IdArchivo
        {
            get { return _IdArchivo; }
            set { SetProperty(ref _IdArchivo, value); }
        }
        /// <summary>
        /// Plain property with no change notification, left null until a caller assigns a list.
        /// </summary>
        public List<Task> SavingQueue { get; set; }
        private string _Titulo;

        public string Titulo
        {
            get { return _Titulo; }
            set { SetProperty(ref _Titulo, value); }
        }

        #endregion

        #region Metodos
        /// <summary>
        /// Permite manejar el evento cuando cambia el valor
        /// de cualquiera de las propierdades de esquema
        /// </summary>
        public void Item_ValueChanged(object sender, SchemaValueChangedEventArgs e)
        {
            // Each value change starts its own save of the whole schema, and nothing here awaits
            // or orders these saves, so quick successive edits can overlap. The changed item only
            // steers post-processing.
            SaveChanges(e.Item, this.Context).Start();
        }
        /// <summary>
        /// Guarda el esquema
        /// </summary>
        /// <returns>Task</returns>
        public virtual Task SaveChanges(EvvaRexSchemaItem item, DapperContext context)
        {
            // The task is created unstarted; its result is the inner task of the save and
            // post-processing, so the outer Task finishes at the first await, not when they finish.
            var task = new Task<Task>(async () =>
            {
                // The save completes before post-processing starts, so diagnoses are synced only
                // after the schema is stored; if SaveSchema throws, PostProceso does not run.
                await ArchivoFuncs.SaveSchema(this, context);
                // postproceso uno a uno dependiendo de los propios de cada item
                await PostProceso(item);
            });
            return task;
        }

        /// <summary>
        /// A null item skips post-processing. Only an exact, case-sensitive match with the Cie10
        /// tag triggers work; every other TipoObjeto is a no-op.
        /// </summary>
        private async Task PostProceso(EvvaRexSchemaItem item)
        {
            if (item is not null)
            {
                switch (item.TipoObjeto)
                {
                    case EvvaRexSchemaObjectConstants.Cie10:
                        await PostProcesoCie10(item);
                        break;
                }
            }
        }

        private async Task PostProcesoCie10(EvvaRexSchemaItem item)
        {
            // StoreDiagnostic is read from the first property group; when that property is missing
            // or the item has no groups, the default false skips the sync.
            bool almacena = item.GetObjectPropValue<bool>("StoreDiagnostic", 0);

            // se guarda el diagnostico marcado con StoreDiagnostic en la cita
            if (almacena)
            {
                if (Cita is not null)
                {
                    // Value holds the selected diagnoses as a JSON array, which is turned into
                    // Cie10Holder objects for the sync with the appointment.
                    var cie10s = JsonConvert.DeserializeObject<List<Cie10Holder>>(item.Value);
                    await CitasCalendarioRepository.SyncDiagnosesByAppointmentAsync(Cita, cie10s, Context);
                }
            }
        }

        public async Task Firmar()
        {
            // si hay una firma desde el tercero se agrega sin importar usuario
            // o rol de usuario.
            if (TerceroAtiende is not null && AgregarFirmaAction is not null)
            {
                // Both the attending contract and AgregarFirmaAction must be set. The file is
                // fetched by the contract's IntIdArchivo_Firma, and a null result leaves Firmado
                // unchanged.
                InfoArchivo info = await ArchivoFuncs.GetInfoArchivoAsync(TerceroAtiende.IntIdArchivo_Firma, Context);
                if (info is not null)
                {
                    Firmado = true;
                    AgregarFirmaAction(info.Base64File);
                }
            }
            // Reached whether or not a signature was added, so every path that completes without
            // an exception closes the signing state.
            Firmando = false;
        }

        public void CancelarFirmar()
        {
            Firmando = false;
        }
        #endregion
    }
}
