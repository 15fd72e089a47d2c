/*
 * Checks whether electronic invoicing is set up for the company and collects every problem found
 * in the inherited EstadoValidar. ExecuteValidar is the command entry point: it starts the
 * progress bar, checks the activation flag, and runs Validate only if that check found nothing.
 * Validate asks a remote service to check the company parameters. It then checks the tags on the
 * cached company parameters, the identification type and the geographic code through
 * FACE_PersonValidator, and repeats the activation check. Context is shared by every cache read
 * and by the person validator.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects.Facturacion;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Api.AppClient;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Threading.Tasks;

namespace EvvaRex.FacturaElectronica.Validate
{
    public class FACE_ConfigValidator : EvvaRexViewModelBase
    {
        #region Member Variables
        /// <summary>
        /// Backing field for Progreso, which raises change notification through SetProperty.
        /// </summary>
        private ProgresoTarea _Progreso;

        #endregion
        

        #region Constructors

        public FACE_ConfigValidator()
        {
            Context = Cx.Default();
            Init();
        }

        private void Init()
        {
            // Clears the cache for this context before any later Cache.Get call can read from it.
            Cache.CleanCache(Context);
            
            DelegateCommands();

            Ocupado = false;
            Progreso = new ProgresoTarea();
            // Finishes the new progress right away, so it starts out idle until ExecuteValidar
            // begins a run.
            Progreso.FinalizarProgreso();
        }
        public FACE_ConfigValidator(DapperContext context)
        {
            Context = context;
            Cache.CleanCache(Context); 
            Init();
        }

        #region Properties

        public DapperContext Context { get; set; }

        public ProgresoTarea Progreso
        {
            get => _Progreso;
            set => SetProperty(ref _Progreso, value);
        }

        private Merlin_ParametrosEmpresa Empresa { get; set; }

        #endregion

        private void DelegateCommands()
        {
            ValidarCommand = new DelegateCommandBase(ExecuteValidar, CanExecuteValidar);
        }


        public DelegateCommandBase ValidarCommand { get; set; }
        /// <summary>
        /// Always returns true, so the command is always enabled.
        /// </summary>
        public bool CanExecuteValidar(object p) { return true; }
        public async void ExecuteValidar(object p)
        {
            Progreso.IniciarProgreso(10, 3, "");
            EstadoValidar = new EstadoProceso();

            try
            {
                await IsFaceActive();
                // Validate runs only when the activation check added no inconsistency.
                if (!EstadoValidar.TieneInconsistencias)
                    await Validate();
            }
            catch (Exception ex)
            {
                // Any exception from either step is recorded as an inconsistency, so this async
                // void handler never lets it escape.
                EstadoValidar.AddInconsistencia(string.Empty, "FACE_ConfigValidator.ExecuteValidar()", ex);
            }
            finally
            {
                Progreso.FinalizarProgreso();
            }
        }

        #endregion

        public async Task<EstadoProceso> Validate()
        {
            var personValidator = new FACE_PersonValidator(Context);

            // Builds the company parameters from three cached values, read one after another with
            // the same context.
            Empresa = new Merlin_ParametrosEmpresa
            {
                IntIdEmpresa = await Cache.GetParmAsync<int>("IntIdEmpresa", Context),
                StrCodigoGeo = await Cache.GetParmAsync<string>("StrCodigoGeo", Context),
                IntIdTipoIdentificacion = await Cache.GetParmAsync<Int16>("IntIdTipoIdentificacion", Context),
            };
            // Starts a fresh state, which drops whatever ExecuteValidar gathered before. The
            // activation check is therefore repeated at the end, so its result is still in the
            // returned state.
            EstadoValidar = new EstadoProceso();
            await CheckEmpresaParms();
            EstadoValidar.Join(await Empresa.ValidarEtiquetas(Context));
            EstadoValidar.Join(await personValidator.TipoIdentificacionEtiquetada(Convert.ToInt16(Empresa.IntIdTipoIdentificacion)));
            // Trim throws if the cached geo code is null; when called through ExecuteValidar, that
            // exception ends up as an inconsistency.
            EstadoValidar.Join(await personValidator.UbicacionGeograficaEtiquetada(Empresa.StrCodigoGeo.Trim()));
            await IsFaceActive();

            return EstadoValidar;
        }

        #region Métodos

        private async Task IsFaceActive()
        {
            DnaObject result = await Cache.GetNonDbObjectAsync<DnaObject>(DnaElements.KubrickFace, Context);
            if (!result.State)
                EstadoValidar.AddInconsistencia(string.Empty, Errores.FACE_FaceNoActivado);
        }


        /// <summary>
        /// Valida Parm en BD contra API Local
        /// </summary>
        private async Task CheckEmpresaParms()
        {
            int localResultObject = 0;

            // The service client is disposed once this block ends, whether or not the call fails.
            using (var svcClient = await ServicesFactory.GetAPIService())
            {
                var svc = new FactE(svcClient);

                try
                {
                    var respuesta = await svc.ValidateFaceAsync(UserCredentials.Serialized);
                    // The reply is a zipped Base64 string: it is unzipped, then deserialized into
                    // the service result.
                    var result = Newtonsoft.Json.JsonConvert.DeserializeObject<EvvaRexSoaResult>(respuesta.UnzipBase64String());

                    // The server's inconsistencies are merged only when Result is a string.
                    // Otherwise the server's state is ignored.
                    if (result.Result is string resultS)
                    {
                        localResultObject = Newtonsoft.Json.JsonConvert.DeserializeObject<int>(resultS);
                        EstadoValidar.JoinSimple(result.EstadoValidar);
                    }
                }
                catch (Exception ex)
                {
                    // The failure is recorded rather than thrown, so Validate goes on to the
                    // remaining checks.
                    EstadoValidar.AddInconsistencia(string.Empty, "FACE_ConfigValidator.CheckEmpresaParms()", ex);
                }
            }
        }

        #endregion
    }
}
