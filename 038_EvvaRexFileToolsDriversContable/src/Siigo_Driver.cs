/*
 * Builds two Excel interface files for one batch: a Nits sheet of third parties and a Movimiento
 * sheet of accounting entries. The data comes from SQL generated out of driver configuration rows.
 * GetData first loads the field and origin rows for driver 3. It then uses QueryBuilder to turn
 * each origin's fields into a select over that origin's view, and runs each select through Dapper
 * into the nested row classes. GenerateFiles must call GetData before anything else, because
 * QueryBuilder and the file step both read the Fields and Sources lists it fills. Each sheet is
 * then written by a FileGenerator configured from the matching origin row.
 */
using Dapper;
using DocumentFormat.OpenXml.Office2010.Excel;
using EvvaRex.Common;
using EvvaRex.FileManager;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using static EvvaRex.Modelos.Transaccional.Credentials;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.FileTools.Drivers.Contable
{
    public  class Siigo_Driver : IDriver
    {
        private decimal IdLote { get; set; }
        /// <summary>
        /// Configuration rows for this driver. QueryBuilder filters them by IdOrigen, so they must
        /// be loaded before any query is built.
        /// </summary>
        private List<EvvaRex_ContabilidadDrivers_Fields> Fields { get; set; }
        /// <summary>
        /// Origin rows holding the view name and optional query key, also used to configure
        /// FileGenerator. First() on this list throws InvalidOperationException when no row matches
        /// the requested IdOrigen.
        /// </summary>
        private List<EvvaRex_ContabilidadDrivers_Origenes> Sources { get; set; }

        public Siigo_Driver(decimal idLote)
        {
            this.IdLote = idLote;
        }
        public async Task GetData()
        {
            using (var dpCx = DapperCxFromEfFactory(Db))
            {
                // The literal 3 selects this driver's configuration. Both lists must be assigned
                // before QueryBuilder is called below.
                Fields = (await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers_Fields>("select * from EvvaRex_ContabilidadDrivers_Fields where IdDriver = @IdDriver",
                    new { IdDriver = 3 })).ToList();
                Sources = (await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers_Origenes>("select * from EvvaRex_ContabilidadDrivers_Origenes where IdDriver = @IdDriver",
                    new { IdDriver = 3 })).ToList();
                // Runs the generated Nits select with no parameter object; rows map to Nits_Struct
                // by column alias.
                Nits = (await dpCx.QueryAsync<Nits_Struct>(QueryBuilder((int)EnumSountingDiversSources.UsuariosProveedores))).ToList();
                // The anonymous object supplies @IdLote, which matches the where clause
                // QueryBuilder emits when the origin's QueryKey is IdLote.
                Movimiento = (await dpCx.QueryAsync<Movimiento_Struct>(QueryBuilder((int)EnumSountingDiversSources.MovimientoEvvaRex), 
                    new { IdLote = IdLote })).ToList();
            }
        }
        /// <summary>
        /// Returns a fresh EstadoProceso that nothing in this method sets, so exceptions from
        /// loading or writing reach the caller instead of being recorded.
        /// </summary>
        public async Task<EstadoProceso> GenerateFiles()
        {
            // Loads Fields, Sources, Nits and Movimiento; the lines below dereference all four.
            await GetData();
            EstadoProceso estado = new EstadoProceso();
            var engine = new FileGenerator();
            // Colons in the formatted timestamp are replaced with dashes before it becomes part of
            // the document name.
            var document = FileHelper.CreateExcelSheetInterface("SIIGO", IdLote, "_" + FechasHelper.ToANSI(DateTime.Now, false, "-").Replace(":","-") + "_Nits", "Nits");

            // The origin row selects the FileGenerator settings; First() throws if Sources has no
            // row with this IdOrigen.
            var config = FileGenerator.NewConfigFromOrigen(Sources.Where(x => x.IdOrigen == (int)EnumSiigoDriverCode.Origen_Contable).First());
            engine = new FileGenerator(config);
            await engine.EntityToExcel<Nits_Struct>(Nits, document); 

            // A separate document is created for the Movimiento sheet. DateTime.Now is read again
            // here, so the two names can carry different timestamps.
            document = FileHelper.CreateExcelSheetInterface("SIIGO", IdLote, "_" + FechasHelper.ToANSI(DateTime.Now, false, "-").Replace(":","-") + "_Movimiento", "Movimiento");

             config = FileGenerator.NewConfigFromOrigen(Sources.Where(x => x.IdOrigen == (int)EnumSiigoDriverCode.Movimiento).First());
            engine = new FileGenerator(config);
            await engine.EntityToExcel<Movimiento_Struct>(Movimiento, document); 
            return estado;
        }

        /// <summary>
        /// Row shape for the Nits sheet. Dapper fills the properties whose names match the column
        /// aliases produced from FieldHeader.
        /// </summary>
        public class Nits_Struct
        {    public string IdentificacionObligatorio { get; set; }
             public  string SucursalObligatorio { get; set; }
             public  string DigitoDeVerificacion { get; set; }
             public  string Nombre { get; set; }
             public  string RazonSocial { get; set; }
             public  string PrimerNombre { get; set; }
             public  string SegundoNombre { get; set; }
             public  string PrimerApellido { get; set; }
             public  string SegundoApellido { get; set; }
             public  string NumeroDeIdentificacionDelExtranjero { get; set; }
             public  string CodigoIdentificacionFiscal { get; set; }
             public  string NombreDelContacto { get; set; }
             public  string TipoDeTercero { get; set; }
             public  string Direccion { get; set; }
             public  string Pais { get; set; }
             public  string Ciudad { get; set; }
             public  string Activo { get; set; }
             public  string Telefono1 { get; set; }
             public  string Telefono2 { get; set; }
             public  string Telefono3 { get; set; }
             public  string Telefono4 { get; set; }
             public  string TelefonoCelular { get; set; }
             public  string Fax { get; set; }
             public  string ApartadoAereo { get; set; }
             public  string Sexo { get; set; }
             public  string AnoDeCumpleanos { get; set; }
             public  string MesDeCumpleanos { get; set; }
             public  string DiaDeCumpleanos { get; set; }
             public  string TipoDePersona { get; set; }
             public  string CorreoElectronico { get; set; }
             public  string ContactoDeFacturacion { get; set; }
             public  string CorreoElect_ContactoDeFacturacion { get; set; }
             public  string TipoDeIdentificacion { get; set; }
             public  string ClasificacionClaseDeTercero { get; set; }
             public  string BeneficioDianReteivaCompras { get; set; }
             public  string TarifaDiferencialReteIvaVentas { get; set; }
             public  string PorcentajeDiferencialReteIvaVentas { get; set; }
             public  string TarifaDiferencialReteIvaCompras { get; set; }
             public  string PorcentajeDiferencialReteIvaCompras { get; set; }
             public  string TipoContribuyente { get; set; }
             public  string CodigoActividadEconomica { get; set; }
            }
     
            /// <summary>
            /// Row shape for the Movimiento sheet. Unlike the all-string Nits_Struct, its numeric
            /// columns are declared decimal.
            /// </summary>
            public class Movimiento_Struct
        { public  string TipoDeComprobanteObligatorio { get; set; }
             public  string CodigoComprobanteObligatorio { get; set; }
             public  decimal NumeroDeDocumentoObligatorio { get; set; }
             public  string CuentaContableObligatorio { get; set; }
             public  string DebitoOCreditoObligatorio { get; set; }
             public  decimal ValorDeLaSecuenciaObligatorio { get; set; }
             public  decimal AnoDelDocumento { get; set; }
             public  decimal MesDelDocumento { get; set; }
             public  decimal DiaDelDocumento { get; set; }
             public  decimal CodigoDelVendedor { get; set; }
             public  string CodigoDeLaCiudad { get; set; }
             public  string CodigoDeLaZona { get; set; }
             public  decimal Secuencia { get; set; }
             public  string CentroDeCosto { get; set; }
             public  string SubcentroDeCosto { get; set; }
             public string Nit { get; set; }
             public  decimal Sucursal { get; set; }
             public  string DescripcionDeLaSecuencia { get; set; }
             public  decimal NumeroDeCheque { get; set; }
             public  string ComprobanteAnulado { get; set; }
             public  decimal CodigoDelMotivoDeDevolucion { get; set; }
             public  decimal FormaDePago { get; set; }
             public  decimal PorcentajeDelIvaDeLaSecuencia { get; set; }
             public  decimal ValorDeIvaDeLaSecuencia { get; set; }
             public  decimal BaseDeRetencion { get; set; }
             public  decimal BaseParaCuentasMarcadasComoReteiva { get; set; }
             public  string SecuenciaGravadaOExcenta { get; set; }
             public  string PorcentajeAiu { get; set; }
             public  string BaseIvaAiu { get; set; }
             public  string GrupoActivos { get; set; }
             public  string CodigoActivo { get; set; }
             public  string AdicionOMejora { get; set; }
             public  decimal VecesAdicionalesADepreciarPorAdicionOMejora { get; set; }
             public  decimal VecesADepreciarNiif { get; set; }
             public  decimal NumeroDelDocumentoDelProveedor { get; set; }
             public  string PrefijoDelDocumentoDelProveedor { get; set; }
             public  decimal AnoDocumentoDelProveedor { get; set; }
             public  decimal MesDocumentoDelProveedor { get; set; }
             public  decimal DiaDocumentoDelProveedor { get; set; }
             public  string TipoDocumentoDePedido { get; set; }
             public  decimal CodigoComprobanteDePedido { get; set; }
             public  decimal NumeroDeComprobantePedido { get; set; }
             public  decimal SecuenciaDePedido { get; set; }
             public  string TipoYComprobanteCruce { get; set; }
             public  decimal NumeroDeDocumentoCruce { get; set; }
             public  decimal NumeroDeVencimiento { get; set; }
             public  decimal AnoVencimientoDeDocumentoCruce { get; set; }
             public  decimal MesVencimientoDeDocumentoCruce { get; set; }
             public  decimal DiaVencimientoDeDocumentoCruce { get; set; }
        }
        /// <summary>
        /// Result lists, unset until GetData assigns them.
        /// </summary>
        public List<Nits_Struct> Nits { get; set; }
        public List<Movimiento_Struct> Movimiento { get; set; }
 
        private string QueryBuilder(int idOrigen)
        {
            // Orden fixes the column order in the select list.
            var fields = Fields.Where(x => x.IdOrigen == idOrigen).OrderBy(o => o.Orden).ToList();
            string queryMiddleFields = null;
            var origen = Sources.Where(x => x.IdOrigen == idOrigen).First();
            foreach (var item in fields)
            {
                string middleField = null;
                // EntityField and StaticValue are copied verbatim, so the configured value must
                // already be a valid SQL expression. Only FixedValue is trimmed and, for FieldType
                // "string", wrapped in single quotes.
                switch (item.FieldSourceType)
                {
                    case (int)EnumSaintDriverFieldSourceType.EntityField:
                        middleField = item.FieldSource;
                        break;
                    case (int)EnumSaintDriverFieldSourceType.StaticValue:
                        middleField = item.FieldSource;
                        break;
                    case (int)EnumSaintDriverFieldSourceType.FixedValue:
                        middleField = item.FieldType == "string" ? "'" + item.FieldSource.Trim() + "'" : item.FieldSource.Trim();
                        break;
                    // An unknown source type leaves middleField null. String concatenation treats
                    // null as empty, yielding " as <alias>".
                    default:
                        break;
                }

                var field = " " + middleField + " as " + StringHelper.StringToObjectName(item.FieldHeader);
                // Null marks the first field, which gets no leading comma. If the origin has no
                // fields, the variable stays null and the Trim below throws
                // NullReferenceException.
                queryMiddleFields += queryMiddleFields == null ? field : "," + field;
            }
            string query = "select " + queryMiddleFields.Trim() + "  from " + origen.Vista.Trim() + " ";
            // The key name is used both as the column and as the Dapper parameter name, so the
            // caller's parameter object needs a property of that name.
            if (origen.QueryKey != null)
                query += " where " + origen.QueryKey.Trim() + " = @" + origen.QueryKey.Trim() + " ";
            // Sorting refers to the aliases, not to the source expressions.
            query += GetOrderBy(fields);
            return query;
        }

        /// <summary>
        /// Returns " order by a,b" built from the aliases of fields with OrderBy above zero,
        /// ascending by that value, or an empty string when none qualify. Example: alias X with
        /// OrderBy 2, alias Y with OrderBy 1 and a third field with 0 give " order by Y,X".
        /// </summary>
        private string GetOrderBy(List<EvvaRex_ContabilidadDrivers_Fields> fields)
        {

            var idOrigenes = fields.Where(x => x.OrderBy > 0).OrderBy(o => o.OrderBy).ToList();
            string idOrigenesText = string.Empty;
            foreach (var item in idOrigenes)
            {
                var text = StringHelper.StringToObjectName(item.FieldHeader);
                idOrigenesText += string.IsNullOrEmpty(idOrigenesText) ? text : "," + text;
            }
            idOrigenesText = string.IsNullOrEmpty(idOrigenesText) ? string.Empty : " order by " + idOrigenesText;
            return idOrigenesText;
        }

    }
}
