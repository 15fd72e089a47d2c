/*
 * Exports an accounting batch to two SysCafe spreadsheets, one of journal movements and one of
 * third parties. Each method first loads the batch row to get its start and end dates and builds
 * the sheet and file names from them. It then fills the caller's export configuration with a fixed
 * list of fields and queries a database view. Finally it hands the rows and the sheet to
 * FileGenerator.EntityToExcel. Both methods report success as the text "true" or "false" rather
 * than as a bool.
 */
using DocumentFormat.OpenXml.Packaging;
using EvvaRex.FileManager;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.FileTools.Drivers.Contable
{
    /// <summary>
    /// Implements IInterfazContable for SysCafe; every database access opens its own short-lived
    /// context from Credentials.Db.
    /// </summary>
    public class InterfazSysCafe : BaseModel, IInterfazContable
    {
        public InterfazSysCafe()
        {
        }

        public bool OpenTargetFolder { get; set; }

        /// <summary>
        /// Builds the movements sheet for batch IdLote and returns "true" once the export finishes,
        /// or "false" when the batch does not exist.
        /// </summary>
        public async Task<string> ObtenerArchivoMov(FieldsToExportConfiguration conf, decimal IdEscenario, decimal IdLote)
        {
            // Kept as text because the interface returns Task<string>; it changes to "true" only
            // after EntityToExcel completes, and exceptions from the query or export propagate to
            // the caller.
            var isOk = "false";

            Merlin_LotesContabilizados lote = null;

            // The batch row is read in its own context and used only after that context is
            // disposed, so only its scalar date fields are touched later.
            using (var db = Credentials.Db)
            {
                lote = db.Merlin_LotesContabilizados.FirstOrDefault(x => x.NumIdLote == IdLote);
            }

            // An unknown IdLote returns early, before any sheet is created or the configuration is
            // changed.
            if (lote == null) return isOk;

            // Both DatFechaIni and DatFechaFin must have values, because .Value on an empty
            // nullable throws InvalidOperationException. For dates rendered as A and B, the file
            // name is A-B-Mov.
            var FileName = $"{lote.DatFechaIni.Value.ToANSI(true)}-{lote.DatFechaFin.Value.ToANSI(true)}-Mov";


            // The third argument is the sheet name. With the company NIT parameter " 900123 " and
            // the same dates, it is trimmed to 900123_A-B_Mov. The parameter must hold a string
            // for the cast and Trim to succeed.
            var file = FileHelper.CreateExcelSheetInterface(
                "SysCafe", IdLote,
                $"{((string)ParametrosEmpresa.ParametroEmpresa("StrNit")).Trim()}_{lote.DatFechaIni.Value.ToANSI(true)}-{lote.DatFechaFin.Value.ToANSI(true)}_Mov",
                FileName);

            // The generator receives the same conf object that the following lines adjust and
            // fill.
            var gen = new FileGenerator(conf);

            // The last assignment wins, so the effective settings are quoted text fields, CR/LF
            // removal, trimming and headers included.
            conf.QuoteAllTextFields = true;

            conf.IncludeHeaders = false;

            conf.RemoveCLRF = true;

            conf.Trim = true;

            conf.IncludeHeaders = true;

            // Each Field pairs a property of the view rows, such as StrCodigoComprobante, with the
            // lowercase name used for the SysCafe column. Add appends, so fields already in conf
            // stay ahead of these. Reusing one conf for a second call would add the whole list
            // again.
            conf.FieldsList.Add(new Field("Libro", "libro"));
            conf.FieldsList.Add(new Field("StrCodigoComprobante", "tipo"));
            conf.FieldsList.Add(new Field("NumeroDocumento", "numero"));
            conf.FieldsList.Add(new Field("IntIdYear", "ano"));
            conf.FieldsList.Add(new Field("IntIdMes", "mes"));
            conf.FieldsList.Add(new Field("IntIdDia", "dia"));
            conf.FieldsList.Add(new Field("StrDetalle", "detalle"));
            conf.FieldsList.Add(new Field("Anulado", "anulado"));
            conf.FieldsList.Add(new Field("StrCuenta", "codpuc"));
            conf.FieldsList.Add(new Field("StrNit", "tercero"));
            // ccosto, sccosto, Cuota, ArtRela and ArtCant are passed under the same names and must
            // exist on the view rows for those columns to be filled.
            conf.FieldsList.Add(new Field("ccosto", "ccosto"));
            conf.FieldsList.Add(new Field("sccosto", "sccosto"));
            conf.FieldsList.Add(new Field("IdDocumentoCruce", "docrela"));
            conf.FieldsList.Add(new Field("Cuota", "cuota"));
            conf.FieldsList.Add(new Field("ArtRela", "artrela"));
            conf.FieldsList.Add(new Field("ArtCant", "artcant"));
            conf.FieldsList.Add(new Field("Debito", "debito"));
            conf.FieldsList.Add(new Field("Credito", "credito"));
            conf.FieldsList.Add(new Field("NombreTercero", "nombre"));
            conf.FieldsList.Add(new Field("NumValorBase", "base"));

            // A new context is opened for the query because the first one was disposed after the
            // batch lookup.
            using (var db = Credentials.Db)
            {
                // Rows are filtered to the batch and sorted by voucher code, then document number,
                // then account. This keeps every line of a voucher together in account order, for
                // example voucher CE 10 with accounts 1105 then 2205.
                var results = await db.merlin_vw_LotesContabilizados_Detalle_Interfase_Consolidado_SysCafe.Where(x => x.NumIdLote == IdLote).OrderBy(o => o.StrCodigoComprobante).ThenBy(o => o.NumeroDocumento).ThenBy(o => o.StrCuenta).ToListAsync();

                // The whole result list is already materialized, so the export works from memory
                // even though it runs inside the using block.
                var t = await gen.EntityToExcel(results, file);

                isOk = "true";
            }

            return isOk;
        }

        /// <summary>
        /// Builds the third-party sheet. It shares the batch lookup, naming and settings logic of
        /// ObtenerArchivoMov, and it also opens the output folder when it succeeds.
        /// </summary>
        public async Task<string> ObtenerArchivoNits(FieldsToExportConfiguration conf, decimal IdEscenario, decimal IdLote)
        {
            var isOk = "false";

            Merlin_LotesContabilizados lote = null;

            using (var db = Credentials.Db)
            {
                lote = db.Merlin_LotesContabilizados.FirstOrDefault(x => x.NumIdLote == IdLote);
            }

            // As with movements, a missing batch yields "false" with no file and no change to
            // conf.
            if (lote == null) return isOk;

            // The same dates give A-B-Nits here, so the two sheets of one batch differ only in
            // their suffix.
            var FileName = $"{lote.DatFechaIni.Value.ToANSI(true)}-{lote.DatFechaFin.Value.ToANSI(true)}-Nits";


            // The sheet name ends in _Nits, for example 900123_A-B_Nits for the values traced in
            // ObtenerArchivoMov.
            var file = FileHelper.CreateExcelSheetInterface(
                "SysCafe", IdLote,
                $"{((string)ParametrosEmpresa.ParametroEmpresa("StrNit")).Trim()}_{lote.DatFechaIni.Value.ToANSI(true)}-{lote.DatFechaFin.Value.ToANSI(true)}_Nits",
                FileName);


            var gen = new FileGenerator(conf);

            // The same settings sequence leaves headers, quoting, CR/LF removal and trimming all
            // enabled.
            conf.QuoteAllTextFields = true;

            conf.IncludeHeaders = false;

            conf.RemoveCLRF = true;

            conf.Trim = true;

            conf.IncludeHeaders = true;

            // The first arguments name properties of the Merlin_vw_NitsSysCafe rows and the second
            // arguments name the SysCafe columns. Many lowercase entries use identical names on
            // both sides, so the view must expose them under exactly those names.
            conf.FieldsList.Add(new Field("StrNitUsuario", "nit"));
            conf.FieldsList.Add(new Field("IntDigitoVerificacion", "digver"));
            conf.FieldsList.Add(new Field("StrCodigoTipoIdentificacion", "claseid"));
            conf.FieldsList.Add(new Field("NumIdContrato", "codigo"));
            conf.FieldsList.Add(new Field("StrNombreUsuario", "nombre"));
            conf.FieldsList.Add(new Field("StrNombreComercial", "nombrec"));
            conf.FieldsList.Add(new Field("PrimerNombre", "nombre1"));
            conf.FieldsList.Add(new Field("SegundoNombre", "nombre2"));
            conf.FieldsList.Add(new Field("PrimerApellido", "apellido1"));
            conf.FieldsList.Add(new Field("SegundoApellido", "apellido2"));
            conf.FieldsList.Add(new Field("EsPersonaJuridica", "perjuridic"));
            conf.FieldsList.Add(new Field("TerceroInactivo", "inactivo"));
            conf.FieldsList.Add(new Field("StrDireccion", "dir"));
            conf.FieldsList.Add(new Field("StrDireccionFacturacion", "dir2"));
            conf.FieldsList.Add(new Field("StrTelefono", "tel"));
            conf.FieldsList.Add(new Field("StrTeleFonoMoviltercero", "telmovil"));
            conf.FieldsList.Add(new Field("StrFaxTercero", "Str"));
            conf.FieldsList.Add(new Field("StrEmail", "email"));
            conf.FieldsList.Add(new Field("StrCodigoGeo2", "ciudad"));
            conf.FieldsList.Add(new Field("StrCodigoGeoNivel1", "pais"));
            conf.FieldsList.Add(new Field("barrio", "barrio"));
            // Role flags follow here; several of them, such as BitEsCliente and BitProveedor, come
            // from differently named view properties.
            conf.FieldsList.Add(new Field("BitEsCliente", "escliente"));
            conf.FieldsList.Add(new Field("espcliente", "espcliente"));
            conf.FieldsList.Add(new Field("BitProveedor", "esproveedo"));
            conf.FieldsList.Add(new Field("BItVendedor", "esvendedor"));
            conf.FieldsList.Add(new Field("esasociado", "esasociado"));
            conf.FieldsList.Add(new Field("exasociado", "exasociado"));
            conf.FieldsList.Add(new Field("BitEmpleado", "esempleado"));
            conf.FieldsList.Add(new Field("escobrador", "escobrador"));
            conf.FieldsList.Add(new Field("escomision", "escomision"));
            conf.FieldsList.Add(new Field("escodeudor", "escodeudor"));
            conf.FieldsList.Add(new Field("estranspor", "estranspor"));
            conf.FieldsList.Add(new Field("esingotter", "esingotter"));
            conf.FieldsList.Add(new Field("esvehiculo", "esvehiculo"));
            conf.FieldsList.Add(new Field("esbanco", "esbanco"));
            conf.FieldsList.Add(new Field("BitEnteGubernamental", "esoficial"));
            conf.FieldsList.Add(new Field("esuniofi", "esuniofi"));
            conf.FieldsList.Add(new Field("espatronal", "espatronal"));
            conf.FieldsList.Add(new Field("essalud", "essalud"));
            conf.FieldsList.Add(new Field("esriesgo", "esriesgo"));
            conf.FieldsList.Add(new Field("escaja", "escaja"));
            conf.FieldsList.Add(new Field("espension", "espension"));
            conf.FieldsList.Add(new Field("escesantia", "escesantia"));
            conf.FieldsList.Add(new Field("esbenefi", "esbenefi"));
            conf.FieldsList.Add(new Field("esasegura", "esasegura"));
            conf.FieldsList.Add(new Field("NitVendedor", "vendedor"));
            conf.FieldsList.Add(new Field("Cobrador", "cobrador"));
            conf.FieldsList.Add(new Field("propieta", "propieta"));
            conf.FieldsList.Add(new Field("agente", "agente"));
            conf.FieldsList.Add(new Field("banco", "banco"));
            conf.FieldsList.Add(new Field("grupo", "grupo"));
            conf.FieldsList.Add(new Field("subgrupo", "subgrupo"));
            conf.FieldsList.Add(new Field("claseter", "claseter"));
            conf.FieldsList.Add(new Field("StrNombreZona", "zona"));
            conf.FieldsList.Add(new Field("NumCupoCredito", "cupo"));
            conf.FieldsList.Add(new Field("NumCupoCreditoProv", "cupo2"));
            conf.FieldsList.Add(new Field("califica", "califica"));

            // Tax, payment-term, discount, audit and social-security fields continue the same
            // pairing and are appended after the role and credit fields.
            conf.FieldsList.Add(new Field("regimen", "regimen"));
            conf.FieldsList.Add(new Field("retfte", "retefte"));
            conf.FieldsList.Add(new Field("retetodo", "retetodo"));
            conf.FieldsList.Add(new Field("noretecre", "noretecre"));
            conf.FieldsList.Add(new Field("grancontr", "grancontr"));
            conf.FieldsList.Add(new Field("autorete", "autorete"));
            conf.FieldsList.Add(new Field("reteica", "reteica"));
            conf.FieldsList.Add(new Field("tarica", "tarica"));
            conf.FieldsList.Add(new Field("noiva", "noiva"));
            conf.FieldsList.Add(new Field("actiecon", "actiecon"));
            conf.FieldsList.Add(new Field("codpub", "codpub"));
            conf.FieldsList.Add(new Field("encargado", "encargado"));
            conf.FieldsList.Add(new Field("replegal", "replegal"));
            conf.FieldsList.Add(new Field("DatFechaNacimiento", "nacio"));
            conf.FieldsList.Add(new Field("IntIdListaPrecios", "precio"));
            conf.FieldsList.Add(new Field("fpago", "fpago"));
            conf.FieldsList.Add(new Field("condpago", "condpago"));
            conf.FieldsList.Add(new Field("notacred", "nodatacred"));
            conf.FieldsList.Add(new Field("plazomax", "plazomax"));
            conf.FieldsList.Add(new Field("plazo", "plazo"));
            conf.FieldsList.Add(new Field("plazo2", "plazo2"));
            conf.FieldsList.Add(new Field("plazo3", "plazo3"));
            conf.FieldsList.Add(new Field("pdtocli", "pdtocli"));
            conf.FieldsList.Add(new Field("pdtocli2", "pdtocli2"));
            conf.FieldsList.Add(new Field("pdtocli3", "pdtocli3"));
            conf.FieldsList.Add(new Field("tdtocli", "tdtocli"));
            conf.FieldsList.Add(new Field("tdtocli2", "tdtocli2"));
            conf.FieldsList.Add(new Field("tdtocli3", "tdtocli3"));
            conf.FieldsList.Add(new Field("pdtocond", "pdtocond"));
            conf.FieldsList.Add(new Field("pdtocond2", "pdtocond2"));
            conf.FieldsList.Add(new Field("pdtocond3", "pdtocond3"));
            // Creation and modification user and date come from the view as they are; trimming and
            // quoting are applied according to conf.
            conf.FieldsList.Add(new Field("StrUsuarioCrea", "usuario"));
            conf.FieldsList.Add(new Field("StrFechaCrea", "fechar"));
            conf.FieldsList.Add(new Field("StrUsuariomodifica", "fupdateu"));
            conf.FieldsList.Add(new Field("StrFechaModifica", "fupdate"));
            conf.FieldsList.Add(new Field("StrCuentaBancariaProv", "cuentab"));
            conf.FieldsList.Add(new Field("cuentabac", "cuentabac"));
            conf.FieldsList.Add(new Field("codsocial", "codsocial"));
            conf.FieldsList.Add(new Field("codeps", "codeps"));
            conf.FieldsList.Add(new Field("codfap", "codafp"));
            conf.FieldsList.Add(new Field("codarp", "codarp"));
            conf.FieldsList.Add(new Field("codccf", "codccf"));
            conf.FieldsList.Add(new Field("trecipro", "trecipro"));
            conf.FieldsList.Add(new Field("latitud", "latitud"));
            conf.FieldsList.Add(new Field("longitud", "longitud"));
            conf.FieldsList.Add(new Field("usuariov", "usuariov"));
            conf.FieldsList.Add(new Field("diaconv", "diaconv"));
            conf.FieldsList.Add(new Field("conveniop", "conveniop"));
            conf.FieldsList.Add(new Field("porcaiu_a", "porcaiu_a"));
            conf.FieldsList.Add(new Field("porcaiu_i", "porcaiu_i"));
            conf.FieldsList.Add(new Field("porcaiu_u", "porcaiu_u"));
            conf.FieldsList.Add(new Field("nodesctos", "nodesctos"));
            conf.FieldsList.Add(new Field("foto", "foto"));
            conf.FieldsList.Add(new Field("ultventa", "ultventa"));
            conf.FieldsList.Add(new Field("pfinancia", "pfinancia"));
            conf.FieldsList.Add(new Field("declara", "declara"));

            // This query runs after the batch check, but it does not use IdLote or the batch
            // dates.
            using (var db = Credentials.Db)
            {
                // The export takes every row of the view ordered by StrNitUsuario, so its content
                // is the same for any existing batch.
                var results = await db.Merlin_vw_NitsSysCafe.OrderBy(o => o.StrNitUsuario).ToListAsync();

                // The export completes before isOk is set, so a failure here propagates without
                // reaching the folder call.
                var t = await gen.EntityToExcel(results, file);

                isOk = "true";

                // FileHelper.OpenFolder runs only after a successful export; ObtenerArchivoMov
                // makes no such call.
                FileHelper.OpenFolder();
            }

            return isOk;
        }
    }
}
