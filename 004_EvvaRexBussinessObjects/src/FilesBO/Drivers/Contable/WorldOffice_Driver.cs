/*
 * Builds World Office interface spreadsheets for one accounting batch. GetData loads the
 * configuration for driver id 2 (field list, sources, record limit) and the batch row. It then
 * runs two generated queries, one for Nits and one for Movimiento. GenerateFiles calls GetData
 * first and stops early if EstadoValidar is invalid. Otherwise it writes each dataset to an xlsx
 * file through DriverExportWriter, gathers the ids of documents that were hard-split, reports
 * them, and opens the output location.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.FilesBO.Drivers.Contable
{
    public class WorldOffice_Driver : BaseModel, IDriver
    {
        #region Propiedades

        /// <summary>
        /// Matched against NumIdLote both to read the batch row and as the parameter of both
        /// generated queries.
        /// </summary>
        decimal IdLote { get; set; }
        /// <summary>
        /// Stays null when no driver row exists. It is passed as-is to each write context and shown
        /// as 0 in the hard-split message.
        /// </summary>
        int? MaxRecords { get; set; }
        /// <summary>
        /// May be null when no batch matches IdLote. The write contexts read its dates and
        /// description with ?., so they then receive nulls.
        /// </summary>
        Merlin_LotesContabilizados Lote { get; set; }
        List<EvvaRex_ContabilidadDrivers_Fields> Fields { get; set; }
        List<EvvaRex_ContabilidadDrivers_Origenes> Sources { get; set; }

        #endregion

        #region Constructores

        public WorldOffice_Driver(decimal idLote)
        {
            IdLote = idLote;
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Fields and Sources must be loaded before QueryBuilder runs, because it filters them.
        /// Only the two view queries are inside the try block, so a failure in the configuration or
        /// batch queries propagates to the caller.
        /// </summary>
        public async Task GetData()
        {
            using (DapperContext dpCx = Cx.Default())
            {
                Fields = (await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers_Fields>("select * from EvvaRex_ContabilidadDrivers_Fields where IdDriver = @IdDriver", new { IdDriver = 2 })).ToList();
                Sources = (await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers_Origenes>("select * from EvvaRex_ContabilidadDrivers_Origenes where IdDriver = @IdDriver", new { IdDriver = 2 })).ToList();
                var driver = await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers>("select * from EvvaRex_ContabilidadDrivers where IdDriver = @IdDriver", new { IdDriver = 2 });
                MaxRecords = driver.FirstOrDefault()?.MaxRecords;
                Lote = (await dpCx.QueryAsync<Merlin_LotesContabilizados>("select * from Merlin_LotesContabilizados where NumIdLote = @NumIdLote", new { NumIdLote = IdLote })).FirstOrDefault();

                try
                {
                    // QueryBuilder sets LastQuery before each query executes. If a query fails,
                    // the catch therefore reports the SQL of the origin that failed.
                    Nits = (await dpCx.QueryAsync<Merlin_vw_NitsWorldOffice>(QueryBuilder(1), new { NumIdLote = IdLote })).ToList();
                    Movimiento = (await dpCx.QueryAsync<merlin_vw_LotesContabilizados_Detalle_Interfase_WorldOffice>(QueryBuilder(2), new { NumIdLote = IdLote })).ToList();
                }
                catch (Exception e)
                {
                    string detail = string.IsNullOrWhiteSpace(LastQuery) ? e.Message : $"{e.Message} | Query: {LastQuery}";
                    // When a query fails, Nits and Movimiento keep whatever they held before; on a
                    // first run they stay null.
                    EstadoValidar.AddInconsistencia("", detail, e);
                }
            }
        }

        public async Task<EstadoProceso> GenerateFiles(bool generarNits, ProgresoTarea? progreso = null)
        {
            progreso ??= new ProgresoTarea();
            progreso.IniciarProgreso("...");
            await GetData();

            var estado = new EstadoProceso();
            // A failed data load still closes the progress indicator and returns the recorded
            // inconsistencies, without writing any file.
            if (!EstadoValidar.IsValid)
            {
                progreso.FinalizarProgreso();
                estado.JoinSimple(EstadoValidar);
                return estado;
            }

            var engine = new FileGenerator();
            // Both origins share these two accumulators. lastDocument keeps the latest non-null
            // path, so Movimiento's file wins over the Nits file when both return one.
            var hardSplitDocumentIds = new List<string>();
            string? lastDocument = null;

            if (generarNits)
            {
                progreso.ActualizarProgreso("Merlin_vw_NitsWorldOffice");
                // First() throws if driver 2 has no source with the Nits origin id.
                var config = FileGenerator.NewConfigFromOrigen(Sources.Where(x => x.IdOrigen == (int)DriverConstants.IDS_ORIGEN.Nits).First(), true);
                engine = new FileGenerator(config);
                var writeContext = new DriverExportWriteContext
                {
                    DestinoFolder = "World Office",
                    DriverDescripcion = "World Office",
                    OriginDescripcion = "Nits",
                    FechaIni = Lote?.DatFechaIni,
                    FechaFin = Lote?.DatFechaFin,
                    LotePrefijosDescripcion = Lote?.StrDescripcion,
                    MaxRecords = MaxRecords,
                    Extension = "xlsx"
                };

                var writeResult = await DriverExportWriter.WriteExcelAsync(
                    engine,
                    Nits,
                    writeContext,
                    DriverExportSplitKey.DocumentKeySelectorForOrigen<Merlin_vw_NitsWorldOffice>(1),
                    progreso);
                if (writeResult.HardSplitDocumentIds != null && writeResult.HardSplitDocumentIds.Count > 0)
                {
                    hardSplitDocumentIds.AddRange(writeResult.HardSplitDocumentIds);
                }
                lastDocument = writeResult.LastDocumentPath ?? lastDocument;
            }

            // The Movimiento file is written whether or not generarNits is set.
            progreso.ActualizarProgreso("merlin_vw_LotesContabilizados_Detalle_Interfase_WorldOffice");
            {
                var config = FileGenerator.NewConfigFromOrigen(Sources.Where(x => x.IdOrigen == (int)DriverConstants.IDS_ORIGEN.Movimiento).First(), true);
                engine = new FileGenerator(config);
                var writeContext = new DriverExportWriteContext
                {
                    DestinoFolder = "World Office",
                    DriverDescripcion = "World Office",
                    OriginDescripcion = "Movimiento",
                    FechaIni = Lote?.DatFechaIni,
                    FechaFin = Lote?.DatFechaFin,
                    LotePrefijosDescripcion = Lote?.StrDescripcion,
                    MaxRecords = MaxRecords,
                    Extension = "xlsx"
                };

                var writeResult = await DriverExportWriter.WriteExcelAsync(
                    engine,
                    Movimiento,
                    writeContext,
                    DriverExportSplitKey.DocumentKeySelectorForOrigen<merlin_vw_LotesContabilizados_Detalle_Interfase_WorldOffice>(2),
                    progreso);
                if (writeResult.HardSplitDocumentIds != null && writeResult.HardSplitDocumentIds.Count > 0)
                {
                    hardSplitDocumentIds.AddRange(writeResult.HardSplitDocumentIds);
                }
                lastDocument = writeResult.LastDocumentPath ?? lastDocument;
            }

            // Duplicates are removed only for the message text; for example, ids A, A, B give "A,
            // B". The condition still uses the full list count.
            var hardSplitSummary = string.Join(", ", hardSplitDocumentIds.Distinct());
            HandleError(
                hardSplitDocumentIds.Count > 0,
                Errors.CONTABILIDAD_InterfazDocumentoExcedeMaxRecords,
                new object[] { hardSplitSummary, MaxRecords ?? 0 });

            estado.JoinSimple(EstadoValidar);
            progreso.FinalizarProgreso();

            // Opens the folder of the last written file when there is one. Otherwise it opens the
            // interface folder, but only if that folder is not already open.
            var interfaseFolder = FileHelper.InterfaceFolder("World Office");
            if (!string.IsNullOrEmpty(lastDocument))
                FileHelper.OpenFileFolder(lastDocument);
            else if (!FileHelper.IsFolderOpen(interfaseFolder, out _))
                FileHelper.OpenFolder(interfaseFolder);

            return estado;
        }

        #endregion

        #region Propiedades internas-temporales

        /// <summary>
        /// Filled by GetData and read by GenerateFiles as the rows for the two spreadsheets.
        /// </summary>
        public List<Merlin_vw_NitsWorldOffice> Nits { get; set; }
        public List<merlin_vw_LotesContabilizados_Detalle_Interfase_WorldOffice> Movimiento { get; set; }

        string? LastQuery { get; set; }
        /// <summary>
        /// First() throws when no source has the requested origin id. Since this happens before
        /// LastQuery is assigned, the catch in GetData then reports the previous query, or only the
        /// exception message on a first run.
        /// </summary>
        string QueryBuilder(int idOrigen)
        {
            var source = Sources.Where(x => x.IdOrigen == idOrigen).First();
            LastQuery = DriverExportQueryBuilder.Build(
                Fields,
                source,
                idOrigen);
            return LastQuery;
        }


        #endregion
    }
}
