/*
 * Produces the SysCafe accounting interface spreadsheets for a posted lot. One spreadsheet holds
 * the lot's movement lines and the other holds third-party records. Both public methods follow the
 * same path: look up the lot row by its id, return "false" if there is none, build a file name and
 * path from the lot's start and end dates and the cached StrNit parameter, then fill the caller's
 * export settings with a fixed column mapping and pass the queried rows to
 * FileGenerator.EntityToExcel. Each database step opens its own connection from Cx.Default()
 * inside a using block, so no connection is shared between steps or between the two methods.
 * Neither method relies on the other being called first.
 */
using Dapper;
using NReco.PivotData;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.BussinessObjects.CacheInfo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.FilesBO.Drivers.Contable
{
    /// <summary>
    /// The export methods read no instance fields. Everything they use comes from their arguments,
    /// the database and the parameter cache, so one instance can serve both exports.
    /// </summary>
    public class InterfazSysCafe : Modelos.Shared.Base.BaseModel, IInterfazContable
    {
        public InterfazSysCafe() { }
        public bool OpenTargetFolder { get; set; }

        /// <summary>
        /// Writes the movement file for lot IdLote and returns "true", or returns "false" without
        /// writing anything when no Merlin_LotesContabilizados row has that NumIdLote. IdEscenario
        /// is not read here. conf belongs to the caller and is changed in place: its flags are
        /// overwritten and twenty columns are appended to whatever its FieldsList already holds.
        /// </summary>
        public async Task<string> ObtenerArchivoMov(FieldsToExportConfiguration conf, decimal IdEscenario, decimal IdLote)
        {
            string NoExisteLote = "false";
            Merlin_LotesContabilizados mLote = null;

            // A short-lived connection is used only for the lot lookup and is disposed before any
            // file work starts.
            using (var smart = Cx.Default())
            {
                // FirstOrDefault yields null when the id matches no row, and the null check below
                // depends on that; if several rows share the id, only the first is used.
                mLote = smart.Select<Merlin_LotesContabilizados>().Where(x => x.NumIdLote == IdLote).FirstOrDefault();
            }
            if (mLote != null)
            {
                // Both lot dates must have values, since Nullable.Value throws
                // InvalidOperationException when empty. The name comes out as <ini>-<fin>-Mov,
                // with each date formatted by ToANSI.
                var NombreArchivo = mLote.DatFechaIni.Value.ToANSI() + "-" + mLote.DatFechaFin.Value.ToANSI() + "-Mov";

                // The path is built from the interface name, the lot id, a label made of the
                // trimmed StrNit parameter plus both dates and the _Mov suffix, and the file name
                // above. StrNit is read from the parameter cache and must be present there for
                // Trim to succeed.
                var PathArchivo = FileHelper.CreateExcelSheetInterfacePath("SysCafe", IdLote, Cache.GetParm<string>("StrNit", Cx.Default()).Trim() + "_"
              + mLote.DatFechaIni.Value.ToANSI() + "-"
              + mLote.DatFechaFin.Value.ToANSI()
              + "_Mov", NombreArchivo);

                //Configurando el objeto para la generacion del archivo
                FileGenerator fileGenerator = new FileGenerator(conf);
                // The generator was created before these settings are written; they are applied to
                // the same conf object it was given.
                conf.QuoteAllTextFields = true;
                // Un archivo de linea simple no tiene header
                conf.IncludeHeaders = false;
                conf.RemoveCLRF = true;
                conf.Trim = true;

                // This later assignment is the one that takes effect, so the file is written with
                // headers.
                conf.IncludeHeaders = true;
                // Each Field pairs a property name of the exported view row (the sort below uses
                // the same names) with a lowercase column name. The trailing comments repeat the
                // column in capitals.
                conf.FieldsList.Add(new Field("Libro", "libro"));//LIBRO
                conf.FieldsList.Add(new Field("StrCodigoComprobante", "tipo"));//TIPO
                conf.FieldsList.Add(new Field("NumeroDocumento", "numero"));//NUMERO
                conf.FieldsList.Add(new Field("IntIdYear", "ano"));//ANO
                conf.FieldsList.Add(new Field("IntIdMes", "mes"));//MES
                conf.FieldsList.Add(new Field("IntIdDia", "dia"));//DIA
                conf.FieldsList.Add(new Field("StrDetalle", "detalle"));//DE
                conf.FieldsList.Add(new Field("Anulado", "anulado"));//AN
                conf.FieldsList.Add(new Field("StrCuenta", "codpuc"));//CUE
                conf.FieldsList.Add(new Field("StrNit", "tercero"));//TER
                conf.FieldsList.Add(new Field("ccosto", "ccosto"));//CCO
                conf.FieldsList.Add(new Field("sccosto", "sccosto"));//SCC
                conf.FieldsList.Add(new Field("IdDocumentoCruce", "docrela"));//DO
                conf.FieldsList.Add(new Field("Cuota", "cuota"));//CUOTA
                conf.FieldsList.Add(new Field("ArtRela", "artrela"));//ARTIC
                conf.FieldsList.Add(new Field("ArtCant", "artcant"));//CANT
                conf.FieldsList.Add(new Field("Debito", "debito"));//DEBITO
                conf.FieldsList.Add(new Field("Credito", "credito"));//CREDITO
                conf.FieldsList.Add(new Field("NombreTercero", "nombre"));//NOMBRE TERCERO
                conf.FieldsList.Add(new Field("NumValorBase", "base"));//BASE



                // A second connection is opened for the detail query and stays open while the file
                // is written, because EntityToExcel is awaited inside this using block.
                using (var smart = Cx.Default())
                {
                    // Only rows of the consolidated view for this lot are read. An empty result is
                    // not treated specially and is still passed to EntityToExcel.
                    IEnumerable<merlin_vw_LotesContabilizados_Detalle_Interfase_Consolidado_SysCafe> lstInsert = await smart
                        .Select<merlin_vw_LotesContabilizados_Detalle_Interfase_Consolidado_SysCafe>()
                        .Where(x => x.NumIdLote == IdLote)
                        .ToListAsync();

                    // Sorting happens in memory after the query: by voucher code, then document
                    // number, then account. For example, two rows with the same code and document
                    // number are ordered by StrCuenta alone. LINQ's OrderBy is stable, so rows
                    // equal on all three keys keep the order the query returned.
                    lstInsert = lstInsert.OrderBy(o => o.StrCodigoComprobante).ThenBy(o => o.NumeroDocumento).ThenBy(o => o.StrCuenta);

                    // ToList materialises the sorted sequence once before the generator writes it
                    // to PathArchivo.
                    await fileGenerator.EntityToExcel(lstInsert.ToList(), PathArchivo);
                    // This is set only after the write completes; if EntityToExcel throws, the
                    // exception propagates and no value is returned.
                    NoExisteLote = "true";


                }
            }
            // A string flag rather than a bool: "true" after a completed write, "false" when the
            // lot was not found.
            return NoExisteLote;
        }

        /// <summary>
        /// Writes the third-party (Nits) file, using the same lot check and naming as
        /// ObtenerArchivoMov but with the -Nits and _Nits suffixes. The lot id only decides whether
        /// the file is written and how it is named; the rows themselves are not filtered by lot.
        /// conf is changed in place as in the movement export, with a much longer column list
        /// appended.
        /// </summary>
        public async Task<string> ObtenerArchivoNits(FieldsToExportConfiguration conf, decimal IdEscenario, decimal IdLote)
        {
            string NoExisteLote = "false";
            Merlin_LotesContabilizados mLote = null;
            using (var smart = Cx.Default())
            {
                mLote = smart.Select<Merlin_LotesContabilizados>().Where(x => x.NumIdLote == IdLote).FirstOrDefault();
            }
            if (mLote != null)
            {
                // Same precondition as the movement file: both lot dates must have values. The
                // name comes out as <ini>-<fin>-Nits.
                var NombreArchivo = mLote.DatFechaIni.Value.ToANSI() + "-" + mLote.DatFechaFin.Value.ToANSI() + "-Nits";

                var PathArchivo = FileHelper.CreateExcelSheetInterfacePath("SysCafe", IdLote, Cache.GetParm<string>("StrNit", Cx.Default()).Trim() + "_"
              + mLote.DatFechaIni.Value.ToANSI() + "-"
              + mLote.DatFechaFin.Value.ToANSI()
              + "_Nits", NombreArchivo);

                //Configurando el objeto para la generacion del archivo
                FileGenerator fileGenerator = new FileGenerator(conf);
                conf.QuoteAllTextFields = true;
                // Un archivo de linea simple no tiene header
                conf.IncludeHeaders = false;
                conf.RemoveCLRF = true;
                conf.Trim = true;

                // As in the movement export, this later assignment leaves headers switched on.
                conf.IncludeHeaders = true;
                // Same mapping scheme as the movement export: view property first, lowercase
                // column second. Many entries use identical text on both sides, so they depend on
                // the view exposing a property of exactly that name.
                conf.FieldsList.Add(new Field("StrNitUsuario", "nit"));//NIT
                conf.FieldsList.Add(new Field("IntDigitoVerificacion", "digver"));//DIGVER
                conf.FieldsList.Add(new Field("StrCodigoTipoIdentificacion", "claseid"));//CLASEID
                conf.FieldsList.Add(new Field("NumIdContrato", "codigo"));//CODIGO
                conf.FieldsList.Add(new Field("StrNombreUsuario", "nombre"));//NOMBRE
                conf.FieldsList.Add(new Field("StrNombreComercial", "nombrec"));//NOMBREC
                conf.FieldsList.Add(new Field("PrimerNombre", "nombre1"));//NOMBRE1
                conf.FieldsList.Add(new Field("SegundoNombre", "nombre2"));//NOMBRE2
                conf.FieldsList.Add(new Field("PrimerApellido", "apellido1"));//APELLIDO1
                conf.FieldsList.Add(new Field("SegundoApellido", "apellido2"));//APELLIDO2
                conf.FieldsList.Add(new Field("EsPersonaJuridica", "perjuridic"));//PERJURIDIC
                conf.FieldsList.Add(new Field("TerceroInactivo", "inactivo"));//INACTIVO
                conf.FieldsList.Add(new Field("StrDireccion", "dir"));//DIR
                conf.FieldsList.Add(new Field("StrDireccionFacturacion", "dir2"));//DIR2
                conf.FieldsList.Add(new Field("StrTelefono", "tel"));//TEL
                conf.FieldsList.Add(new Field("StrTeleFonoMoviltercero", "telmovil"));//TELMOVIL
                conf.FieldsList.Add(new Field("StrFaxTercero", "Str"));//Str
                conf.FieldsList.Add(new Field("StrEmail", "email"));//EMAIL
                conf.FieldsList.Add(new Field("StrCodigoGeo2", "ciudad"));//CIUDAD
                conf.FieldsList.Add(new Field("StrCodigoGeoNivel1", "pais"));//PAIS
                conf.FieldsList.Add(new Field("barrio", "barrio"));//BARRIO
                conf.FieldsList.Add(new Field("BitEsCliente", "escliente"));//ESCLIENTE
                conf.FieldsList.Add(new Field("espcliente", "espcliente"));//ESPCLIENTE
                conf.FieldsList.Add(new Field("BitProveedor", "esproveedo"));//ESPROVEEDOR
                conf.FieldsList.Add(new Field("BItVendedor", "esvendedor"));//ESVENDEDOR
                conf.FieldsList.Add(new Field("esasociado", "esasociado"));//ESASOCIADO
                conf.FieldsList.Add(new Field("exasociado", "exasociado"));//EXASOCIADO
                conf.FieldsList.Add(new Field("BitEmpleado", "esempleado"));//ESEMPLEADO
                conf.FieldsList.Add(new Field("escobrador", "escobrador"));//ESCOBRADOR
                conf.FieldsList.Add(new Field("escomision", "escomision"));//ESCOMISION
                conf.FieldsList.Add(new Field("escodeudor", "escodeudor"));//ESCODEUDOR
                conf.FieldsList.Add(new Field("estranspor", "estranspor"));//ESTRANSPOR
                conf.FieldsList.Add(new Field("esingotter", "esingotter"));//ESINGOTTER
                conf.FieldsList.Add(new Field("esvehiculo", "esvehiculo"));//ESVEHICULO
                conf.FieldsList.Add(new Field("esbanco", "esbanco"));//ESBANCO
                conf.FieldsList.Add(new Field("BitEnteGubernamental", "esoficial"));//ESOFICIAL
                conf.FieldsList.Add(new Field("esuniofi", "esuniofi"));//ESUNIOFI
                conf.FieldsList.Add(new Field("espatronal", "espatronal"));//ESPATRONAL
                conf.FieldsList.Add(new Field("essalud", "essalud"));//ESSALUD
                conf.FieldsList.Add(new Field("esriesgo", "esriesgo"));//ESRIESGO
                conf.FieldsList.Add(new Field("escaja", "escaja"));//ESCAJA
                conf.FieldsList.Add(new Field("espension", "espension"));//ESPENSION
                conf.FieldsList.Add(new Field("escesantia", "escesantia"));//ESCESANTIA
                conf.FieldsList.Add(new Field("esbenefi", "esbenefi"));//ESBENEFI
                conf.FieldsList.Add(new Field("esasegura", "esasegura"));//ESASEGURA
                conf.FieldsList.Add(new Field("NitVendedor", "vendedor"));//VENDEDOR
                conf.FieldsList.Add(new Field("Cobrador", "cobrador"));//COBRADOR
                conf.FieldsList.Add(new Field("propieta", "propieta"));//PROPIETA
                conf.FieldsList.Add(new Field("agente", "agente"));//AGENTE
                conf.FieldsList.Add(new Field("banco", "banco"));//BANCO
                conf.FieldsList.Add(new Field("grupo", "grupo"));//GRUPO
                conf.FieldsList.Add(new Field("subgrupo", "subgrupo"));//SUBGRUPO
                conf.FieldsList.Add(new Field("claseter", "claseter"));//CLASETER
                conf.FieldsList.Add(new Field("StrNombreZona", "zona"));//ZONA
                conf.FieldsList.Add(new Field("NumCupoCredito", "cupo"));//CUPO
                conf.FieldsList.Add(new Field("NumCupoCreditoProv", "cupo2"));//CUPO2
                conf.FieldsList.Add(new Field("califica", "califica"));//CALIFICA
                conf.FieldsList.Add(new Field("regimen", "regimen"));//REGIMEN
                conf.FieldsList.Add(new Field("retfte", "retefte"));//RETEFTE
                conf.FieldsList.Add(new Field("retetodo", "retetodo"));//RETETODO
                conf.FieldsList.Add(new Field("noretecre", "noretecre"));//NORETECRE
                conf.FieldsList.Add(new Field("grancontr", "grancontr"));//GRANCONTR
                conf.FieldsList.Add(new Field("autorete", "autorete"));//AUTORETE
                conf.FieldsList.Add(new Field("reteica", "reteica"));//RETEICA
                conf.FieldsList.Add(new Field("tarica", "tarica"));//TARICA
                conf.FieldsList.Add(new Field("noiva", "noiva"));//NOIVA
                conf.FieldsList.Add(new Field("actiecon", "actiecon"));//ACTIECON
                conf.FieldsList.Add(new Field("codpub", "codpub"));//CODPUB
                conf.FieldsList.Add(new Field("encargado", "encargado"));//ENCARGADO
                conf.FieldsList.Add(new Field("replegal", "replegal"));//REPLEGAL
                conf.FieldsList.Add(new Field("DatFechaNacimiento", "nacio"));//NACIO
                conf.FieldsList.Add(new Field("IntIdListaPrecios", "precio"));//PRECIO
                conf.FieldsList.Add(new Field("fpago", "fpago"));//FPAGO
                conf.FieldsList.Add(new Field("condpago", "condpago"));//CONDPAGO
                // Source and column names differ here: the property notacred is written under
                // nodatacred.
                conf.FieldsList.Add(new Field("notacred", "nodatacred"));//NODATACRED
                conf.FieldsList.Add(new Field("plazomax", "plazomax"));//PLAZOMAX
                conf.FieldsList.Add(new Field("plazo", "plazo"));//PLAZO
                conf.FieldsList.Add(new Field("plazo2", "plazo2"));//PLAZO2
                conf.FieldsList.Add(new Field("plazo3", "plazo3"));//PLAZO3
                conf.FieldsList.Add(new Field("pdtocli", "pdtocli"));//PDTOCLI
                conf.FieldsList.Add(new Field("pdtocli2", "pdtocli2"));//PDTOCLI2
                conf.FieldsList.Add(new Field("pdtocli3", "pdtocli3"));//PDTOCLI3
                conf.FieldsList.Add(new Field("tdtocli", "tdtocli"));//TDTOCLI
                conf.FieldsList.Add(new Field("tdtocli2", "tdtocli2"));//TDTOCLI2
                conf.FieldsList.Add(new Field("tdtocli3", "tdtocli3"));//TDTOCLI3
                conf.FieldsList.Add(new Field("pdtocond", "pdtocond"));//PDTOCOND
                conf.FieldsList.Add(new Field("pdtocond2", "pdtocond2"));//PDTOCOND2
                conf.FieldsList.Add(new Field("pdtocond3", "pdtocond3"));//PDTOCOND3
                conf.FieldsList.Add(new Field("StrUsuarioCrea", "usuario"));//USUARIO
                conf.FieldsList.Add(new Field("StrFechaCrea", "fechar"));//FECHAR
                conf.FieldsList.Add(new Field("StrUsuariomodifica", "fupdateu"));//FUPDATEU
                conf.FieldsList.Add(new Field("StrFechaModifica", "fupdate"));//FUPDATE
                conf.FieldsList.Add(new Field("StrCuentaBancariaProv", "cuentab"));//CUENTAB
                conf.FieldsList.Add(new Field("cuentabac", "cuentabac"));//CUENTABAC
                conf.FieldsList.Add(new Field("codsocial", "codsocial"));//CODSOCIAL
                conf.FieldsList.Add(new Field("codeps", "codeps"));//CODEPS
                // Source and column names differ here: the property codfap is written under
                // codafp.
                conf.FieldsList.Add(new Field("codfap", "codafp"));//CODAFP
                conf.FieldsList.Add(new Field("codarp", "codarp"));//CODARP
                conf.FieldsList.Add(new Field("codccf", "codccf"));//CODCCF
                conf.FieldsList.Add(new Field("trecipro", "trecipro"));//TRECIPRO
                conf.FieldsList.Add(new Field("latitud", "latitud"));//LATITUD
                conf.FieldsList.Add(new Field("longitud", "longitud"));//LONGITUD
                conf.FieldsList.Add(new Field("usuariov", "usuariov"));//USUARIOV
                conf.FieldsList.Add(new Field("diaconv", "diaconv"));//DIACONV
                conf.FieldsList.Add(new Field("conveniop", "conveniop"));//CONVENIOP
                conf.FieldsList.Add(new Field("porcaiu_a", "porcaiu_a"));//PORCAIU_A
                conf.FieldsList.Add(new Field("porcaiu_i", "porcaiu_i"));//PORCAIU_I
                conf.FieldsList.Add(new Field("porcaiu_u", "porcaiu_u"));//PORCAIU_U
                conf.FieldsList.Add(new Field("nodesctos", "nodesctos"));//NODESCTOS
                conf.FieldsList.Add(new Field("foto", "foto"));//FOTO
                conf.FieldsList.Add(new Field("ultventa", "ultventa"));//ULTVENTA
                conf.FieldsList.Add(new Field("pfinancia", "pfinancia"));//PFINANCIA
                conf.FieldsList.Add(new Field("declara", "declara"));//DECLARA



                using (var smart = Cx.Default())
                {
                    // Reads the whole Merlin_vw_NitsSysCafe view with no lot filter. The ordering
                    // by StrNitUsuario is applied before ToListAsync, unlike the movement export,
                    // which sorts after fetching.
                    IEnumerable<Merlin_vw_NitsSysCafe> lstInsert = await smart
                        .Select<Merlin_vw_NitsSysCafe>()
                        .OrderBy(o=>o.StrNitUsuario)
                        .ToListAsync();


                    // The list is written while the query's connection is still open, as in the
                    // movement export.
                    await fileGenerator.EntityToExcel(lstInsert.ToList(), PathArchivo);
                    NoExisteLote = "true";
                    // Only this method calls FileHelper.OpenFolder, and only after the file has
                    // been written; the movement export never opens the folder.
                    FileHelper.OpenFolder();
                }
            }
            // Returns "true" once the file is written and OpenFolder has run, and "false" when the
            // lot id matched no row.
            return NoExisteLote;
        }
    }
}
