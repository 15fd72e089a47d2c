/*
 * Exports one accounting batch as Excel files for the "SIIGO Admin" interface. GenerateFiles first
 * calls GetData, which reads the field layout, data sources, record limit and batch row for driver
 * id 10. GetData then builds and runs one SQL select per origin, putting origin 1 into Nits and
 * origin 2 into Movimiento. QueryBuilder composes each select from the configured fields and keeps
 * its text in LastQuery, so a failing query can be reported. If the validator is still valid,
 * GenerateFiles writes the Nits rows when asked, then the Movimiento rows, reports documents split
 * past MaxRecords and opens the output folder.
 */
using Dapper;
using Microsoft.Graph;
using Microsoft.Kiota.Abstractions.Store;
using Newtonsoft.Json.Linq;
using OfficeOpenXml.FormulaParsing.Excel.Functions.Information;
using EvvaRex.BussinessObjects.FilesBO.Drivers.Contable;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.FilesBO.Drivers.Contable
{
    /// <summary>
    /// Holds the batch id, the configuration loaded for it and the rows read from it, so GetData
    /// must run before QueryBuilder or the writers use Fields, Sources, Nits or Movimiento.
    /// </summary>
    public class SiigoAdmin_Driver: Modelos.Shared.Base.BaseModel, IDriver
    {
        /// <summary>
        /// Only records the batch id; no database access happens until GetData or GenerateFiles is
        /// called.
        /// </summary>
        public SiigoAdmin_Driver(decimal idLote)
        {
            IdLote = idLote;
        }

        public async Task GetData()
        {

            // Every query in GetData shares this one context, which is disposed when the block
            // ends.
            using (DapperContext dpCx = Cx.Default())
            {
                // Fields and Sources must be loaded before the try block below, because
                // QueryBuilder filters both lists by origin; a failure in these four queries is
                // not caught here and propagates to the caller.
                Fields = (await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers_Fields>("select * from EvvaRex_ContabilidadDrivers_Fields where IdDriver = @IdDriver", new { IdDriver = 10 })).ToList();
                Sources = (await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers_Origenes>("select * from EvvaRex_ContabilidadDrivers_Origenes where IdDriver = @IdDriver", new { IdDriver = 10 })).ToList();

                // Null when no driver row exists; it then reaches the write contexts as null and
                // the error message as 0.
                MaxRecords = (await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers>("select * from EvvaRex_ContabilidadDrivers where IdDriver = @IdDriver", new { IdDriver = 10 })).FirstOrDefault()?.MaxRecords;

                // FirstOrDefault leaves Lote null for an unknown batch id, which is why
                // GenerateFiles reads its dates and description with null-conditional access.
                Lote = (await dpCx.QueryAsync<Merlin_LotesContabilizados>(@"select * from Merlin_LotesContabilizados where NumIdLote = @NumIdLote", new { NumIdLote = IdLote })).FirstOrDefault();

                try
                {
                    // No parameter object is passed for origin 1, while origin 2 receives IdLote;
                    // Dapper binds by name, so the generated "@QueryKey" placeholder only finds a
                    // value when the key column is named like a property of the argument object.
                    Nits = (await dpCx.QueryAsync<Nits_Struct>(QueryBuilder(origen: 1))).ToList();
                    Movimiento = (await dpCx.QueryAsync<Movimiento_Struct>(QueryBuilder(origen: 2), new { IdLote })).ToList();
                }
                catch (Exception ex)
                {
                    // The exception is recorded as an inconsistency together with the last built
                    // query instead of being rethrown; if building the second query fails,
                    // LastQuery still holds the first one.
                    EstadoValidar.AddInconsistencia("", LastQuery ?? "", ex);
                }

            }
        }

        decimal IdLote { get; set; }
        int? MaxRecords { get; set; }

        /// <summary>
        /// Batch row used only for the dates and description placed in the write contexts.
        /// </summary>
        Merlin_LotesContabilizados Lote { get; set; }
        List<EvvaRex_ContabilidadDrivers_Fields> Fields { get; set; }
        List<EvvaRex_ContabilidadDrivers_Origenes> Sources { get; set; }

        public List<Nits_Struct> Nits { get; set; }
        public List<Movimiento_Struct> Movimiento { get; set; }

        /// <summary>
        /// Text of the most recently built query, kept only so GetData's catch can attach it to the
        /// inconsistency.
        /// </summary>
        string? LastQuery { get; set; }
        /// <summary>
        /// Builds "select &lt;expr&gt; as &lt;alias&gt;, ... from &lt;Vista&gt; [where &lt;key&gt;
        /// = @&lt;key&gt;] &lt;order by&gt;" for one origin. For example, a Columna field with
        /// source t.Nit followed by a Fijo string field with source " 01 " gives " t.Nit as A \n ,
        /// '01' as B \n ", where A and B are the headers passed through StringToObjectName.
        /// </summary>
        string QueryBuilder(int origen)
        {
            // Orden sets the column order of the select list and therefore of the exported sheet.
            var fields = Fields.Where(x => x.IdOrigen == origen).OrderBy(o => o.Orden).ToList();
            // Null marks "no field added yet", so the first field gets no leading comma; with no
            // fields for the origin it stays null and the Trim call below throws.
            string? selectFields = null;

            // First throws when no source is configured for the origin, so each origin needs a row
            // in Sources.
            var source = Sources.First(x => x.IdOrigen == origen);

            foreach (var field in fields)
            {
                // A FieldSourceType outside the three cases leaves this null, producing an item
                // with an empty expression before "as".
                string? leftFieldSource = null;

                switch (field.FieldSourceType)
                {
                    // Consulta and Columna sources are copied untrimmed as SQL expressions, so a
                    // subquery or column name is used exactly as stored.
                    case (int)DriverConstants.FIELDSOURCETYPE.Consulta:
                        leftFieldSource = field.FieldSource;
                        break;

                    case (int)DriverConstants.FIELDSOURCETYPE.Columna:
                        leftFieldSource = field.FieldSource;
                        break;

                    case (int)DriverConstants.FIELDSOURCETYPE.Fijo:
                        // Fixed values become literals: for FieldType "string", " 01 " becomes
                        // '01' with quotes; any other type is inserted trimmed and unquoted, for
                        // example 0.
                        leftFieldSource = field.FieldType == "string" ? "'" + field.FieldSource.Trim() + "'" : field.FieldSource.Trim();
                        break;
                }


                // The alias comes from the header, so it must match a property of the row class
                // Dapper maps this query into, or that column's value is not read.
                var aux = " " + leftFieldSource + " " + "as" + " " + field.FieldHeader.StringToObjectName() + " \n ";
                selectFields += selectFields == null ? aux : "," + aux;
            }

            var operatorSql = "select " + selectFields.Trim() + " \n " + " from " + source.Vista.Trim() + " \n ";
            // The placeholder is named after the key column itself, so the caller's parameter
            // object must expose a property with that same name.
            if (source.QueryKey != null)
                operatorSql += " where " + source.QueryKey.Trim() + " = @" + source.QueryKey.Trim() + " ";
            // The order-by part is appended after the where clause and before
            // EnsureSelectedInQuery, which receives the full statement together with the origin.
            operatorSql += GetOrderBy(fields, origen);
            operatorSql = DriverExportSplitKey.EnsureSelectedInQuery(operatorSql, origen);

            // Stored only after the whole statement is built, so a failure inside QueryBuilder
            // leaves the previous query in LastQuery.
            LastQuery = operatorSql;
                
            return operatorSql;
        }
        /// <summary>
        /// Fields with OrderBy of 0 or less take no part in sorting; the rest are ranked by OrderBy
        /// and referenced by their converted header aliases, not by their source expressions.
        /// </summary>
        string GetOrderBy(List<EvvaRex_ContabilidadDrivers_Fields> fields, int origen)
        {
            var orders = fields.Where(x => x.OrderBy > 0).OrderBy(o => o.OrderBy).Select(o => o.FieldHeader.StringToObjectName()).ToList();
            return DriverExportSplitKey.ComposeOrderByClause(origen, orders);
        }

        /// <summary>
        /// Loads the data, then writes at most two sets of Excel files, with Nits only when
        /// generarNits is true and Movimiento always. It returns the validator's inconsistencies
        /// grouped as Generacion.
        /// </summary>
        public async Task<EstadoProceso> GenerateFiles(bool generarNits, ProgresoTarea progreso)
        {
            // A null progreso is replaced by a fresh instance, so the calls below never need a
            // null check.
            progreso = progreso ?? new ProgresoTarea();

            progreso.IniciarProgreso("...");


            await GetData();
            EstadoProceso estado = new EstadoProceso();
            // Stops before any file is written when GetData or earlier validation left the state
            // invalid, still closing the progress and returning the collected inconsistencies.
            if (!this.EstadoValidar.IsValid)
            {
                progreso.FinalizarProgreso();

                estado.JoinSimple(this.EstadoValidar, GrupoInconsistencias.Generacion);
                return estado;
            }

            var engine = new FileGenerator();
            // Each export overwrites this only with a non-null path, so Movimiento's last file
            // wins and Nits' is used if Movimiento wrote none.
            string? lastDocument = null;
            // Collects document ids from both exports that the writer had to split; duplicates are
            // removed only when the summary is built.
            var hardSplitDocumentIds = new List<string>();

            if (generarNits)
            {
                progreso.ActualizarProgreso("Merlin_vw_Nits_SIIGO");

                // Picks the source by the IDS_ORIGEN.Nits constant; First throws if that source is
                // missing.
                var config = FileGenerator.NewConfigFromOrigen(Sources.Where(x => x.IdOrigen == (int)DriverConstants.IDS_ORIGEN.Nits).First(), true);

                // A new generator is created per origin so each uses the configuration of its own
                // source.
                engine = new FileGenerator(config);
                var writeContext = new DriverExportWriteContext
                {
                    DestinoFolder = "SIIGO Admin",
                    DriverDescripcion = "SIIGO Admin",
                    OriginDescripcion = "Nits",
                    FechaIni = Lote?.DatFechaIni,
                    FechaFin = Lote?.DatFechaFin,
                    LotePrefijosDescripcion = Lote?.StrDescripcion,
                    MaxRecords = MaxRecords,
                    Extension = "xlsx"
                };
                // The key selector for origin 1 tells the writer which document each row belongs
                // to, which it uses when splitting output around MaxRecords.
                var writeResult = await DriverExportWriter.WriteExcelAsync(
                    engine,
                    Nits,
                    writeContext,
                    DriverExportSplitKey.DocumentKeySelectorForOrigen<Nits_Struct>(1),
                    progreso);
                if (writeResult.HardSplitDocumentIds != null && writeResult.HardSplitDocumentIds.Count > 0)
                    hardSplitDocumentIds.AddRange(writeResult.HardSplitDocumentIds);
                lastDocument = writeResult.LastDocumentPath ?? lastDocument;
            }


            // The block below is a plain scope so config, engine context and result can reuse the
            // names of the Nits branch.
            progreso.ActualizarProgreso("merlin_vw_LotesContabilizados_Detalle_Interfase_Consolidado_SIIGO_Admin");
            {
                // Picks the source by the IDS_ORIGEN.Movimiento constant; First throws if that
                // source is missing.
                var config = FileGenerator.NewConfigFromOrigen(Sources.Where(x => x.IdOrigen == (int)DriverConstants.IDS_ORIGEN.Movimiento).First(), true);

                engine = new FileGenerator(config);
                var writeContext = new DriverExportWriteContext
                {
                    DestinoFolder = "SIIGO Admin",
                    DriverDescripcion = "SIIGO Admin",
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
                    DriverExportSplitKey.DocumentKeySelectorForOrigen<Movimiento_Struct>(2),
                    progreso);
                if (writeResult.HardSplitDocumentIds != null && writeResult.HardSplitDocumentIds.Count > 0)
                    hardSplitDocumentIds.AddRange(writeResult.HardSplitDocumentIds);
                lastDocument = writeResult.LastDocumentPath ?? lastDocument;

            }

            // Example: split ids "A", "B", "A" from both exports give the summary "A, B".
            var hardSplitSummary = string.Join(", ", hardSplitDocumentIds.Distinct());
            // Raises the max-records inconsistency only when some document was split, passing the
            // summary and the limit, or 0 when MaxRecords is null.
            HandleError(hardSplitDocumentIds.Count > 0,
                Errors.CONTABILIDAD_InterfazDocumentoExcedeMaxRecords,
                formatParms: new object[] { hardSplitSummary, MaxRecords ?? 0 });

            // Al final de la generación de archivos, consolidar el estado del validador
            estado.JoinSimple(this.EstadoValidar, GrupoInconsistencias.Generacion);


            progreso.FinalizarProgreso();

            // Opens the folder of the last written file when there is one; otherwise opens the
            // interface folder unless it is already open.
            var interfaseFolder = FileHelper.InterfaceFolder("SIIGO Admin");
            if (!string.IsNullOrEmpty(lastDocument))
                FileHelper.OpenFileFolder(lastDocument);
            else if (!FileHelper.IsFolderOpen(interfaseFolder, out _))
                FileHelper.OpenFolder(interfaseFolder);

            return estado;
        }

        #region Definición de las propiedades de los campos del layout
        /// <summary>
        /// Row shape for origin 1; Dapper fills these properties by matching them to the aliases
        /// QueryBuilder builds for that origin, and a property with no matching column keeps its
        /// default null.
        /// </summary>
        public class Nits_Struct
        {
            public string IdentificacionObligatorio { get; set; }
            public string SucursalObligatorio { get; set; }

            public string DigitoDeVerificacion { get; set; }
            public string Nombre { get; set; }
            public string RazonSocial { get; set; }
            public string PrimerNombre { get; set; }
            public string SegundoNombre { get; set; }
            public string PrimerApellido { get; set; }
            public string SegundoApellido { get; set; }
            public string NumeroDeIdentificacionDelExtranjero { get; set; }
            public string CodigoIdentificacionFiscal { get; set; }
            public string NombreDelContacto { get; set; }
            public string TipoDeTercero { get; set; }
            public string Direccion { get; set; }
            public string Pais { get; set; }
            public string Ciudad { get; set; }
            public string Activo { get; set; }
            public string Telefono1 { get; set; }
            public string Telefono2 { get; set; }
            public string Telefono3 { get; set; }
            public string Telefono4 { get; set; }
            public string TelefonoCelular { get; set; }
            public string Fax { get; set; }
            public string ApartadoAereo { get; set; }
            public string Sexo { get; set; }
            public string AnoDeCumpleanos { get; set; }
            public string MesDeCumpleanos { get; set; }
            public string DiaDeCumpleanos { get; set; }
            public string TipoDePersona { get; set; }
            public string CorreoElectronico { get; set; }
            public string ContactoDeFacturacion { get; set; }
            public string CorreoElect_ContactoDeFacturacion { get; set; }
            public string TipoDeIdentificacion { get; set; }
            public string ClasificacionClaseDeTercero { get; set; }
            public string BeneficioDianReteivaCompras { get; set; }
            public string TarifaDiferencialReteIvaVentas { get; set; }
            public string PorcentajeDiferencialReteIvaVentas { get; set; }
            public string TarifaDiferencialReteIvaCompras { get; set; }
            public string PorcentajeDiferencialReteIvaCompras { get; set; }
            public string TipoContribuyente { get; set; }
            public string CodigoActividadEconomica { get; set; }


        }


        /// <summary>
        /// Row shape for origin 2; numeric layout fields are decimals and the rest strings, and a
        /// property with no matching column keeps its default, 0 or null.
        /// </summary>
        public class Movimiento_Struct
        {
            public string TipoDeComprobanteObligatorio { get; set; }
            public string CodigoComprobanteObligatorio { get; set; }
            public decimal NumeroDeDocumento { get; set; }
            public string CuentaContableObligatorio { get; set; }
            public string DebitoOCreditoObligatorio { get; set; }
            public decimal ValorDeLaSecuenciaObligatorio { get; set; }
            public decimal AnoDelDocumento { get; set; }
            public decimal MesDelDocumento { get; set; }
            public decimal DiaDelDocumento { get; set; }
            public decimal CodigoDelVendedor { get; set; }
            public string CodigoDeLaCiudad { get; set; }
            public string CodigoDeLaZona { get; set; }
            public decimal Secuencia { get; set; }
            public string CentroDeCosto { get; set; }
            public string SubcentroDeCosto { get; set; }
            public string Nit { get; set; }
            public string Sucursal { get; set; }
            public string DescripcionDeLaSecuencia { get; set; }
            public string NumeroDeCheque { get; set; }
            public string ComprobanteAnulado { get; set; }
            public string CodigoDelMotivoDeDevolucion { get; set; }
            public string FormaDePago { get; set; }
            public decimal ValorDelCargo1DeLaSecuencia { get; set; }
            public decimal ValorDelCargo2DeLaSecuencia { get; set; }
            public decimal ValorDelDescuento1DeLaSecuencia { get; set; }
            public decimal ValorDelDescuento2DeLaSecuencia { get; set; }
            public decimal ValorDelDescuento3DeLaSecuencia { get; set; }
            public string FacturaElectronicaADebitarAcreditar { get; set; }
            public decimal NumeroDeFacturaElectronicaADebitarAcreditar { get; set; }
            public string PrefijoDeOrderReference { get; set; }
            public string ConsecutivoDeOrderReference { get; set; }
            public string PrefijoOrdenDeEntrega { get; set; }
            public string NumeroOrdenDeEntrega { get; set; }
            public decimal AnoFechaDeOrdenDeEntrega { get; set; }
            public decimal MesFechaDeOrdenDeEntrega { get; set; }
            public decimal DiaFechaDeOrdenDeEntrega { get; set; }
            public string IngresosParaTerceros { get; set; }
            public decimal PorcentajeDelIvaDeLaSecuencia { get; set; }
            public decimal ValorDeIvaDeLaSecuencia { get; set; }
            public decimal BaseDeRetencion { get; set; }
            public decimal BaseParaCuentasMarcadasComoReteiva { get; set; }
            public string SecuenciaGravadaOExcenta { get; set; }
            public decimal PorcentajeAiu { get; set; }
            public decimal BaseIvaAiu { get; set; }
            public decimal ValorTotalImpoconsumoDeLaSecuencia { get; set; }
            public decimal LineaProducto { get; set; }
            public decimal GrupoProducto { get; set; }
            public decimal CodigoProducto { get; set; }
            public decimal Cantidad { get; set; }
            public decimal CantidadDos { get; set; }
            public decimal CodigoDeLaBodega { get; set; }
            public decimal CodigoDeLaUbicacion { get; set; }
            public decimal CantidadDeFactorDeConversion { get; set; }
            public decimal OperadorDeFactorDeConversion { get; set; }
            public decimal ValorDelFactorDeConversion { get; set; }
            public decimal GrupoActivos { get; set; }
            public decimal CodigoActivo { get; set; }
            public string AdicionOMejora { get; set; }
            public decimal VecesAdicionalesADepreciarPorAdicionOMejora { get; set; }
            public decimal VecesADepreciarNiif { get; set; }
            public decimal NumeroDelDocumentoDelProveedor { get; set; }
            public string PrefijoDelDocumentoDelProveedor { get; set; }
            public decimal AnoDocumentoDelProveedor { get; set; }
            public decimal MesDocumentoDelProveedor { get; set; }
            public decimal DiaDocumentoDelProveedor { get; set; }
            public string TipoDocumentoDePedido { get; set; }
            public decimal CodigoComprobanteDePedido { get; set; }
            public decimal NumeroDeComprobantePedido { get; set; }
            public decimal SecuenciaDePedido { get; set; }
            public decimal TipoDeMonedaElaboracion { get; set; }
            public string TipoYComprobanteCruce { get; set; }
            public decimal NumeroDeDocumentoCruce { get; set; }
            public decimal NumeroDeVencimiento { get; set; }
            public decimal AnoVencimientoDeDocumentoCruce { get; set; }
            public decimal MesVencimientoDeDocumentoCruce { get; set; }
            public decimal DiaVencimientoDeDocumentoCruce { get; set; }
            public decimal NumeroDeCajaAsociadaAlComprobante { get; set; }
            public decimal ConceptoDeNomina { get; set; }
            public decimal CantidadDiasHoras_Etc { get; set; }
            public decimal TipoDePago { get; set; }
            public string DescripcionDeComentarios { get; set; }
            public string DescripcionLarga { get; set; }
            public string Inconterm { get; set; }
            public string DescripcionExportacion { get; set; }
            public string MedioDeTransporte { get; set; }
            public decimal PaisDeOrigen { get; set; }
            public decimal CiudadDeOrigen { get; set; }
            public decimal PaisDestino { get; set; }
            public decimal CiudadDestino { get; set; }
            public decimal PesoNeto { get; set; }
            public decimal PesoBruto { get; set; }
            public string UnidadDeMedidaNeto { get; set; }
            public string UnidadDeMedidaBruto { get; set; }
            public decimal ConceptoFacturacionEnBloque { get; set; }
            public string DatosEstablec_LLocalOOficina { get; set; }
            public decimal NumeroEstablecimiento { get; set; }
            public string _08000OrdenDeProduccion { get; set; }
            public string _08001OrdenDePedido { get; set; }
            public string _08002Remision { get; set; }
            public string _08003Referencia { get; set; }

            /// <summary>
            /// Not one of the layout fields grouped above; like them, it is filled only if the
            /// origin 2 query selects a column with this name.
            /// </summary>
            public string StrIdDocumentoFinal { get; set; }

        }
        #endregion

    }
}
