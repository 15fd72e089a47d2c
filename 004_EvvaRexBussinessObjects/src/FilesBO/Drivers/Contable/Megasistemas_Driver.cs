/*
 * Holds an accounting export driver that loads its field, source and driver rows for IdDriver 7
 * and the batch matching IdLote, and builds SQL text from that configuration. GenerateFiles starts
 * progress and awaits GetData. If EstadoValidar is invalid it stops early and returns the
 * validation state; otherwise it merges the validation state, ends progress and opens a folder.
 * QueryBuilder turns the Fields of one origin into a select over that origin's view, adds a key
 * filter and an ORDER BY from GetOrderBy, and keeps the text in LastQuery. Fields and Sources must
 * be loaded before QueryBuilder runs, because it reads them directly.
 */
namespace EvvaRex.BussinessObjects.FilesBO.Drivers.Contable
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Threading.Tasks;

    using EvvaRex.Modelos.Shared.Base;
    using EvvaRex.Modelos.Shared.Extensions;
    using EvvaRex.Modelos.Shared.Transaccional;
    using EvvaRex.Tools.Dapper;

    public class Megasistemas_Driver : BaseModel, IDriver
    {
        private decimal IdLote { get; set; }
        private int? MaxRecords { get; set; }

        /// <summary>
        /// Null when no batch has NumIdLote equal to IdLote.
        /// </summary>
        private Merlin_LotesContabilizados Lote { get; set; }

        /// <summary>
        /// Filtered by IdOrigen inside QueryBuilder and GetOrderBy.
        /// </summary>
        private List<EvvaRex_ContabilidadDrivers_Fields> Fields { get; set; }
        private List<EvvaRex_ContabilidadDrivers_Origenes> Sources { get; set; }

        public Megasistemas_Driver(decimal idLote)
        {
            this.IdLote = idLote;
        }

        public async Task GetData()
        {
            // All four configuration and batch reads share this one context.
            using (DapperContext dpCx = Cx.Default())
            {
                // Fields
                this.Fields = (await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers_Fields>($"select * from {nameof(EvvaRex_ContabilidadDrivers_Fields)} where IdDriver = @IdDriver", new { IdDriver = 7 })).ToList();

                // Sources
                this.Sources = (await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers_Origenes>($"select * from {nameof(EvvaRex_ContabilidadDrivers_Origenes)} where IdDriver = @IdDriver", new { IdDriver = 7 })).ToList();

                // Driver
                this.MaxRecords = (await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers>($"select * from {nameof(EvvaRex_ContabilidadDrivers)} where IdDriver = @IdDriver", new { IdDriver = 7 })).FirstOrDefault()?.MaxRecords;

                // Lote Contabilizado
                this.Lote = (await dpCx.QueryAsync<Merlin_LotesContabilizados>($"select * from {nameof(Merlin_LotesContabilizados)} where NumIdLote = @NumIdLote", new { NumIdLote = this.IdLote })).FirstOrDefault();

                // Lanzo error
                throw new NotImplementedException("Driver: Megasistemas, No ha sido implementado correctamente");
            }
        }

        public async Task<EstadoProceso> GenerateFiles(bool generarNits, ProgresoTarea progreso)
        {
            // A null progress is replaced so that the calls below need no null checks.
            progreso = progreso ?? new ProgresoTarea();
            progreso.IniciarProgreso("...");

            await GetData();
            EstadoProceso estado = new EstadoProceso();

            // The early return still calls FinalizarProgreso, so progress is closed on both exit
            // paths.
            if (!EstadoValidar.IsValid) {
                progreso.FinalizarProgreso();
                estado.JoinSimple(this.EstadoValidar);
                return estado;
            }

            FileGenerator engine = new FileGenerator();
            string lastDocument = null;
            List<String> hardSplitDocumentIds = new List<string>();
            var hardSplitSummary = string.Join(", ", hardSplitDocumentIds.Distinct());
            this.HandleError(hardSplitDocumentIds.Count > 0, Errors.CONTABILIDAD_InterfazDocumentoExcedeMaxRecords, new object[] { hardSplitSummary, this.MaxRecords ?? 0 });

            estado.JoinSimple(this.EstadoValidar);
            progreso.FinalizarProgreso();

            string interfaseFolder = FileHelper.InterfaceFolder("Megasistemas");

            // When a document path is set, that file's folder is opened; otherwise the
            // "Megasistemas" interface folder is used.
            if (!String.IsNullOrEmpty(lastDocument))
                FileHelper.OpenFileFolder(lastDocument);
            else
            {
                // Si la carpeta ya está abierta, no la vuelvo a abrir
                long hwnd;
                if (!FileHelper.IsFolderOpen(interfaseFolder, out hwnd))
                    FileHelper.OpenFolder(interfaseFolder);
            }
            return estado;
        }

        /// <summary> Query de los datos de interfaz </summary>
        private string QueryBuilder(int idOrigen)
        {
            // Campos a seleccionar (Validos)
            var fields = Fields
                .Where(x => x.IdOrigen == idOrigen)
                .OrderBy(o => o.Orden)
                .ToList();

            string campos = null;
            // First throws InvalidOperationException when no source has this idOrigen.
            EvvaRex_ContabilidadDrivers_Origenes src = Sources.Where(x => x.IdOrigen == idOrigen).First();

            foreach (EvvaRex_ContabilidadDrivers_Fields field in fields)
            {
                String tmp = null;

                // Calcula el campo
                switch (field.FieldSourceType)
                {
                    // Columna and Consulta both pass FieldSource through verbatim as the select
                    // expression.
                    case (int)DriverConstants.FIELDSOURCETYPE.Columna: // Tipo Columna
                        tmp = field.FieldSource;
                        break;
                    case (int)DriverConstants.FIELDSOURCETYPE.Consulta: // Tipo Funcion
                        tmp = field.FieldSource;
                        break;
                    case (int)DriverConstants.FIELDSOURCETYPE.Fijo: // Tipo Valor
                        // For a string field, " ABC " becomes 'ABC'. Any other FieldType is
                        // trimmed and left unquoted.
                        tmp = field.FieldType == "string" ? "'" + field.FieldSource.Trim() + "'" : field.FieldSource.Trim();
                        break;
                }

                // The header is turned into an alias with StringToObjectName. Only the first
                // column has no leading comma, so two fields give " a as A \n , b as B \n ".
                String stmt = " " + tmp + " as " + field.FieldHeader.StringToObjectName() + " \n ";
                campos += campos == null ? stmt : "," + stmt;
            }

            // Consulta resultante
            string query = "select " + campos.Trim() + " \n " +
                    " from " + src.Vista.Trim() + " \n ";

            // The parameter is named after the key column, for example "where NumIdLote =
            // @NumIdLote". The caller must supply its value.
            if (src.QueryKey != null)
                query += " where " + src.QueryKey.Trim() + " = @" + src.QueryKey.Trim() + " ";

            query += GetOrderBy(fields, idOrigen);
            query = DriverExportSplitKey.EnsureSelectedInQuery(query, idOrigen);
            this.LastQuery = query;

            return query;
        }

        private string LastQuery { get; set; }

        /// <summary>
        /// Takes only fields with OrderBy &gt; 0, sorted by that value, and uses the same aliases
        /// as the select. For example, Cuenta with 1 and Fecha with 2 give [Cuenta, Fecha] before
        /// DriverExportSplitKey composes the clause.
        /// </summary>
        private string GetOrderBy(List<EvvaRex_ContabilidadDrivers_Fields> fields, int idOrigen)
        {
            var orders = fields
                .Where(x => x.OrderBy > 0)
                .OrderBy(o => o.OrderBy)
                .Select(o => o.FieldHeader.StringToObjectName())
                .ToList();

            return DriverExportSplitKey.ComposeOrderByClause(idOrigen, orders);
        }
    }
}
