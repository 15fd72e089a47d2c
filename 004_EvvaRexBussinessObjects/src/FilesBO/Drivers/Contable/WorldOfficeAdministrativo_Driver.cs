/*
 * Exports one accounting batch to xlsx files for the "World Office Administrativo" destination.
 * GetData loads the field definitions, sources, record limit and batch row for driver 8. It then
 * builds one SELECT per origin from those definitions and reads the rows into Nits and Movimiento.
 * GenerateFiles runs GetData first and stops early if validation failed; otherwise it writes the
 * optional Nits file and the Movimiento file through DriverExportWriter, collecting the document
 * ids it reports as hard-split. QueryBuilder reads Fields and Sources, so GetData must load them
 * before any query is built.
 */
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.FilesBO.Drivers.Contable
{
    public class WorldOfficeAdministrativo_Driver : Modelos.Shared.Base.BaseModel, IDriver
    {
        #region Propiedades

        /// <summary>
        /// Batch number, bound as NumIdLote both for the batch lookup and for the Movimiento query.
        /// </summary>
        private decimal IdLote { get; set; }
        /// <summary>
        /// Stays null when no driver row exists or its column is null; the error message below then
        /// shows 0.
        /// </summary>
        private int? MaxRecords { get; set; }

        /// <summary>
        /// Null when no batch matches; the write contexts read it with ?. so their dates and
        /// description become null.
        /// </summary>
        private Merlin_LotesContabilizados Lote { get; set; }
        private List<EvvaRex_ContabilidadDrivers_Fields> Fields { get; set; }
        private List<EvvaRex_ContabilidadDrivers_Origenes> Sources { get; set; }
        public List<Nits_Struct> Nits { get; set; }
        public List<Movimiento_Struct> Movimiento { get; set; }
        /// <summary>
        /// Set by QueryBuilder just before returning, so a failing query can be reported with its
        /// text; if QueryBuilder itself throws, this still holds the previous query or null.
        /// </summary>
        private string LastQuery { get; set; }
        #endregion 

        #region Metodos
        /// <summary>
        /// Only stores the id; no database access happens until GetData.
        /// </summary>
        public WorldOfficeAdministrativo_Driver(decimal idLote)
        {
            IdLote = idLote;
        }
        public async Task GetData()
        {
            using (DapperContext dpCx = Cx.Default())
            {
                // Definitions for every origin of the driver; QueryBuilder filters them by
                // IdOrigen.
                Fields = (await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers_Fields>(
                    @"select * from EvvaRex_ContabilidadDrivers_Fields where IdDriver = @IdDriver",
                    new { IdDriver = 8 })).ToList();

                Sources = (await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers_Origenes>(
                    @"select * from EvvaRex_ContabilidadDrivers_Origenes where IdDriver = @IdDriver",
                    new { IdDriver =8 })).ToList();

                var maxRecordsResult = await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers>(
                    @"select * from EvvaRex_ContabilidadDrivers where IdDriver = @IdDriver",
                    new { IdDriver = 8 });
                MaxRecords = maxRecordsResult.FirstOrDefault()?.MaxRecords;

                Lote = (await dpCx.QueryAsync<Merlin_LotesContabilizados>(
                    @"select * from Merlin_LotesContabilizados where NumIdLote = @NumIdLote",
                    new { NumIdLote = IdLote })).FirstOrDefault();

                // Only the two generated queries are guarded; failures above propagate to the
                // caller. A failure here is recorded in EstadoValidar instead of thrown, and if
                // the Nits query fails, Movimiento is never loaded.
                try
                {
                    Nits = (await dpCx.QueryAsync<Nits_Struct>(QueryBuilder(1))).ToList();
                    // Dapper binds NumIdLote by name, so it fills the "@" placeholder from
                    // QueryBuilder only when the Movimiento source's QueryKey is NumIdLote.
                    Movimiento = (await dpCx.QueryAsync<Movimiento_Struct>(QueryBuilder(2), new { NumIdLote = IdLote })).ToList();
                }
                catch (Exception ex)
                {
                    EstadoValidar.AddInconsistencia("", LastQuery ?? "", ex);
                }
                
            }
        }
        public async Task<Modelos.Shared.Base.EstadoProceso> GenerateFiles(bool generarNits, ProgresoTarea progreso)
        {
            // A null progress object is replaced so the calls below need no null checks.
            progreso = progreso ?? new ProgresoTarea();
            progreso.IniciarProgreso("...");
            await GetData();
            
            var estado =new Modelos.Shared.Base.EstadoProceso();
            // Any inconsistency recorded by GetData ends the run here and returns it, with no file
            // written.
            if (!EstadoValidar.IsValid)
            {
                progreso.FinalizarProgreso();
                estado.JoinSimple(EstadoValidar);
                return estado;
            }

            var engine = new FileGenerator();
            string lastDocument = null;
            var hardSplitDocumentIds = new System.Collections.Generic.List<string>();

            if (generarNits)
            {
                progreso.ActualizarProgreso($"Merlin_vw_NitsWorldOfficeAdministrativo");
                
                // First throws if no source is configured for the Nits origin.
                var config = FileGenerator.NewConfigFromOrigen(Sources.Where(x => x.IdOrigen == (int)DriverConstants.IDS_ORIGEN.Nits).First(), true);
                engine = new FileGenerator(config);

                var writeContext = new DriverExportWriteContext
                {
                    DestinoFolder = "World Office Administrativo",
                    DriverDescripcion = "World Office Administrativo",
                    OriginDescripcion = "Nits",
                    FechaIni = Lote?.DatFechaIni,
                    FechaFin = Lote?.DatFechaFin,
                    LotePrefijosDescripcion = Lote?.StrDescripcion,
                    MaxRecords = MaxRecords,
                    Extension = "xlsx"
                };

                // The key selector for origin 1 lets the writer group rows into documents; the ids
                // it returns in HardSplitDocumentIds feed the MaxRecords error below.
                var writeResult = await DriverExportWriter.WriteExcelAsync(
                    engine,
                    Nits,
                    writeContext,
                    DriverExportSplitKey.DocumentKeySelectorForOrigen<Nits_Struct>(1),
                    progreso);

                if (writeResult.HardSplitDocumentIds != null && writeResult.HardSplitDocumentIds.Count > 0)
                    hardSplitDocumentIds.AddRange(writeResult.HardSplitDocumentIds);

                // Keeps the earlier path when this write returns none.
                lastDocument = writeResult.LastDocumentPath ?? lastDocument;
            }

            // The Movimiento file is written whether or not generarNits is set, so it is usually
            // the last document.
            progreso.ActualizarProgreso($"Merlin_vw_MovimWorldOfficeAdministrativo");
            
            var cfg = FileGenerator.NewConfigFromOrigen(Sources.Where(x => x.IdOrigen == (int)DriverConstants.IDS_ORIGEN.Movimiento).First(), true);
            engine = new FileGenerator(cfg);

            var movContext = new DriverExportWriteContext
            {
                DestinoFolder = "World Office Administrativo",
                DriverDescripcion = "World Office Administrativo",
                OriginDescripcion = "Movimiento",
                FechaIni = Lote?.DatFechaIni,
                FechaFin = Lote?.DatFechaFin,
                LotePrefijosDescripcion = Lote?.StrDescripcion,
                MaxRecords = MaxRecords,
                Extension = "xlsx"
            };

            var movWriteResult = await DriverExportWriter.WriteExcelAsync(
                engine,
                Movimiento,
                movContext,
                DriverExportSplitKey.DocumentKeySelectorForOrigen<Movimiento_Struct>(2),
                progreso);

            if (movWriteResult.HardSplitDocumentIds != null && movWriteResult.HardSplitDocumentIds.Count > 0)
                hardSplitDocumentIds.AddRange(movWriteResult.HardSplitDocumentIds);

            lastDocument = movWriteResult.LastDocumentPath ?? lastDocument;

            // Distinct only affects the message text, for example ids A, A, B give "A, B"; the
            // check beside it uses the raw count, where only zero versus non-zero matters.
            var hardSplitSummary = string.Join(", ", hardSplitDocumentIds.Distinct());
            HandleError(hardSplitDocumentIds.Count > 0, Errors.CONTABILIDAD_InterfazDocumentoExcedeMaxRecords, new object[] { hardSplitSummary, MaxRecords ?? 0 });

            // Joined after HandleError so the hard-split error is part of the returned state.
            estado.JoinSimple(EstadoValidar);
            progreso.FinalizarProgreso();
            
            var destinoPath = FileHelper.InterfaceFolder("World Office Administrativo");
            // Opens the folder of the last written file; otherwise it opens the interface folder,
            // but only when that folder is not already open.
            if (!string.IsNullOrEmpty(lastDocument))
                FileHelper.OpenFileFolder(lastDocument);
            else
            {
                if (!FileHelper.IsFolderOpen(destinoPath, out long hwnd))
                    FileHelper.OpenFolder(destinoPath);
            }
                

            return estado;
        }
        private string QueryBuilder(int idOrigen)
        {
            var fields = Fields.Where(x=>x.IdOrigen == idOrigen).OrderBy(o=>o.Orden).ToList();
           string selectFields = null;
            var origen = Sources.Where(x => x.IdOrigen == idOrigen).First();
            
            foreach (var item in fields)
            {
                // An unlisted FieldSourceType leaves this null, so the column is emitted as " as
                // <alias>".
                string sourceParse = null;
                switch (item.FieldSourceType)
                {
                    case (int)DriverConstants.FIELDSOURCETYPE.Columna://Field
                        sourceParse = item.FieldSource;
                        break;
                    case (int)DriverConstants.FIELDSOURCETYPE.Consulta://Parameter
                        sourceParse = item.FieldSource;
                        break;
                    case (int)DriverConstants.FIELDSOURCETYPE.Fijo://String
                        // Fixed values are trimmed; those typed "string" are wrapped in single
                        // quotes, so " abc " becomes 'abc', and others are inserted as literals,
                        // e.g. 0.
                        sourceParse = item.FieldType == "string" ? "'" + item.FieldSource.Trim() + "'" : item.FieldSource.Trim();
                        break;
                }
                var fieldQer = $" {sourceParse} as {item.FieldHeader.StringToObjectName()} \n ";
                // Only the first column goes in without a leading comma.
                selectFields += selectFields == null ? fieldQer: "," + fieldQer;
            }
            // With no fields for the origin, selectFields stays null and Trim throws.
            var query = "select " + selectFields.Trim() + " \n " +
                " from " + origen.Vista.Trim() + " \n ";
            
            // QueryKey serves as both the column name and the parameter name.
            if(origen.QueryKey != null) {
                query = query + " where " + origen.QueryKey.Trim()+ " = @" + origen.QueryKey.Trim() + " ";
            }
            query += GetOrderBy(fields, idOrigen);
            
            // The finished query is handed to DriverExportSplitKey for this origin before being
            // stored in LastQuery.
            query = DriverExportSplitKey.EnsureSelectedInQuery(query, idOrigen);
            LastQuery = query;
            return query;

        }
        
        /// <summary>
        /// Uses only fields with OrderBy greater than 0, sorted by that value and referenced by the
        /// same alias as in the select; the list may be empty when handed to ComposeOrderByClause.
        /// </summary>
        private string GetOrderBy(List<EvvaRex_ContabilidadDrivers_Fields> fields, int idOrigen)
        {
            var ordered = fields
                .Where(x => x.OrderBy > 0)
                .OrderBy(o => o.OrderBy)
                .Select(o => o.FieldHeader.StringToObjectName())
                .ToList();

            return DriverExportSplitKey.ComposeOrderByClause(idOrigen, ordered);
        }
        
        #endregion

        #region Clases
        /// <summary>
        /// Row shape for origin 1. Dapper maps result columns to these properties by name, so the
        /// aliases built from FieldHeader must match them.
        /// </summary>
        public class Nits_Struct
        {
            public string Strcodigotipoidentificacion { get; set; }
            public string Strnitusuario { get; set; }
            public string Strciudad { get; set; }
            public string Primernombre { get; set; }
            public string Segundonombre { get; set; }
            public string Primerapellido { get; set; }
            public string Segundoapellido { get; set; }
            public string Terceros_Propiedades { get; set; }
            public string Tipocontribuyente { get; set; }
            public string Strdireccion { get; set; }
            public string Strtelefono { get; set; }
            public string Stremail { get; set; }
            public string Tipodireccion { get; set; }
            public string Strnombregeografico { get; set; }

        }

        /// <summary>
        /// Row shape for origin 2, filled the same way by alias-to-property matching.
        /// </summary>
        public class Movimiento_Struct
        {
            public string Strcodigo { get; set; }
            public string Tipodocumento { get; set; }
            public string Numerodocumento { get; set; }
            public string Docreferencia { get; set; }
            public string Fechadocumento { get; set; }
            public string Identificacion { get; set; }
            public string Anulado { get; set; }
            public string Strobservacionconcepto { get; set; }
            public string Clasificacion { get; set; }
            public string Cantidad { get; set; }
            public string Base { get; set; }
            public string Tasa { get; set; }
            public string Valorimpuesto { get; set; }
            public string Esretencion { get; set; }
            public string StrIdDocumentoFinal { get; set; }

        }
        #endregion


    }
}
