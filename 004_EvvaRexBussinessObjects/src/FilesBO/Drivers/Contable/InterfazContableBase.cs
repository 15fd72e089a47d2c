/*
 * Resolves the accounting export configuration for a batch (lote) and derives the movement and
 * third-party file names from that batch's dates and description. GetConfig(IdLote) reads the
 * driver id parameter from Cache, asks FileGenerator for that driver's configurations, keeps the
 * Nit and Cuentas ones in ConfNits and ConfMov, merges its state into EstadoValidar and loads
 * Lote. ObtenerArchivoMov and ObtenerArchivoNits call it first, then set FileNameMov or
 * FileNameNits, and return an empty string. ObtenerTodo runs the Nits step before the Mov step and
 * then opens a folder.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Data;
using System.Linq;
using EvvaRex.BussinessObjects.CacheInfo;
using System.Threading.Tasks;
using EvvaRex.Common.Enums;


namespace EvvaRex.BussinessObjects.FilesBO.Drivers.Contable
{
    public class InterfazContableBase : BaseModel, IInterfazContable
    {
        public bool OpenTargetFolder { get; set; }
        /// <summary>
        /// Set by GetConfig(IdLote) from the configuration whose Origen is Nit; while it is null,
        /// every GetConfig call reloads the driver, configurations and Lote.
        /// </summary>
        public FieldsToExportConfiguration ConfNits { get; set; }
        public FieldsToExportConfiguration ConfMov { get; set; }

        /// <summary>
        /// Unlike the single-argument overload, this one stores nothing; it hands each
        /// configuration to the matching file method, which calls GetConfig(IdLote) with the same
        /// batch. Configurations of any other Origen are skipped. The missing-driver error goes
        /// only into the returned state, not into EstadoValidar.
        /// </summary>
        public async Task<EstadoProceso> GetConfig(decimal IdEscenario, decimal IdLote)
        {
            var estado = new EstadoProceso();
            if (ConfNits == null)
            {
                var DriverId = Cache.GetParm<int?>("IdDriverContable", EvvaRex.Tools.Dapper.Cx.Default());
                if (DriverId != null)
                {
                    var engine = new FileGenerator();
                    var configs = await engine.BuildConfig((int)DriverId);

                    foreach (var config in configs)
                        switch (config.Origen)
                        {
                            case OrigenesExportarArchivos.Nit:
                                await ObtenerArchivoNits(config, IdEscenario, IdLote);
                                break;
                            case OrigenesExportarArchivos.Cuentas:
                                await ObtenerArchivoMov(config, IdEscenario, IdLote);
                                break;
                            default:
                                break;
                        }
                }
                else
                {
                    estado.AddInconsistencia("Generar Archivo interface", Errors.CONTABILIDAD_DriverNoConfigurado.Descripcion, TipoInconsistencia.Error);
                }
            }
            return estado;
        }
        public string FileNameMov { get; set; }
        public string FileNameNits { get; set; }

        public Merlin_LotesContabilizados Lote { get; set; }
        /// <summary>
        /// Returns an empty state without any query once ConfNits is set.
        /// </summary>
        public async Task<EstadoProceso> GetConfig(decimal IdLote)
        {
            var estado = new EstadoProceso();
            if (ConfNits == null)
            {
                var DriverId = await Cache.GetParmAsync<int?>("IdDriverContable", EvvaRex.Tools.Dapper.Cx.Default());
                if (DriverId != null)
                {
                    var engine = new FileGenerator();
                    var configs = await engine.BuildConfig((int)DriverId);

                    foreach (var config in configs)
                        switch (config.Origen)
                        {
                            case OrigenesExportarArchivos.Nit:
                                ConfNits = config;
                                break;
                            case OrigenesExportarArchivos.Cuentas:
                                ConfMov = config;
                                break;
                            default:
                                break;
                        }
                }
                else
                {
                    estado.AddInconsistencia("Generar Archivo interface", Errors.CONTABILIDAD_DriverNoConfigurado.Descripcion, TipoInconsistencia.Error);
                }
                // Copies this result into EstadoValidar, which ObtenerTodo returns, so a missing
                // driver reaches its caller.
                EstadoValidar.JoinSimple(estado);
                using var dpc = EvvaRex.Tools.Dapper.Cx.Default();
                // Lote is loaded even when no driver is configured; it is null when no row has
                // this NumIdLote, and the file methods then return early.
                Lote = dpc.Select<Merlin_LotesContabilizados>().Where(x => x.NumIdLote == IdLote).FirstOrDefault();
            }
            return estado;
        }

        public virtual async Task<string> ObtenerArchivoMov(FieldsToExportConfiguration conf, decimal IdEscenario, decimal IdLote)
        {
            await GetConfig(IdLote);
            // Both dates are required; without them FileNameMov keeps whatever value it had.
            if (Lote?.DatFechaIni == null || Lote.DatFechaFin == null)
                return string.Empty;
            // Slashes in the description become dots so the name holds no path separator, e.g.
            // "Ene/Feb " yields "...Ene.Feb-Mov".
            FileNameMov = $"{Lote.DatFechaIni.Value.ToANSI(true)}_{Lote.DatFechaFin.Value.ToANSI(true)}_{ Lote.StrDescripcion.Replace("/",".").Trim()}-Mov";
            return string.Empty;
        }
        public virtual async Task<string> ObtenerArchivoNits(FieldsToExportConfiguration conf, decimal IdEscenario, decimal IdLote)
        {
            await GetConfig(IdLote);
            if (Lote?.DatFechaIni == null || Lote.DatFechaFin == null)
                return string.Empty;
            // Uses hyphens between the dates, where the movement name uses underscores, and leaves
            // out the description.
            FileNameNits = $"{Lote.DatFechaIni.Value.ToANSI(true)}-{Lote.DatFechaFin.Value.ToANSI(true)}-Nits";
            return string.Empty;
        }

        public async Task<EstadoProceso> ObtenerTodo(decimal idLote)
        {
            // A blank configuration suffices because these methods never read conf; the scenario
            // is passed as 0.
            var dummieConf = new FieldsToExportConfiguration();
            OpenTargetFolder = false;
            await ObtenerArchivoNits(dummieConf, 0, idLote);
            await ObtenerArchivoMov(dummieConf, 0, idLote);

            // Called after both names are derived.
            FileHelper.OpenFolder();

            return EstadoValidar;
        }

    }
}
