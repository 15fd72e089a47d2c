/*
 * Exports one accounting batch into spreadsheet files in two parts: third parties (Nits) and
 * movements (Movimiento). GenerateFiles first calls GetData, which loads this driver's field
 * definitions, origins, record limit and batch row. GetData then uses QueryBuilder to turn the
 * field definitions into SELECT statements and runs them. So Fields and Sources must be loaded
 * before any query is built. Each origin's rows go to DriverExportWriter.WriteExcelAsync.
 * Documents it reports as hard-split are raised as one error, and the folder of the last written
 * file is then opened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.FilesBO.Drivers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Modelos.Shared.Base.Errors;

namespace EvvaRex.BussinessObjects.FilesBO.Drivers.Contable
{
    public class SiigoContableNube_Driver : Modelos.Shared.Base.BaseModel, IDriver
    {
        #region "Privates"
        private decimal IdLote { get; set; }
        /// <summary>
        /// Per-file record limit read from the driver row; null when no driver row exists or its
        /// MaxRecords is null.
        /// </summary>
        private int? MaxRecords { get; set; }
        /// <summary>
        /// Batch row, or null when no row matches IdLote; the date and description fields of both
        /// write contexts fall back to null in that case.
        /// </summary>
        private Merlin_LotesContabilizados Lote { get; set; }
        /// <summary>
        /// Column definitions for both origins, filtered by IdOrigen inside QueryBuilder and
        /// GetOrderBy.
        /// </summary>
        private List<EvvaRex_ContabilidadDrivers_Fields> Fields { get; set; }
        private List<EvvaRex_ContabilidadDrivers_Origenes> Sources { get; set; }
        #endregion

        public SiigoContableNube_Driver(decimal idLote)
        {
            IdLote = idLote;
        }

        public async Task GetData()
        {
            using (var dpCx = Cx.Default())
            {
                // All three configuration reads use the same driver id literal, so fields, origins
                // and limit come from one driver definition.
                Fields = (await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers_Fields>("select * from EvvaRex_ContabilidadDrivers_Fields where IdDriver = @IdDriver", new { IdDriver = 12 })).ToList();
                Sources = (await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers_Origenes>("select * from EvvaRex_ContabilidadDrivers_Origenes where IdDriver = @IdDriver", new { IdDriver = 12 })).ToList();
                var driver = await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers>("select * from EvvaRex_ContabilidadDrivers where IdDriver = @IdDriver", new { IdDriver = 12 });
                MaxRecords = driver.FirstOrDefault()?.MaxRecords;
                Lote = (await dpCx.QueryAsync<Merlin_LotesContabilizados>("select * from Merlin_LotesContabilizados where NumIdLote = @NumIdLote", new { NumIdLote = IdLote })).FirstOrDefault();

                try
                {
                    // The Nits query is built and run before the movement query; if it throws, the
                    // movement query is never attempted and both lists keep their earlier values.
                    Nits = (await dpCx.QueryAsync<Nits_Struct>(QueryBuilder(1))).ToList();
                    // The batch id is passed as NumIdLote, which the WHERE clause from
                    // QueryBuilder binds when the origin's QueryKey has that name.
                    Movimiento = (await dpCx.QueryAsync<Movimiento_Struct>(QueryBuilder(2), new { NumIdLote = IdLote })).ToList();
                }
                catch (Exception err)
                {
                    // LastQuery holds the SQL most recently built by QueryBuilder. So the recorded
                    // inconsistency shows the statement that failed, or an empty string if no
                    // query was built yet.
                    EstadoValidar.AddInconsistencia(string.Empty, LastQuery ?? String.Empty, err);
                }
            }
        }

        public async Task<EstadoProceso> GenerateFiles(bool generarNits, ProgresoTarea progreso)
        {
            // A missing progress tracker is replaced so every later progress call can run without
            // null checks.
            progreso = progreso ?? new ProgresoTarea();
            progreso.IniciarProgreso("...");
            await GetData();
            EstadoProceso resulEstadoProceso = new Modelos.Shared.Base.EstadoProceso();

            // Errors recorded while loading stop the export before any file is written, and those
            // errors are returned.
            if (EstadoValidar.IsValid == false)
            {
                progreso.FinalizarProgreso();
                resulEstadoProceso.JoinSimple(EstadoValidar);
                return resulEstadoProceso;
            }
            FileGenerator exportEngine = new FileGenerator();
            // Path of the most recently written file; it decides whether a file's folder or the
            // interface folder is opened at the end.
            string lastDocument = null;
            List<string> hardSplitDocumentIds = new List<string>();

            if (generarNits)
            {
                progreso.ActualizarProgreso("Merlin_vw_DriverContable_SiigoNube_Nits");
                // First() throws when no origin row is configured for Nits, so that configuration
                // must exist whenever generarNits is true.
                var config = FileGenerator.NewConfigFromOrigen(Sources.Where(x => x.IdOrigen == (int)DriverConstants.IDS_ORIGEN.Nits).First(), true);
                exportEngine = new FileGenerator(config);
                var writeContext = new DriverExportWriteContext
                {
                    DestinoFolder = "SIIGO Contable Nube",
                    DriverDescripcion = "SIIGO Contable Nube",
                    OriginDescripcion = "Nits",
                    FechaIni = Lote == null ? (DateTime?)null : Lote.DatFechaIni,
                    FechaFin = Lote == null ? (DateTime?)null : Lote.DatFechaFin,
                    LotePrefijosDescripcion = Lote?.StrDescripcion,
                    MaxRecords = MaxRecords,
                    Extension = "xlsx"
                };
                // The split key selector is chosen by origin 1, the same number used to build the
                // Nits query.
                var writeResult = await DriverExportWriter.WriteExcelAsync(exportEngine, Nits, writeContext, DriverExportSplitKey.DocumentKeySelectorForOrigen<Nits_Struct>(1), progreso);
                if (writeResult.HardSplitDocumentIds != null && writeResult.HardSplitDocumentIds.Count > 0)
                {
                    hardSplitDocumentIds.AddRange(writeResult.HardSplitDocumentIds);
                }
                // A write that returns no path keeps the previous value, so a later empty result
                // does not clear an earlier file path.
                lastDocument = writeResult.LastDocumentPath ?? lastDocument;
            }

            {
                // The movement export runs whether or not Nits were generated.
                progreso.ActualizarProgreso("Merlin_vw_DriverContable_SiigoNube_Movimiento");
                var config = FileGenerator.NewConfigFromOrigen(Sources.Where(x => x.IdOrigen == (int)DriverConstants.IDS_ORIGEN.Movimiento).First(), true);
                exportEngine = new FileGenerator(config);
                var writeContext = new DriverExportWriteContext
                {
                    DestinoFolder = "SIIGO Contable Nube",
                    DriverDescripcion = "SIIGO Contable Nube",
                    OriginDescripcion = "Movimiento",
                    FechaIni = Lote == null ? (DateTime?)null : Lote.DatFechaIni,
                    FechaFin = Lote == null ? (DateTime?)null : Lote.DatFechaFin,
                    LotePrefijosDescripcion = Lote?.StrDescripcion,
                    MaxRecords = MaxRecords,
                    Extension = "xlsx"
                };
                // Uses origin 2 for the split key selector, matching QueryBuilder(2) in GetData.
                var writeResult = await DriverExportWriter.WriteExcelAsync(exportEngine, Movimiento, writeContext, DriverExportSplitKey.DocumentKeySelectorForOrigen<Movimiento_Struct>(2), progreso);
                if (writeResult.HardSplitDocumentIds != null && writeResult.HardSplitDocumentIds.Count > 0)
                {
                    hardSplitDocumentIds.AddRange(writeResult.HardSplitDocumentIds);
                }
                lastDocument = writeResult.LastDocumentPath ?? lastDocument;
            }

            // Duplicate ids from both exports are collapsed for the message; for example, A, A and
            // B become "A, B".
            string hardSplitSummary = string.Join(", ", hardSplitDocumentIds.Distinct());
            // The error is raised only when at least one document was hard-split. Its arguments
            // are the id summary and the record limit, with 0 standing in when no limit is
            // configured.
            HandleError(
                hardSplitDocumentIds.Count > 0,
                CONTABILIDAD_InterfazDocumentoExcedeMaxRecords,
                new object[] { hardSplitSummary,
                MaxRecords ?? 0 });

            // Errors raised by HandleError above reach the result only because they are joined
            // after it runs.
            resulEstadoProceso.JoinSimple(EstadoValidar);
            progreso.FinalizarProgreso();

            string interfaseFolder = FileHelper.InterfaceFolder("SIIGO Contable Nube");

            // Opens the location of the last written file when there is one; otherwise the
            // interface folder is opened, unless it is already open.
            if (!string.IsNullOrEmpty(lastDocument))
                FileHelper.OpenFileFolder(lastDocument);
            else
            {
                long hWnd;
                //Si la ventana de la carpeta de dentificacion no esta abierta, abre la carpeta
                if (!FileHelper.IsFolderOpen(interfaseFolder, out hWnd, false))
                    FileHelper.OpenFolder(interfaseFolder, "open");
            }

            return resulEstadoProceso;
        }

        #region "Estructuras"
        /// <summary>
        /// Row shape for the Nits query; Dapper fills each property from the column alias with the
        /// matching name, which comes from a field's FieldHeader.
        /// </summary>
        public class Nits_Struct
        {
            public string Identificacion { get; set; }

            public int DigitoDeVerificacion { get; set; }

            public string CodigoSucursal { get; set; }

            public string TipoIdentificacion { get; set; }

            public string Tipo { get; set; }

            public string RazonSocial { get; set; }

            public string NombresDelTercero { get; set; }

            public string ApellidosDelTercero { get; set; }

            public string NombreComercial { get; set; }

            public string Direccion { get; set; }

            public string CodigoPais { get; set; }

            public string CodigoDepartamentoEstado { get; set; }

            public string CodigoCiudad { get; set; }

            public string IndicativoTelefonoPrincipal { get; set; }

            public string TelefonoPrincipal { get; set; }

            public string ExtensionTelefonoPrincipal { get; set;}

            public string TipoDeRegimenIva { get; set;}

            public string CodigoResponsabilidadFiscal { get; set;}

            public string CodigoPostal { get; set;}

            public string NombresContactoPrincipal { get; set;}

            public string ApellidosContactoPrincipal { get; set;}

            public string IndicativoTelefonoContactoPrincipal { get; set;}

            public string TelefonoContactoPrincipal { get; set;}

            public string ExtensionTelefonoContactoPrincipal { get; set;}

            public string CorreoElectronicoContactoPrincipal { get; set;}

            public string Clientes { get; set;}

            public string Estado { get; set; }
        }
        /// <summary>
        /// Row shape for the movement query, filled by Dapper from column aliases the same way as
        /// Nits_Struct.
        /// </summary>
        public class Movimiento_Struct
        {
            public string TipoDeComprobante { get; set; }
            public decimal ConsecutivoComprobante { get; set; }
            public DateTime FechaDeElaboracion { get; set; }
            public string SiglaMoneda { get; set; }
            public decimal TasaDeCambio { get; set; }
            public string CodigoCuentaContable { get; set; }
            public string IdentificacionTercero { get; set; }
            public string Sucursal { get; set; }
            public string CodigoProducto { get; set; }
            public string CodigoDeBodega { get; set; }
            public string Accion { get; set; }
            public decimal CantidadProducto { get; set; }
            public string Prefijo { get; set; }
            public decimal No_Cuota { get; set; }
            public decimal Consecutivo { get; set; }
            public DateTime FechaVencimiento { get; set; }
            public string CodigoImpuesto { get; set; }
            public string CodigoGrupoActivoFijo { get; set; }
            public string CodigoActivoFijo { get; set; }
            public string Descripcion { get; set; }
            public string CodigoCentroSubcentroDeCostos { get; set; }
            public decimal Debito { get; set; }
            public decimal Credito { get; set; }
            public string Observaciones { get; set; }
            public decimal BaseGravableLibroComprasVentas { get; set; }
            public decimal BaseExentaLibroComprasVentas { get; set; }
            public string MesDeCierre { get; set; }
            public string StrIdDocumentoFinal { get; set; }
        }
        #endregion

        #region "Propiedades"
        /// <summary>
        /// Both lists are filled by GetData and stay null until it succeeds.
        /// </summary>
        public List<Nits_Struct> Nits { get; set; }
        public List<Movimiento_Struct> Movimiento { get; set; }

        /// <summary>
        /// Set by QueryBuilder just before it returns, so only the latest built statement is kept.
        /// </summary>
        private string LastQuery { get; set; }

        #endregion

        #region "Query builder"
        /// <summary>
        /// Builds one SELECT for an origin from its field rows, taken in Orden order. For example,
        /// Columna field "NumCuenta" followed by Fijo string field "COP" gives "select NumCuenta as
        /// &lt;alias&gt;, 'COP' as &lt;alias&gt; from &lt;Vista&gt;", with line breaks between
        /// parts.
        /// </summary>
        private string QueryBuilder(int idOrigen)
        {

            var fields = Fields.Where(x => x.IdOrigen == idOrigen).OrderBy(o => o.Orden).ToList();

            string Query = null;
            // First() throws if the origin has no configuration row, before any SQL is produced.
            var origenData = Sources.Where(x => x.IdOrigen == idOrigen).First();



            foreach (var field in fields)
            {
                string fieldValue = null;

                switch (field.FieldSourceType)
                {
                    // Column and query sources are both inserted verbatim as SQL expressions.
                    case (int)DriverConstants.FIELDSOURCETYPE.Columna:
                        fieldValue = field.FieldSource;
                        break;
                    case (int)DriverConstants.FIELDSOURCETYPE.Consulta:
                        fieldValue = field.FieldSource;
                        break;
                    case (int)DriverConstants.FIELDSOURCETYPE.Fijo: //Hard code
                        // Fixed values become literals: a "string" field is trimmed and wrapped in
                        // single quotes, and any other type is inserted trimmed and unquoted, so
                        // "0" becomes 0.
                        fieldValue = field.FieldType == "string" ? "'" + field.FieldSource.Trim() + "'" : field.FieldSource.Trim();
                        break;
                }
                // The alias is FieldHeader passed through StringToObjectName, and it must match a
                // property of the row struct for Dapper to fill that property.
                string FieldText = " " + fieldValue + " as " + field.FieldHeader.StringToObjectName() + " \n ";
                // The first field gets no leading comma, and each later field is prefixed with
                // one.
                Query += Query == null ? FieldText : "," + FieldText;
            }
          
            string SelectQuery = "select " + Query.Trim() + " \n " +
                                 " from " + origenData.Vista.Trim() + " \n ";

            // The filter is added only when the origin defines QueryKey, and the parameter takes
            // the key's own name, so the caller must pass a value of that name.
            if (origenData.QueryKey != null)
            {
                SelectQuery += " where " + origenData.QueryKey.Trim() + " = @" +
                                          origenData.QueryKey.Trim() + " ";
            }

            // ORDER BY is added after the WHERE clause, and the text is then passed through
            // EnsureSelectedInQuery with the origin id; its result is what gets stored and
            // returned.
            SelectQuery += GetOrderBy(fields, idOrigen);
            SelectQuery = DriverExportSplitKey.EnsureSelectedInQuery(SelectQuery, idOrigen);

            LastQuery = SelectQuery;

            return SelectQuery;

        }

        /// <summary>
        /// Only fields with OrderBy above 0 take part, sorted by that value and named by their
        /// select aliases. For example, Fecha=2, Cuenta=1 and Debito=0 give Cuenta, then Fecha.
        /// </summary>
        private string GetOrderBy(List<EvvaRex_ContabilidadDrivers_Fields> fields, int idOrigen)
        {
            List<string> orderByItems = fields.Where(x => x.OrderBy > 0).OrderBy(o => o.OrderBy).Select(o => o.FieldHeader.StringToObjectName()).ToList();
            return DriverExportSplitKey.ComposeOrderByClause(idOrigen, orderByItems);
        }

        #endregion
    }
}
