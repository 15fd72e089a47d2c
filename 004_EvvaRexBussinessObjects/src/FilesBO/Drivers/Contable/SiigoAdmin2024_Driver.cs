/*
 * Builds spreadsheet exports for one accounting lot from database-stored driver configuration.
 * GetData reads the field, origin and driver rows for driver id 11 and the lot header, then runs
 * one generated SELECT per origin to fill the Nits and Movimiento lists. GenerateFiles then writes
 * each list to an xlsx file through DriverExportWriter, gathers the document ids that had to be
 * hard split, and reports them through the shared EstadoValidar state. QueryBuilder depends on the
 * Fields and Sources that GetData loads, so GetData must run first.
 */
using Dapper;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.FilesBO.Drivers.Contable
{
    /// <summary>
    /// Driver for one lot. EstadoValidar and HandleError are inherited from the base model, since
    /// neither is declared here, and both GetData and GenerateFiles write to that shared validation
    /// state.
    /// </summary>
    public class SiigoAdmin2024_Driver : Modelos.Shared.Base.BaseModel, IDriver
    {
        #region Methods               
        /// <summary>
        /// The lot id is bound as the NumIdLote parameter both for the lot header lookup and for
        /// the Movimiento query.
        /// </summary>
        public SiigoAdmin2024_Driver(decimal idLote)
        {
            IdLote = idLote;
        }

        /// <summary>
        /// The configuration and lot queries sit outside the try block, so their exceptions reach
        /// the caller. Only failures in the two generated data queries are turned into
        /// inconsistencies. Each call replaces every loaded list.
        /// </summary>
        public async Task GetData()
        {
            using (DapperContext dpCx = Cx.Default())
            {
                // Fields holds one row per output column, with its source, header, order and sort
                // position, for every origin of this driver. QueryBuilder filters it by origin.
                Fields = (await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers_Fields>("select * from EvvaRex_ContabilidadDrivers_Fields where IdDriver = @IdDriver", new { IdDriver = 11 })).ToList();

                Sources = (await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers_Origenes>("select * from EvvaRex_ContabilidadDrivers_Origenes where IdDriver = @IdDriver", new { IdDriver = 11 })).ToList();

                var drivers = await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers>("select * from EvvaRex_ContabilidadDrivers where IdDriver = @IdDriver", new { IdDriver = 11 });
                // MaxRecords stays null when no driver row exists. The writers receive it
                // unchanged, and the error message turns it into 0.
                MaxRecords = drivers.FirstOrDefault()?.MaxRecords;

                // Lote is null when the lot id has no header row, so every later read of it uses
                // the null-conditional operator.
                Lote = (await dpCx.QueryAsync<Merlin_LotesContabilizados>("select * from Merlin_LotesContabilizados where NumIdLote = @NumIdLote", new { NumIdLote = IdLote })).FirstOrDefault();

                // Nits runs before Movimiento, so a Nits failure skips the Movimiento query and
                // leaves both lists unassigned.
                try
                {
                
                // The Nits query is run without parameters, so it only succeeds when the Nits
                // origin has no QueryKey. Otherwise its where clause names a parameter that is
                // never supplied. It is loaded even when GenerateFiles is called with generarNits
                // false.
                Nits = (await dpCx.QueryAsync<Nits_Struct>(QueryBuilder(1))).ToList();
                              

                // Dapper binds only @NumIdLote here, so the where clause built from the origin's
                // QueryKey finds its value only when that key is NumIdLote.
                Movimiento = (await dpCx.QueryAsync<Movimiento_Struct>(QueryBuilder(2), new { NumIdLote = IdLote })).ToList();
  
                }
                catch (Exception ex)
                {
                    // LastQuery holds the last query that QueryBuilder finished. If the Nits query
                    // fails, it is the Nits SQL. If QueryBuilder(2) throws while building, it is
                    // still the Nits SQL rather than the Movimiento SQL.
                    EstadoValidar.AddInconsistencia("", LastQuery ?? "", ex);
                }
            }
        }

        /// <summary>
        /// Returns the merged validation state. Files are written only when loading produced no
        /// inconsistencies. The Nits file is optional, and the Movimiento file is always attempted
        /// after a valid load.
        /// </summary>
        public async Task<EstadoProceso> GenerateFiles(bool generarNits, ProgresoTarea progreso)
        {
            // A null progress object is replaced, so every later progress call needs no null
            // checks.
            progreso = progreso ?? new ProgresoTarea();
            progreso.IniciarProgreso("...");

            // Data is reloaded on every call, so repeated generations pick up changed
            // configuration and lot rows.
            await GetData();

            var estadoGenerarArchivo = new EstadoProceso();

            // Any inconsistency from loading, including a failed data query caught in GetData,
            // ends the run before any file is written. Progress is closed first, so the UI does
            // not stay busy.
            if (!EstadoValidar.IsValid)
            {
                progreso.FinalizarProgreso();
                estadoGenerarArchivo.JoinSimple(EstadoValidar);
                return estadoGenerarArchivo;
            }

            // This engine is replaced before each write, once per origin config, and is never used
            // as constructed here.
            var engine = new FileGenerator();

            string lastDocument = null;
            var hardSplitDocumentIds = new List<string>();

            // When generarNits is false, only the Movimiento file is written, and lastDocument can
            // come only from that write.
            if (generarNits)
            {
                progreso.ActualizarProgreso("Merlin_vw_Nits_SIIGO");
                // First throws InvalidOperationException when no origin row with the Nits id
                // exists for this driver.
                var configNits = FileGenerator.NewConfigFromOrigen(Sources.Where(x => x.IdOrigen == (int)DriverConstants.IDS_ORIGEN.Nits).First());
                engine = new FileGenerator(configNits);

                var writeContextNits = new DriverExportWriteContext
                {
                    DestinoFolder = "SIIGO Admin 2024",
                    DriverDescripcion = "SIIGO Admin 2024",
                    OriginDescripcion = "Nits",
                    FechaIni = Lote?.DatFechaIni,
                    FechaFin = Lote?.DatFechaFin,
                    LotePrefijosDescripcion = Lote?.StrDescripcion,
                    MaxRecords = MaxRecords,
                    Extension = "xlsx"
                };

                // The split key selector chosen for the origin groups rows into documents. The
                // writer reports the last file path and any document ids that exceeded MaxRecords
                // and had to be hard split.
                var resultNits = await DriverExportWriter.WriteExcelAsync(
                    engine,
                    Nits,
                    writeContextNits,
                    DriverExportSplitKey.DocumentKeySelectorForOrigen<Nits_Struct>((int)DriverConstants.IDS_ORIGEN.Nits),
                    progreso);
                // Hard split ids from both writes go into one list, so a single error can report
                // all of them.
                if (resultNits.HardSplitDocumentIds != null && resultNits.HardSplitDocumentIds.Count > 0)
                    hardSplitDocumentIds.AddRange(resultNits.HardSplitDocumentIds);
                // A null path keeps the previous value, so a Movimiento write that returns no path
                // leaves the Nits path in place.
                lastDocument = resultNits.LastDocumentPath ?? lastDocument;
            }

            progreso.ActualizarProgreso("merlin_vw_LotesContabilizados_Detalle_Interfase_Consolidado_SIIGO_Admin");

            // Like the Nits branch, this throws when the driver has no Movimiento origin row,
            // after the Nits file may already have been written.
            var configMovimiento = FileGenerator.NewConfigFromOrigen(Sources.Where(x => x.IdOrigen == (int)DriverConstants.IDS_ORIGEN.Movimiento).First());

            engine = new FileGenerator(configMovimiento);

            var writeContextMovimiento = new DriverExportWriteContext
            {
                DestinoFolder = "SIIGO Admin 2024",
                DriverDescripcion = "SIIGO Admin 2024",
                OriginDescripcion = "Movimiento",
                FechaIni = Lote?.DatFechaIni,
                FechaFin = Lote?.DatFechaFin,
                LotePrefijosDescripcion = Lote?.StrDescripcion,
                MaxRecords = MaxRecords,
                Extension = "xlsx"
            };

            var resultMovimiento = await DriverExportWriter.WriteExcelAsync(
                engine,
                Movimiento,
                writeContextMovimiento,
                DriverExportSplitKey.DocumentKeySelectorForOrigen<Movimiento_Struct>((int)DriverConstants.IDS_ORIGEN.Movimiento),
                progreso);
            // Added after any Nits ids, so the summary lists Nits documents first.
            if (resultMovimiento.HardSplitDocumentIds != null && resultMovimiento.HardSplitDocumentIds.Count > 0)
                hardSplitDocumentIds.AddRange(resultMovimiento.HardSplitDocumentIds);
            lastDocument = resultMovimiento.LastDocumentPath ?? lastDocument;

            // Distinct only shortens the message. For example, ids A, B, A give "A, B", while the
            // check on the next line uses the raw count of 3.
            var hardSplitSummary = string.Join(", ", hardSplitDocumentIds.Distinct());
            // The error is raised only when some document was hard split. The message receives the
            // id summary and the limit, or 0 when no limit was configured.
            HandleError(hardSplitDocumentIds.Count > 0, Errors.CONTABILIDAD_InterfazDocumentoExcedeMaxRecords, new object[] { hardSplitSummary, MaxRecords ?? 0 }, TipoInconsistencia.General);

            // Merged after HandleError, so the returned state includes the hard split error as
            // well as earlier inconsistencies.
            estadoGenerarArchivo.JoinSimple(EstadoValidar);

            progreso.FinalizarProgreso();

            // Computed before the branch but used only when no document path was returned.
            var interfaseFolder = FileHelper.InterfaceFolder("SIIGO Admin 2024");
            // When a file was written, its folder is opened. Otherwise the export folder is opened
            // only if it is not already open, which avoids a duplicate window.
            if (!string.IsNullOrEmpty(lastDocument))
            {
                FileHelper.OpenFileFolder(lastDocument);
            }
            else
            {
                // The out value from the open-folder check is discarded, because only the yes or
                // no answer matters here.
                if (!FileHelper.IsFolderOpen(interfaseFolder, out _))
                {
                    FileHelper.OpenFolder(interfaseFolder);
                }
            }

            return estadoGenerarArchivo;
        }
        #endregion

        #region Properties 
        /// <summary>
        /// Set only by the constructor.
        /// </summary>
        private decimal IdLote { get; set; }
        /// <summary>
        /// Copied from the first driver row and passed unchanged to both write contexts.
        /// </summary>
        private int? MaxRecords { get; set; }

        /// <summary>
        /// Filled by GetData from the generated queries. Dapper maps each column alias to the
        /// property of the same name, so the aliases must match these property names.
        /// </summary>
        public List<Nits_Struct> Nits { get; set; }
        public List<Movimiento_Struct> Movimiento { get; set; }

        /// <summary>
        /// Lot header that supplies the start and end dates and the description placed in each
        /// write context.
        /// </summary>
        private Merlin_LotesContabilizados Lote { get; set; }
        private List<EvvaRex_ContabilidadDrivers_Fields> Fields { get; set; }
        private List<EvvaRex_ContabilidadDrivers_Origenes> Sources { get; set; }
        /// <summary>
        /// Updated only after a query is fully built, so after a failure it can hold an earlier
        /// origin's SQL.
        /// </summary>
        private string LastQuery { get; set; }
        #endregion

        #region Private 
        /// <summary>
        /// Builds a SELECT from the configured fields of one origin, read from Fields and Sources,
        /// which GetData must load first. For example, field "col_a" with header X, followed by a
        /// fixed string "N" with header Y, gives "select  col_a as X \n , 'N' as Y \n  from Vista",
        /// then an optional where clause and an order by.
        /// </summary>
        private string QueryBuilder(int idOrigen)
        {
            // Sorting by Orden fixes the column order in the SELECT, independent of the order of
            // rows in the table.
            var fields = Fields.Where(x => x.IdOrigen == idOrigen).OrderBy(o => o.Orden).ToList();

            string res = null;

            // First throws when the origin has no source row. The source supplies the view name
            // and the optional filter key.
            var source = Sources.Where(x => x.IdOrigen == idOrigen).First();
            foreach (var item in fields)
            {
                string fieldSource = null;

                // Column and query sources are inserted as raw SQL text. Only fixed values are
                // transformed. Any other source type leaves fieldSource null, so the alias follows
                // an empty expression.
                switch (item.FieldSourceType)
                {
                    case (int)DriverConstants.FIELDSOURCETYPE.Columna:
                        fieldSource = item.FieldSource;
                        break;
                    case (int)DriverConstants.FIELDSOURCETYPE.Consulta:
                        fieldSource = item.FieldSource;
                        break;
                    case (int)DriverConstants.FIELDSOURCETYPE.Fijo:
                        // A fixed string value is trimmed and quoted, so " N " becomes 'N'.
                        // Non-string fixed values are trimmed and inserted bare, so " 0" becomes
                        // 0.
                        fieldSource = item.FieldType == "string" ? ("'" + item.FieldSource.Trim() + "'") : item.FieldSource.Trim();
                        break;
                }

                // The header passes through StringToObjectName to become the column alias.
                var _datos = " " + fieldSource + " as " + item.FieldHeader.StringToObjectName() + " \n ";

                // res starts as null, so the first column gets no leading comma and each later
                // column is prefixed with one.
                res += res == null ? (_datos) : ("," + _datos);
            }

            // Trim removes only the leading space and the trailing newline of the column list. The
            // view name is trimmed, so padded configuration values do not break the FROM clause.
            string query = "select " + res.Trim() + " \n " +
                           " from " + source.Vista.Trim() + " \n "; 
            // The parameter name equals the trimmed key, so a key of NumIdLote produces "where
            // NumIdLote = @NumIdLote".
            if(source.QueryKey !=null)    query += " where " + source.QueryKey.Trim() + " = @" + source.QueryKey.Trim() + " ";

            // The order clause is appended after the optional where clause, so it always comes
            // last in the statement.
            query += GetOrderBy(fields, idOrigen);            
            // The finished query passes through EnsureSelectedInQuery for this origin before it is
            // stored in LastQuery and returned.
            query = DriverExportSplitKey.EnsureSelectedInQuery(query, idOrigen);
            LastQuery = query;
            return query;
        }

        /// <summary>
        /// Collects the aliases of fields with a positive OrderBy and hands them to
        /// ComposeOrderByClause, which builds the final clause for the origin.
        /// </summary>
        private string GetOrderBy(List<EvvaRex_ContabilidadDrivers_Fields> fields, int idOrigen)
        {
            // Fields with OrderBy 0 or less are left out. For example, A with 2, B with 0 and C
            // with 1 give [C, A]. Because LINQ OrderBy is stable, ties keep the Orden order from
            // QueryBuilder.
            var fieldOrders = fields
                .Where(x => x.OrderBy > 0)
                .OrderBy(o => o.OrderBy)
                .Select(o => o.FieldHeader.StringToObjectName())
                .ToList();

            return DriverExportSplitKey.ComposeOrderByClause(idOrigen, fieldOrders);
        }
        #endregion

        /// <summary>
        /// Row shape for the Nits export. Every property is a string, so values reach the writer in
        /// the form the query returns them.
        /// </summary>
        public class Nits_Struct
        {
            public string IdentificacionObligatorio { get; set; }
            public string SucursalObligatorio	{ get; set; }
            public string DigitoDeVerificacion	{ get; set; }
            public string Nombre	{ get; set; }
            public string RazonSocial	{ get; set; }
            public string PrimerNombre	{ get; set; }
            public string SegundoNombre	{ get; set; }
            public string PrimerApellido	{ get; set; }
            public string SegundoApellido	{ get; set; }
            public string NumeroDeIdentificacionDelExtranjero	{ get; set; }
            public string CodigoIdentificacionFiscal	{ get; set; }
            public string NombreDelContacto	{ get; set; }
            public string TipoDeTercero	{ get; set; }
            public string Direccion	{ get; set; }
            public string Pais	{ get; set; }
            public string Ciudad	{ get; set; }
            public string Activo	{ get; set; }
            public string Telefono1	{ get; set; }
            public string Telefono2	{ get; set; }
            public string Telefono3	{ get; set; }
            public string Telefono4	{ get; set; }
            public string TelefonoCelular	{ get; set; }
            public string Fax	{ get; set; }
            public string ApartadoAereo	{ get; set; }
            public string Sexo	{ get; set; }
            public string AnoDeCumpleanos	{ get; set; }
            public string MesDeCumpleanos	{ get; set; }
            public string DiaDeCumpleanos	{ get; set; }
            public string TipoDePersona	{ get; set; }
            public string CorreoElectronico	{ get; set; }
            public string ContactoDeFacturacion	{ get; set; }
            public string CorreoElect_ContactoDeFacturacion	{ get; set; }
            public string TipoDeIdentificacion	{ get; set; }
            public string ClasificacionClaseDeTercero	{ get; set; }
            public string BeneficioDianReteivaCompras	{ get; set; }
            public string TarifaDiferencialReteIvaVentas { get; set; }
            public string PorcentajeDiferencialReteIvaVentas	{ get; set; }
            public string TarifaDiferencialReteIvaCompras	{ get; set; }
            public string PorcentajeDiferencialReteIvaCompras	{ get; set; }
            public string TipoContribuyente	{ get; set; }
            public string CodigoActividadEconomica	{ get; set; }
        }        

        /// <summary>
        /// Row shape for the Movimiento export. Numeric columns are non-nullable decimals, so their
        /// query expressions must return values Dapper can convert to decimal.
        /// </summary>
        public class Movimiento_Struct
        {
            public string TipoDeComprobanteObligatorio { get; set; }
            public string CodigoComprobanteObligatorio	{ get; set; }
            public decimal NumeroDeDocumento	{ get; set; }
            public string CuentaContableObligatorio	{ get; set; }
            public string DebitoOCreditoObligatorio	{ get; set; }
            public decimal ValorDeLaSecuenciaObligatorio	{ get; set; }
            public decimal AnoDelDocumento	{ get; set; }
            public decimal MesDelDocumento	{ get; set; }
            public decimal DiaDelDocumento	{ get; set; }
            public decimal CodigoDelVendedor	{ get; set; }
            public string CodigoDeLaCiudad	{ get; set; }
            public string CodigoDeLaZona	{ get; set; }
            public decimal Secuencia	{ get; set; }
            public string CentroDeCosto	{ get; set; }
            public string SubcentroDeCosto	{ get; set; }
            public string Nit	{ get; set; }
            public string Sucursal	{ get; set; }
            public string DescripcionDeLaSecuencia	{ get; set; }
            public string NumeroDeCheque	{ get; set; }
            public string ComprobanteAnulado	{ get; set; }
            public string CodigoDelMotivoDeDevolucion	{ get; set; }
            public string FormaDePago	{ get; set; }
            public decimal ValorDelCargo1DeLaSecuencia	{ get; set; }
            public decimal ValorDelCargo2DeLaSecuencia	{ get; set; }
            public decimal ValorDelDescuento1DeLaSecuencia	{ get; set; }
            public decimal ValorDelDescuento2DeLaSecuencia	{ get; set; }
            public decimal ValorDelDescuento3DeLaSecuencia	{ get; set; }
            public string FacturaElectronicaADebitarAcreditar	{ get; set; }
            public decimal NumeroDeFacturaElectronicaADebitarAcreditar	{ get; set; }
            public string PrefijoDeOrderReference	{ get; set; }
            public string ConsecutivoDeOrderReference	{ get; set; }
            public string PrefijoOrdenDeEntrega	{ get; set; }
            public string NumeroOrdenDeEntrega	{ get; set; }
            public decimal AnoFechaDeOrdenDeEntrega	{ get; set; }
            public decimal MesFechaDeOrdenDeEntrega	{ get; set; }
            public decimal DiaFechaDeOrdenDeEntrega	{ get; set; }
            public string IngresosParaTerceros	{ get; set; }
            public string FechaActualizacionDelDocumento	{ get; set; }
            public string HoraDeActualizacionDelDocumento	{ get; set; }
            public string PrefijoOrdenDeEntrega2	{ get; set; }
            public string NumeroOrdenDeEntrega2	{ get; set; }
            public decimal AnoFechaDeOrdenDeEntrega2	{ get; set; }
            public decimal MesFechaDeOrdenDeEntrega2	{ get; set; }
            public decimal DiaFechaDeOrdenDeEntrega2	{ get; set; }
            public string PrefijoOrdenDeEntrega3	{ get; set; }
            public string NumeroOrdenDeEntrega3	{ get; set; }
            public decimal AnoFechaDeOrdenDeEntrega3	{ get; set; }
            public decimal MesFechaDeOrdenDeEntrega3	{ get; set; }
            public decimal DiaFechaDeOrdenDeEntrega3	{ get; set; }
            public string PrefijoOrdenDeEntrega4	{ get; set; }
            public string NumeroOrdenDeEntrega4	{ get; set; }
            public decimal AnoFechaDeOrdenDeEntrega4	{ get; set; }
            public decimal MesFechaDeOrdenDeEntrega4	{ get; set; }
            public decimal DiaFechaDeOrdenDeEntrega4	{ get; set; }
            public string PrefijoOrdenDeEntrega5	{ get; set; }
            public string NumeroOrdenDeEntrega5	{ get; set; }
            public decimal AnoFechaDeOrdenDeEntrega5	{ get; set; }
            public decimal MesFechaDeOrdenDeEntrega5	{ get; set; }
            public decimal DiaFechaDeOrdenDeEntrega5	{ get; set; }
            public decimal PorcentajeAlimentosUltraprocesados	{ get; set; }
            public decimal ValorAlimentosUltraprocesados	{ get; set; }
            public decimal ValorBebidasAzucaradas	{ get; set; }
            public decimal PorcentajeDelIvaDeLaSecuencia	{ get; set; }
            public decimal ValorDeIvaDeLaSecuencia	{ get; set; }
            public decimal BaseDeRetencion	{ get; set; }
            public decimal BaseParaCuentasMarcadasComoReteiva	{ get; set; }
            public string SecuenciaGravadaOExcenta	{ get; set; }
            public decimal PorcentajeAiu	{ get; set; }
            public decimal BaseIvaAiu	{ get; set; }
            public decimal ValorTotalImpoconsumoDeLaSecuencia	{ get; set; }
            public decimal LineaProducto	{ get; set; }
            public decimal GrupoProducto	{ get; set; }
            public decimal CodigoProducto	{ get; set; }
            public decimal Cantidad	{ get; set; }
            public decimal CantidadDos	{ get; set; }
            public decimal CodigoDeLaBodega	{ get; set; }
            public decimal CodigoDeLaUbicacion	{ get; set; }
            public decimal CantidadDeFactorDeConversion	{ get; set; }
            public decimal OperadorDeFactorDeConversion	{ get; set; }
            public decimal ValorDelFactorDeConversion	{ get; set; }
            public decimal GrupoActivos	{ get; set; }
            public decimal CodigoActivo	{ get; set; }
            public string AdicionOMejora	{ get; set; }
            public decimal VecesAdicionalesADepreciarPorAdicionOMejora	{ get; set; }
            public decimal VecesADepreciarNiif	{ get; set; }
            public decimal NumeroDelDocumentoDelProveedor	{ get; set; }
            public string PrefijoDelDocumentoDelProveedor	{ get; set; }
            public decimal AnoDocumentoDelProveedor	{ get; set; }
            public decimal MesDocumentoDelProveedor	{ get; set; }
            public decimal DiaDocumentoDelProveedor	{ get; set; }
            public string TipoDocumentoDePedido	{ get; set; }
            public decimal CodigoComprobanteDePedido	{ get; set; }
            public decimal NumeroDeComprobantePedido	{ get; set; }
            public decimal SecuenciaDePedido	{ get; set; }
            public decimal TipoDeMonedaElaboracion	{ get; set; }
            public string TipoYComprobanteCruce	{ get; set; }
            public decimal NumeroDeDocumentoCruce	{ get; set; }
            public decimal NumeroDeVencimiento	{ get; set; }
            public decimal AnoVencimientoDeDocumentoCruce	{ get; set; }
            public decimal MesVencimientoDeDocumentoCruce	{ get; set; }
            public decimal DiaVencimientoDeDocumentoCruce	{ get; set; }
            public decimal NumeroDeCajaAsociadaAlComprobante	{ get; set; }
            public decimal ConceptoDeNomina	{ get; set; }
            public decimal CantidadDiasHoras_Etc	{ get; set; }
            public decimal TipoDePago	{ get; set; }
            public string DescripcionDeComentarios	{ get; set; }
            public string DescripcionLarga	{ get; set; }
            public string Inconterm	{ get; set; }
            public string DescripcionExportacion	{ get; set; }
            public string MedioDeTransporte	{ get; set; }
            public decimal PaisDeOrigen	{ get; set; }
            public decimal CiudadDeOrigen	{ get; set; }
            public decimal PaisDestino	{ get; set; }
            public decimal CiudadDestino	{ get; set; }
            public decimal PesoNeto	{ get; set; }
            public decimal PesoBruto	{ get; set; }
            public string UnidadDeMedidaNeto	{ get; set; }
            public string UnidadDeMedidaBruto	{ get; set; }
            public decimal ConceptoFacturacionEnBloque	{ get; set; }
            public string DatosEstablec_LLocalOOficina	{ get; set; }
            public decimal NumeroEstablecimiento	{ get; set; }
            public string _08000OrdenDeProduccion	{ get; set; }
            public string _08001OrdenDePedido	{ get; set; }
            public string _08002Remision	{ get; set; }
            public string _08003Referencia	{ get; set; }
            public string StrIdDocumentoFinal { get; set; }
        }
    }
}
