/*
 * Driver for the Meldadex accounting interface of one batch. GetData reads the field and source
 * definitions, the driver's MaxRecords and the batch row into private properties. GenerateFiles
 * starts progress, calls GetData, stops early on errors in EstadoValidar, reports documents over
 * MaxRecords, closes progress and opens a folder. QueryBuilder turns the ordered field definitions
 * of one source into a SQL select over the source's view, with an optional key filter and an order
 * clause from GetOrderBy, and keeps the text in LastQuery.
 */
using Dapper;
using EvvaRex.Common;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.FilesBO.Drivers.Contable
{
    public class Meldadex_Driver : BaseModel, IDriver
    {
        /// <summary>
        /// Set once by the constructor and used by GetData to pick the batch row.
        /// </summary>
        private decimal IdLote { get; set; }
        /// <summary>
        /// Null when the driver row is missing or has no limit; the error message then shows 0.
        /// </summary>
        private int? MaxRecords { get; set; }

        private Merlin_LotesContabilizados Lote { get; set; }

        private List<EvvaRex_ContabilidadDrivers_Fields> Fields { get; set; }
        private List<EvvaRex_ContabilidadDrivers_Origenes> Sources { get; set; }

        public Meldadex_Driver(decimal idLote)
        {
            this.IdLote = idLote;
        }

        public async Task GetData()
        {
            using var dpc = Cx.Default();
            // All three driver queries use the fixed IdDriver 1.
            Fields = (await dpc.QueryAsync<EvvaRex_ContabilidadDrivers_Fields>("select * from EvvaRex_ContabilidadDrivers_Fields where IdDriver = @IdDriver", new { IdDriver = 1 })).ToList();
            Sources = (await dpc.QueryAsync<EvvaRex_ContabilidadDrivers_Origenes>("select * from EvvaRex_ContabilidadDrivers_Origenes where IdDriver = @IdDriver", new { IdDriver = 1 })).ToList();
            var driver = await dpc.QueryAsync<EvvaRex_ContabilidadDrivers>("select * from EvvaRex_ContabilidadDrivers where IdDriver = @IdDriver", new { IdDriver = 1 });
            MaxRecords = driver.FirstOrDefault()?.MaxRecords;
            Lote = (await dpc.QueryAsync<Merlin_LotesContabilizados>("select * from Merlin_LotesContabilizados where NumIdLote = @NumIdLote", new { NumIdLote = IdLote })).FirstOrDefault();
            throw new NotImplementedException("Driver: Meldadex, No ha sido implementado correctamente");
        }
        public async Task<EstadoProceso> GenerateFiles(bool generarNits, ProgresoTarea progreso)
        {
            // A null progress is replaced so the calls below need no null check.
            progreso = progreso ?? new ProgresoTarea();
            progreso.IniciarProgreso("...");
            await GetData();

            var estado = new EstadoProceso();
            // An error already held in EstadoValidar ends the run here, after closing progress,
            // returned inside a fresh state.
            if (!EstadoValidar.IsValid) { progreso.FinalizarProgreso(); estado.JoinSimple(EstadoValidar); return estado; }

            var engine = new FileGenerator();
            string lastDocument = null;

            var hardSplitDocumentIds = new List<string>();
            var hardSplitSummary = string.Join(", ", hardSplitDocumentIds.Distinct());
            // HandleError gets whether any document exceeded MaxRecords, plus the distinct
            // document ids joined by commas and the limit as message arguments.
            HandleError(hardSplitDocumentIds.Count > 0, Errors.CONTABILIDAD_InterfazDocumentoExcedeMaxRecords, new object[] { hardSplitSummary, MaxRecords ?? 0 });
            estado.JoinSimple(EstadoValidar);


            progreso.FinalizarProgreso();

            var interfaseFolder = FileHelper.InterfaceFolder("Meldadex");
            // Opens the folder of the last written document when one is known; otherwise opens the
            // Meldadex interface folder only when it is not already open, avoiding a second
            // window.
            if (!string.IsNullOrEmpty(lastDocument)) FileHelper.OpenFileFolder(lastDocument);
            else if (!FileHelper.IsFolderOpen(interfaseFolder, out long hwnd)) FileHelper.OpenFolder(interfaseFolder);

            return estado;
        }

        private string LastQuery { get; set; }
        private string QueryBuilder(int idOrigen)
        {
            // Fields are taken in Orden sequence; First below throws if Sources has no row for
            // idOrigen.
            var Fieldslist = Fields.Where(x => x.IdOrigen == idOrigen).OrderBy((EvvaRex_ContabilidadDrivers_Fields o) => o.Orden).ToList();
            string s = null;
            var sourceMetadata = Sources.First(x => x.IdOrigen == idOrigen);

            foreach (EvvaRex_ContabilidadDrivers_Fields item in Fieldslist)
            {
                string fieldSource = null;
                switch (item.FieldSourceType)
                {
                    case (int)DriverConstants.FIELDSOURCETYPE.Columna:
                        fieldSource = item.FieldSource;
                        break;
                    case (int)DriverConstants.FIELDSOURCETYPE.Consulta:
                        fieldSource = item.FieldSource;
                        break;
                    case (int)DriverConstants.FIELDSOURCETYPE.Fijo:
                        // Fixed values become literals: a "string" field gets single quotes, any
                        // other type is inserted as written.
                        fieldSource = item.FieldType == "string" ? "'" + item.FieldSource.Trim() + "'" : item.FieldSource.Trim();
                        break;
                    default:
                        break;
                }
                // Each column is aliased by its header passed through StringToObjectName, e.g. a
                // Columna field "Nit" with Fijo field "X" gives "Nit as <alias>, 'X' as <alias>".
                var fieldLine = " " + fieldSource + " as " + item.FieldHeader.StringToObjectName() + " \n ";
                // The first line has no leading comma; each later line gets one.
                s += (s == null) ? fieldLine : "," + fieldLine;
            }

            var sQuery = "select " + s.Trim() + " \n " + " from " + sourceMetadata.Vista.Trim() + " \n ";
            if (sourceMetadata.QueryKey != null)
                sQuery += " where " + sourceMetadata.QueryKey.Trim() + " = @" + sourceMetadata.QueryKey.Trim() + " ";
            sQuery += GetOrderBy(Fieldslist, idOrigen);
            sQuery = DriverExportSplitKey.EnsureSelectedInQuery(sQuery, idOrigen);
            LastQuery = sQuery;

            return sQuery;
        }
        private string GetOrderBy(List<EvvaRex_ContabilidadDrivers_Fields> fields, int idOrigen)
        {
            // Only fields with a positive OrderBy take part, ranked by it and referenced by alias;
            // OrderBy 2 on header A and 1 on header B give B then A.
            var orderColumns = fields.Where(x => x.OrderBy > 0)
                .OrderBy(o => o.OrderBy).Select(o => o.FieldHeader.StringToObjectName()).ToList();
            return DriverExportSplitKey.ComposeOrderByClause(idOrigen, orderColumns);
        }
    }
}
