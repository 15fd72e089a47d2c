/*
 * Exports the rows of one batch into two Excel workbooks, one per source view. GetData first loads
 * the field and source definitions for a fixed driver id. It then builds a select statement for
 * each source from those definitions and runs it with Dapper into the Nits and Movimiento lists.
 * GenerateFiles calls GetData, then for each source creates a workbook, configures a FileGenerator
 * from that source's row and writes the list into it. QueryBuilder and GetOrderBy read Fields and
 * Sources, so they only work after those two lists are loaded.
 */
using DocumentFormat.OpenXml.Packaging;
using EvvaRex.Helpers;
using Dapper;
using EvvaRex.FileManager;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using static EvvaRex.Modelos.Transaccional.Credentials;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.FileTools.Drivers.Contable
{
    public class SiigoAdmin_Driver : IDriver
    {
        decimal IdLote { get; set; }
        /// <summary>
        /// Column definitions for every source of the driver, filtered per source by IdOrigen
        /// inside QueryBuilder.
        /// </summary>
        List<EvvaRex_ContabilidadDrivers_Fields> Fields { get; set; }
        /// <summary>
        /// Source rows giving the view name, optional key column and file configuration; one row
        /// per IdOrigen is expected, and First() throws InvalidOperationException when it is
        /// absent.
        /// </summary>
        List<EvvaRex_ContabilidadDrivers_Origenes> Sources { get; set; }


        public SiigoAdmin_Driver(decimal idLote)
        {
            IdLote = idLote;

        }
        /// <summary>
        /// Fields and Sources are queried first because QueryBuilder(1) and QueryBuilder(2) read
        /// them to build the SQL for the next two queries.
        /// </summary>
        public async Task GetData()
        {
            using (var dpCx = DapperCxFromEfFactory.Invoke(Db))
            {
                Fields = (await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers_Fields>(@"select * from EvvaRex_ContabilidadDrivers_Fields where IdDriver = @IdDriver", new { IdDriver = 10 })).ToList();
                Sources = (await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers_Origenes>(@"select * from EvvaRex_ContabilidadDrivers_Origenes where IdDriver = @IdDriver", new { IdDriver = 10 })).ToList();

                // Source 1 fills Nits and source 2 fills Movimiento; the anonymous object supplies
                // only IdLote, so the parameter added from QueryKey must be named IdLote for the
                // query to bind.
                Nits = (await dpCx.QueryAsync<Nits_Struct>(QueryBuilder(1), new { IdLote = IdLote })).ToList();
                Movimiento = (await dpCx.QueryAsync<Movimiento_Struct>(QueryBuilder(2), new { IdLote = IdLote })).ToList();
            }
        }

        /// <summary>
        /// Each workbook gets its own FileGenerator built from the matching source's configuration,
        /// and the Nits file is written before the Movimiento file is started.
        /// </summary>
        public async Task<EstadoProceso> GenerateFiles()
        {
            await GetData();

            EstadoProceso estado = new EstadoProceso();
            FileGenerator engine = new FileGenerator();
            // Any colons in the timestamp text are replaced with dashes before it becomes part of
            // the file name suffix, followed by "_Nits" or "_Movimiento".
            SpreadsheetDocument document = FileHelper.CreateExcelSheetInterface("SIIGO Admin", IdLote, "_" + FechasHelper.ToANSI(DateTime.Now).Replace(":", "-") + "_Nits", "Nits");
            var config = FileGenerator.NewConfigFromOrigen(Sources.Where(x => x.IdOrigen == 1).First());
            engine = new FileGenerator(config);
            await engine.EntityToExcel(Nits, document);

            document = FileHelper.CreateExcelSheetInterface("SIIGO Admin", IdLote, "_" + FechasHelper.ToANSI(DateTime.Now).Replace(":", "-") + "_Movimiento", "Movimiento");
            config = FileGenerator.NewConfigFromOrigen(Sources.Where(x => x.IdOrigen == 2).First());
            engine = new FileGenerator(config);
            await engine.EntityToExcel(Movimiento, document);

            return estado;
        }

        public List<Nits_Struct> Nits { get; set; }
        public List<Movimiento_Struct> Movimiento { get; set; }

        private string QueryBuilder(int idOrigen)
        {
            var fields = Fields.Where(x => x.IdOrigen == idOrigen).OrderBy(o => o.Orden).ToList();
            string _fields = null;
            var origen = Sources.Where(x => x.IdOrigen == idOrigen).First();

            foreach (var item in fields)
            {
                string _field = null;
                // The source type decides the column expression: types 207 and 206 use FieldSource
                // unchanged, and type 208 emits a trimmed literal that is wrapped in single quotes
                // when FieldType is "string", so " ABC " becomes 'ABC' while a numeric "0" stays
                // 0.
                switch (item.FieldSourceType)
                {
                    case 207:
                        _field = item.FieldSource;
                        break;
                    case 206:
                        _field = item.FieldSource;
                        break;
                    case 208:
                        _field = item.FieldType == "string" ? "'" + item.FieldSource.Trim() + "'" : item.FieldSource.Trim();
                        break;
                }
                // Each expression is aliased with the header converted by StringToObjectName;
                // Dapper maps these aliases onto result properties by name.
                var _cons = " " + _field + " as " + item.FieldHeader.StringToObjectName() + "";

                // _fields starts as null so that the first column gets no leading comma. For
                // example, columns A and B with aliases H1 and H2 give " A as H1, B as H2".
                _fields += _fields == null ? _cons : "," + _cons;
            }

            // With no field rows _fields stays null, and the Trim call then throws
            // NullReferenceException.
            var query = "select " + _fields.Trim() + "  from " + origen.Vista.Trim() + " ";

            // The key column name is used both as the filtered column and as the parameter name,
            // so key IdLote gives " where IdLote = @IdLote ".
            if (origen.QueryKey != null)
            {
                query += " where " + origen.QueryKey.Trim() + " = @" + origen.QueryKey.Trim() + " ";
            }

            // Sorting uses the aliases rather than the source expressions, which SQL Server
            // accepts in ORDER BY.
            query += GetOrderBy(fields);

            return query;
        }

        /// <summary>
        /// Returns an empty string when no field has a positive OrderBy, so the query then has no
        /// ordering clause.
        /// </summary>
        private string GetOrderBy(List<EvvaRex_ContabilidadDrivers_Fields> fields)
        {
            // Only fields with OrderBy above zero are included, in ascending OrderBy order. For
            // example, H1 with 2 and H2 with 1 give " order by H2,H1".
            var _fields = fields.Where(x => x.OrderBy > 0).OrderBy(o => o.OrderBy).ToList();
            string query = string.Empty;
            foreach (var item in _fields)
            {
                var _field = item.FieldHeader.StringToObjectName();
                query += string.IsNullOrEmpty(query) ? _field : "," + _field;
            }
            query = string.IsNullOrEmpty(query) ? string.Empty : " order by " + query;
            return query;
        }

        public class Nits_Struct
        {
        }

        /// <summary>
        /// Target row for the Movimiento query. Dapper fills the properties whose names match the
        /// column aliases, and any property without a matching column keeps its default value, such
        /// as null or 0.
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
        }//EoF Movimiento_Struct

    }//EoF SiigoAdmin_Driver
}
