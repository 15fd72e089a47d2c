/*
 * Exports one accounting batch to Softland text files. GenerateFiles first calls GetData, which
 * loads the driver's fields, sources, MaxRecords limit and batch row. GetData then uses
 * QueryBuilder to build the Nits and movement queries and run them. Failures while building or
 * running those two queries are recorded in EstadoValidar rather than thrown, and GenerateFiles
 * stops before writing anything when validation fails. Otherwise it writes the optional Nits file
 * and the movement file, reports documents listed as hard split against MaxRecords as an error,
 * and opens the output location.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using Dapper;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.FilesBO.Drivers.Contable
{
    /// <summary>
    /// Each instance serves one batch, and GenerateFiles refreshes every loaded value by calling
    /// GetData itself.
    /// </summary>
    public class Softland_Driver : EvvaRex.Modelos.Shared.Base.BaseModel, IDriver
    {
        #region Campos

        /// <summary>
        /// Used both to fetch the batch row and as the NumIdLote parameter of the movement query.
        /// </summary>
        private decimal IdLote { get; set; }
        /// <summary>
        /// Null when no driver configuration row is found; it is then passed as null to both
        /// writers and shown as 0 in the error message.
        /// </summary>
        private int? MaxRecords { get; set; }
        /// <summary>
        /// May be null when the batch number has no row, in which case the write contexts get null
        /// dates and description.
        /// </summary>
        private Merlin_LotesContabilizados Lote { get; set; }
        private List<EvvaRex_ContabilidadDrivers_Fields> Fields { get; set; }
        private List<EvvaRex_ContabilidadDrivers_Origenes> Sources { get; set; }

        #endregion

        public Softland_Driver(decimal idLote)
        {
            this.IdLote = idLote;
        }

        public async Task GetData()
        {
            using (var dpCx = Cx.Default())
            {
                // All three configuration queries filter on the same driver id, so Fields, Sources
                // and MaxRecords describe one driver.
                Fields = (await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers_Fields>(
                    "select * from EvvaRex_ContabilidadDrivers_Fields where IdDriver = @IdDriver",
                    new { IdDriver = 5 })).ToList();

                Sources = (await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers_Origenes>(
                    "select * from EvvaRex_ContabilidadDrivers_Origenes where IdDriver = @IdDriver",
                    new { IdDriver = 5 })).ToList();

                var cfg = await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers>(
                    "select * from EvvaRex_ContabilidadDrivers where IdDriver = @IdDriver",
                    new { IdDriver = 5 });
                MaxRecords = cfg.FirstOrDefault()?.MaxRecords;
                
                Lote = (await dpCx.QueryAsync<Merlin_LotesContabilizados>(
                    "select * from Merlin_LotesContabilizados where NumIdLote = @NumIdLote",
                    new { NumIdLote = IdLote })).FirstOrDefault();

                // --- Query Nits ---
                try
                {
                    // Must run after Fields and Sources are loaded above; the Nits query binds no
                    // parameters, while the movement query binds NumIdLote to IdLote.
                    var nitsQuery = QueryBuilder(1);
                    Nits = (await dpCx.QueryAsync<Merlin_vw_NitsSoftland>(nitsQuery)).ToList();

                    var movementQuery = QueryBuilder(2);
                    Movimiento = (await dpCx.QueryAsync<merlin_vw_LotesContabilizados_Detalle_Interfase_Consolidado_Softland>(movementQuery, new { NumIdLote = IdLote })).ToList();
                }
                catch (Exception ex)
                {
                    // LastQuery holds the SQL built most recently, so a failing movement query
                    // reports the movement SQL; if it is empty, only the exception message is
                    // kept.
                    var detail = string.IsNullOrWhiteSpace(LastQuery) 
                        ? ex.Message 
                        : $"{ex.Message} | Query: {LastQuery}";
                    // After this catch, Nits or Movimiento can be left unassigned, and
                    // GenerateFiles relies on the IsValid check to stop before using them.
                    EstadoValidar.AddInconsistencia("", detail, ex);
                }
            }
        }

        public async Task<EstadoProceso> GenerateFiles(bool generarNits, EvvaRex.Modelos.Shared.Base.ProgresoTarea progreso)
        {
            // A null progress object is replaced so the progress calls below need no null checks.
            progreso = progreso ?? new ProgresoTarea();
            progreso.IniciarProgreso("...");

            await this.GetData();

            var estado = new EstadoProceso();
            // Returning here writes no files and opens no folder.
            if (!EstadoValidar.IsValid)
            {
                progreso.FinalizarProgreso();
                estado.JoinSimple(EstadoValidar, GrupoInconsistencias.Error);
                return estado;
            }

            var engine = new FileGenerator();
            string lastDocument = null;
            var hardSplitDocumentIds = new List<string>();

            // ----------------------------------------------------------------
            // GENERACIÓN ARCHIVO DE NITS
            // ----------------------------------------------------------------
            if (generarNits)
            {
                progreso.ActualizarProgreso("Merlin_vw_NitsSoftland");
                // First throws InvalidOperationException when the configured sources have no Nits
                // origin.
                var configNits = FileGenerator.NewConfigFromOrigen(Sources.Where(x => x.IdOrigen == (int)DriverConstants.IDS_ORIGEN.Nits).First(), true);
                engine = new FileGenerator(configNits);

                var writeContextNits = new DriverExportWriteContext
                {
                    DestinoFolder = "Softland",
                    DriverDescripcion = "Softland",
                    OriginDescripcion = "Nits",
                    FechaIni = Lote?.DatFechaIni,
                    FechaFin = Lote?.DatFechaFin,
                    LotePrefijosDescripcion = Lote?.StrDescripcion,
                    MaxRecords = MaxRecords,
                    Extension = "txt"
                };

                // The document key selector gives the writer the document id of each row; ids the
                // writer returns as hard split feed the MaxRecords error below.
                var nitsWriteResult = await DriverExportWriter.WriteCsvOrTxtAsync(engine, Nits, writeContextNits, DriverExportSplitKey.DocumentKeySelectorForOrigen<Merlin_vw_NitsSoftland>(1));
                if (nitsWriteResult.HardSplitDocumentIds != null && nitsWriteResult.HardSplitDocumentIds.Count > 0)
                {
                    hardSplitDocumentIds.AddRange(nitsWriteResult.HardSplitDocumentIds);
                }
                // The ?? keeps the earlier path when this writer reports none; because the
                // movement file is written later, its path wins when both exist.
                lastDocument = nitsWriteResult.LastDocumentPath ?? lastDocument;
            }

            // ----------------------------------------------------------------
            // GENERACIÓN ARCHIVO DE MOVIMIENTOS
            // ----------------------------------------------------------------
            progreso.ActualizarProgreso("merlin_vw_LotesContabilizados_Detalle_Interfase_Consolidado_Softland");
            var configMov = FileGenerator.NewConfigFromOrigen(Sources.Where(x => x.IdOrigen == (int)DriverConstants.IDS_ORIGEN.Movimiento).First(), true);
            engine = new FileGenerator(configMov);

            var writeContextMov = new DriverExportWriteContext
            {
                DestinoFolder = "Softland",
                DriverDescripcion = "Softland",
                OriginDescripcion = "Movimiento",
                FechaIni = Lote?.DatFechaIni,
                FechaFin = Lote?.DatFechaFin,
                LotePrefijosDescripcion = Lote?.StrDescripcion,
                MaxRecords = MaxRecords,
                Extension = "txt"
            };

            var movWriteResult = await DriverExportWriter.WriteCsvOrTxtAsync(engine, Movimiento, writeContextMov, DriverExportSplitKey.DocumentKeySelectorForOrigen<merlin_vw_LotesContabilizados_Detalle_Interfase_Consolidado_Softland>(2));
            if (movWriteResult.HardSplitDocumentIds != null && movWriteResult.HardSplitDocumentIds.Count > 0)
            {
                hardSplitDocumentIds.AddRange(movWriteResult.HardSplitDocumentIds);
            }
            lastDocument = movWriteResult.LastDocumentPath ?? lastDocument;

            // ----------------------------------------------------------------
            // FINALIZAR
            // ----------------------------------------------------------------
            var hardSplitSummary = string.Join(", ", hardSplitDocumentIds.Distinct());
            // Distinct drops repeated ids, so A, B, A is reported as "A, B"; the error is raised
            // only when at least one id was collected.
            HandleError(hardSplitDocumentIds.Count > 0, Errors.CONTABILIDAD_InterfazDocumentoExcedeMaxRecords, new object[] { hardSplitSummary, MaxRecords ?? 0 });

            // Joined after HandleError so that the MaxRecords error reaches the returned state.
            estado.JoinSimple(EstadoValidar, GrupoInconsistencias.Error);
            progreso.FinalizarProgreso();

            var interfaseFolder = FileHelper.InterfaceFolder("Softland");
            // Opens the folder of the last written file; with no file, it opens the Softland
            // interface folder unless that folder is already open.
            if (!string.IsNullOrEmpty(lastDocument))
                FileHelper.OpenFileFolder(lastDocument);
            else if (!FileHelper.IsFolderOpen(interfaseFolder, out var _))
                FileHelper.OpenFolder(interfaseFolder);

            return estado;
        }

        public List<Merlin_vw_NitsSoftland> Nits { get; set; }
        public List<merlin_vw_LotesContabilizados_Detalle_Interfase_Consolidado_Softland> Movimiento { get; set; }
        private string LastQuery { get; set; }

        #region Métodos Privados

        /// <summary>
        /// Also stores the built SQL in LastQuery as a side effect, which GetData's catch block
        /// reads to enrich its error message.
        /// </summary>
        private string QueryBuilder(int idOrigen)
        {
            var origen = Sources.Where(x => x.IdOrigen == idOrigen).First();
            LastQuery = DriverExportQueryBuilder.Build(Fields, origen, idOrigen);
            return this.LastQuery;
        }

        #endregion
    }
}
