/*
 * Provides the base IInterfazContable behaviour that drivers extend. It loads the export
 * configurations of the configured driver, fetches the accounting batch, and derives file names
 * from the batch dates and description. The base ObtenerArchivoMov and ObtenerArchivoNits call
 * GetConfig(IdLote), set a file name and return empty text, and are meant to be overridden.
 * GetConfig(IdLote) loads only while ConfNits is null, so a later call reuses the first result.
 * ObtenerTodo runs the NITs file, then the movement file, then opens the output folder.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Common.Enums;
using EvvaRex.FileManager;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.FileTools;
using EvvaRex.Recursos.Lenguaje;

namespace EvvaRex.FileTools.Drivers.Contable
{
    public class InterfazContableBase : BaseModel, IInterfazContable
    {
        public bool OpenTargetFolder { get; set; }
        public FieldsToExportConfiguration ConfNits { get; set; }
        public FieldsToExportConfiguration ConfMov { get; set; }

        /// <summary>
        /// Does not store the configurations. Each one is passed straight to the matching Obtener
        /// method, and origins other than Terceros and Movimiento are skipped.
        /// </summary>
        public async Task<EstadoProceso> GetConfig(decimal IdEscenario, decimal IdLote)
        {
            EstadoProceso estado = new EstadoProceso();
            // Generar los path y configuraciones para el export
            if (ConfNits == null)
            {
                int? DriverId = ParametrosEmpresa.ParametroEmpresaToInt("IdDriverContable");

                if (DriverId.HasValue)
                {
                    FileGenerator engine = new FileGenerator();
                    var configs = await engine.BuildConfig(DriverId.Value);
                    foreach (FieldsToExportConfiguration config in configs)
                        switch (config.Origen)
                        {
                            case OrigenesExportarArchivos.Terceros:
                                await ObtenerArchivoNits(config, IdEscenario, IdLote);
                                break;
                            case OrigenesExportarArchivos.Movimiento:
                                await ObtenerArchivoMov(config, IdEscenario, IdLote);
                                break;
                        }
                }
                else
                    estado.AddInconsistencia(Labels.CONTABILIDAD_GenerarArchivoInterface,Errores.CONTABILIDAD_DriverNoConfigurado, TipoInconsistencia.Error);
            }

            return estado;
        }

        // ReSharper disable once MemberCanBePrivate.Global
        public string FileNameMov { get; set; }
        
        // ReSharper disable once MemberCanBePrivate.Global
        public string FileNameNits { get; set; }

        public Merlin_LotesContabilizados Lote { get; set; }


        /// <summary>
        /// For each origin the last matching configuration wins. If the driver has no Terceros
        /// origin, ConfNits stays null and every call repeats the load and the batch query.
        /// </summary>
        public async Task<EstadoProceso> GetConfig(decimal IdLote)
        {
            EstadoProceso estado = new EstadoProceso();
            // Generar los path y configuraciones para el export
            if (ConfNits == null)
            {
                int? DriverId = ParametrosEmpresa.ParametroEmpresaToInt("IdDriverContable");

                if (DriverId.HasValue)
                {
                    FileGenerator engine = new FileGenerator();
                    var configs = await engine.BuildConfig(DriverId.Value);
                    foreach (FieldsToExportConfiguration config in configs)
                        switch (config.Origen)
                        {
                            case OrigenesExportarArchivos.Terceros:
                                ConfNits = config;
                                break;
                            case OrigenesExportarArchivos.Movimiento:
                                ConfMov = config;
                                break;
                        }
                }
                else
                    estado.AddInconsistencia(Labels.CONTABILIDAD_GenerarArchivoInterface,Errores.CONTABILIDAD_DriverNoConfigurado,TipoInconsistencia.Error);
                // Copies the result into EstadoValidar, which is what ObtenerTodo returns, so the
                // missing-driver error is still reported there.
                EstadoValidar.JoinSimple(estado);
                // Lote stays null when no batch has this NumIdLote, and both Obtener methods then
                // return empty text without setting a name.
                using (EvvaRexEntities context = Credentials.Db)
                    Lote = context.Merlin_LotesContabilizados.Where(x => x.NumIdLote == IdLote).FirstOrDefault();
            }

            return estado;
        }

        /// <summary>
        /// Metodo virtual que debe ser sobreescrito para generar el documento de movimiento
        /// </summary>
        public virtual async Task<string> ObtenerArchivoMov(FieldsToExportConfiguration conf, decimal IdEscenario, decimal IdLote)
        {
            await GetConfig(IdLote);
            if (Lote == null)
                return string.Empty;
            // The name is start date, "_", end date, "_", the description with each "/" turned
            // into "." and trimmed, then "-Mov". For example, description "Ene/Feb " ends in
            // "_Ene.Feb-Mov". Both dates must have values.
            FileNameMov =
                $"{Lote.DatFechaIni.Value.ToANSI()}_{Lote.DatFechaFin.Value.ToANSI()}_{Lote.StrDescripcion.Replace("/", ".").Trim()}-Mov";
            return string.Empty;
        }

        /// <summary>
        /// Metodo virtual que debe ser sobreescrito para generar el documento de NITs
        /// </summary>
        public virtual async Task<string> ObtenerArchivoNits(FieldsToExportConfiguration conf, decimal IdEscenario, decimal IdLote)
        {
            await GetConfig(IdLote);
            if (Lote == null)
                return string.Empty;
            // The NITs name uses hyphens and leaves out the description.
            FileNameNits =
                $"{Lote.DatFechaIni.Value.ToANSI()}-{Lote.DatFechaFin.Value.ToANSI()}-Nits";
            return string.Empty;
        }
        /// <summary>
        /// NITs is requested first, which loads the configuration and the batch. The movement call
        /// then reuses them, since ConfNits is already set. A scenario of zero and a default
        /// configuration are passed. The folder opens once at the end, and the accumulated
        /// EstadoValidar is returned.
        /// </summary>
        public async Task<EstadoProceso> ObtenerTodo(decimal idLote)
        {
            FieldsToExportConfiguration dummieConf = new FieldsToExportConfiguration();
            OpenTargetFolder = false;
            await ObtenerArchivoNits(dummieConf, decimal.Zero, idLote);
            await ObtenerArchivoMov(dummieConf, decimal.Zero, idLote);

            FileHelper.OpenFolder();

            return EstadoValidar;
        }
        
    }
}
