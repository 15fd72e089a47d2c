/*
 * Finds where stored files live and reads and writes them through the files database. Report paths
 * start from a module's default or alternate document id in Merlin_Modulos, look up its active
 * path in Merlin_RutasActivas, and reshape it into an extensionless, forward-slash path. There are
 * two flavours: Dapper overloads that take a DapperContext, and Entity Framework ones that use
 * Credentials.Db and Credentials.DbArchivos. Form schemas are saved as JSON through
 * SqlBinaryHandler and read back from their newest version. Older XML containers are converted and
 * re-saved as JSON on first read. The same handler also stores a gram gallery container, creates
 * and updates files from disk paths, and deletes a file's rows across its tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Net.Mime;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Threading.Tasks;
using Dapper;
using EvvaRex.Modelos.Archivos;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Seguridad;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Common;
using EvvaRex.Common.Enums;
using EvvaRex.Tools.Dapper;
using Newtonsoft.Json;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Helpers;
using ipdf = System.IO.Path;

namespace EvvaRex.FileManager
{
    public static class Archivo
    {
        /// <summary>
        /// Obtiene ruta de SSRS dependiendo de su tipo (alterna o no) por id de módulo
        /// </summary>
        /// <param name="TipoDocumento"></param>
        /// <param name="DocumentoAlterno"></param>
        /// <returns></returns>
        public static string RutaSSRS(Modules TipoDocumento, Boolean DocumentoAlterno, DapperContext context)
        {
            string StrIdArchivo = string.Empty;
            string StrRuta = string.Empty;
            // Reads both document ids of one module in a single row; the enum is cast to int to
            // bind @IntIdModulo.
            string q = "select StrDocumentoPorDefecto " +
                "       , StrDocumentoAlterno " +
                "    from Merlin_Modulos " +
                "   where IntIdModulo = @IntIdModulo " +
                "   ";
            var modulo = context.Cx.Query<Merlin_Modulos>(q, new {IntIdModulo = (int)TipoDocumento}).FirstOrDefault();
            // The flag picks which of the two ids is resolved, so one module can point to two
            // different reports.
            if (!DocumentoAlterno)
                StrIdArchivo = modulo.StrDocumentoPorDefecto;
            else
                StrIdArchivo = modulo.StrDocumentoAlterno;

            // Delegates to the Dapper overload below with the same context, so both lookups run
            // through Dapper.
            return RutaSSRS(StrIdArchivo, context);
        }

        /// <summary>
        /// Obtiene ruta de SSRS a partir de Id de Archivo dado
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public static string RutaSSRS(string Id, DapperContext context)
        {
            // Active paths live in the files database, so this opens its own connection from
            // FilesCx rather than using context.Cx; the using block disposes it before returning.
            using (IDbConnection conn = context.FilesCx())
            {
                string RutaCompleta = string.Empty;
                string StrRuta = string.Empty;

                RutaCompleta = conn.Query<string>(
                    "select StrRutaActiva" +
                    "   from Merlin_RutasActivas" +
                    "   where IntIdArchivo = @IntIdArchivo " +
                    "   ", new { IntIdArchivo = Id}).FirstOrDefault();

                // No active path row for the id gives null, and no reshaping is attempted.
                if (RutaCompleta == null) return null;

                // Rebuilds the path without its extension, e.g. ".\Reportes\Factura.rdl" becomes
                // ".\Reportes\Factura"; a bare "Factura.rdl" has an empty directory and becomes
                // "\Factura".
                StrRuta = string.Format("{0}\\{1}",
                       Path.GetDirectoryName(RutaCompleta),
                       Path.GetFileNameWithoutExtension(RutaCompleta));

                // A leading "." from a relative path is removed, so ".\Reportes\Factura" becomes
                // "\Reportes\Factura".
                if (StrRuta.Substring(0, 1) == ".")
                    StrRuta = StrRuta.Substring(1, StrRuta.Length - 1);

                // Backslashes turn into forward slashes, so the trace above ends as
                // "/Reportes/Factura".
                StrRuta = StrRuta.Replace('\\', '/');

                return StrRuta;
            }
        }

        /// <summary>
        /// Obtiene ruta de SSRS dependiendo de su tipo (alterna o no) por id de módulo
        /// </summary>
        /// <param name="TipoDocumento"></param>
        /// <param name="DocumentoAlterno"></param>
        /// <returns></returns>
        public static string RutaSSRS(Modules TipoDocumento, Boolean DocumentoAlterno)
        {
            string StrIdArchivo = string.Empty;
            string StrRuta = string.Empty;

            // The Entity Framework variant uses First(), which throws InvalidOperationException
            // when the module id has no row; the Dapper variant uses FirstOrDefault instead.
            Merlin_Modulos M = (from m in Credentials.Db.Merlin_Modulos
                                where m.IntIdModulo == (int)TipoDocumento
                                select m).First();

            if (!DocumentoAlterno)
                StrIdArchivo = M.StrDocumentoPorDefecto;
            else
                StrIdArchivo = M.StrDocumentoAlterno;

            // Continues with the Entity Framework overload of RutaSSRS(string), not the Dapper
            // one.
            return RutaSSRS(StrIdArchivo);
        }

        /// <summary>
        /// Obtiene ruta real  (con extensión)  del archivo con un Id dado
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public static string Ruta(string Id)
        {
            // Unlike RutaSSRS, this keeps the extension and returns an absolute path. First()
            // throws when the id has no active path. The stored relative path is joined to the
            // company parameter SSRS_LocalReportsPath, and GetFullPath resolves "." segments. For
            // example, "C:\Reportes" plus ".\historial\a.xml" gives "C:\Reportes\historial\a.xml".
            // If the stored path is rooted, Path.Combine returns it unchanged.
            string RutaCompleta = string.Empty;
            string Extension = string.Empty;

            //Obteniendo sub ruta del archivo historia en la BD de archivos 
            RutaCompleta = (from r in Credentials.DbArchivos.Merlin_RutasActivas
                            where r.IntIdArchivo == Id
                            select r.StrRutaActiva).First();

            //Retornar ruta de operaciones de acuerdo a la máquina en la que se ejecuta, 
            //la varible de entorno de SSRS_LocalReportsPath es la ruta relativa en el servidor
            RutaCompleta = Path.GetFullPath(Path.Combine((String)ParametrosEmpresa.ParametroEmpresa("SSRS_LocalReportsPath"), RutaCompleta));

            return RutaCompleta;
        }

        /// <summary>
        /// Obtiene ruta del formulario SSRS a partir de Id de Archivo
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public static string RutaSSRS(string Id)
        {
            // Same transform as the Dapper overload (drop the extension, strip a leading ".",
            // switch to "/"), but it reads Merlin_RutasActivas through Entity Framework.
            string RutaCompleta = string.Empty;
            string StrRuta = string.Empty;

            //Obteniendo sub ruta del archivo historia en la BD de archivos 
            RutaCompleta = (from r in Credentials.DbArchivos.Merlin_RutasActivas
                            where r.IntIdArchivo == Id
                            select r.StrRutaActiva).FirstOrDefault();

            // An id with no active path returns null before any string work.
            if (RutaCompleta == null) return null;

            StrRuta = string.Format("{0}\\{1}",
                   Path.GetDirectoryName(RutaCompleta),
                   Path.GetFileNameWithoutExtension(RutaCompleta));

            // Only a single leading "." is removed; a path such as "..\x.rdl" keeps its second
            // dot.
            if(StrRuta.Substring(0,1) == ".")
                StrRuta = StrRuta.Substring(1, StrRuta.Length - 1);
            
            StrRuta = StrRuta.Replace('\\', '/');

            return StrRuta;
        }

        /// <summary>
        /// Retorna la información de la ruta física donde se encuentra el archivo, tanto en el sistema de archivos
        /// como en la BD de archivos
        /// </summary>
        /// <param name="IdArchivo"></param>
        /// <returns></returns>
        public static async Task<string> RutaActivaAsync(string IdArchivo, bool autoupdate = true)
        {
            // Returns the stored active path as written in the database, without joining it to any
            // base folder, or null when no row exists.
            string StrRuta = string.Empty;

            var db = Credentials.DbArchivos;
            try
            {
                var Ruta = (from r in db.Merlin_RutasActivas
                                 where r.IntIdArchivo == IdArchivo
                                 select r).FirstOrDefault();

                if(Ruta != null) StrRuta = Ruta.StrRutaActiva;
                else StrRuta = null;

                // With autoupdate, a path that is missing on disk triggers a fetch of the file's
                // latest version. ObtenerArchivoHistoriaAsync calls back into this method with
                // autoupdate false, so the recursion stops after one level.
                if (StrRuta != null && autoupdate)
                {
                    //Si el archivo no está en la ruta busque la última versión y lo descarge
                    if (File.Exists(StrRuta) == false) 
                    {
                        var doc = await ObtenerArchivoHistoriaAsync(IdArchivo, HistoriaXmlType.XML, true);
                    }
                }
            }
            catch (Exception ex)
            {
            }
            
            // Exceptions from the lookup or the fetch are caught here, so the caller gets whatever
            // StrRuta held at that point: string.Empty if the query itself failed.
            return StrRuta;
        }

        /// <summary>
        /// Synchronous twin of RutaActivaAsync with the same null and autoupdate rules. Its fetch
        /// goes through ObtenerArchivoHistoria, which calls back here with autoupdate false.
        /// </summary>
        public static string RutaActiva(string IdArchivo, bool autoupdate = true)
        {
            string StrRuta = string.Empty;

            var db = Credentials.DbArchivos;
            try
            {
            Merlin_RutasActivas Ruta = (from r in db.Merlin_RutasActivas
                             where r.IntIdArchivo == IdArchivo
                             select r).FirstOrDefault();

            if (Ruta != null) StrRuta = Ruta.StrRutaActiva;
            else StrRuta = null;

            if (StrRuta != null && autoupdate)
            {
                //Si el archivo no está en la ruta busque la última versión y lo descarge
                if (File.Exists(StrRuta) == false)
                {
                    var doc = ObtenerArchivoHistoria(IdArchivo, HistoriaXmlType.XML, true);
                    }
                }
            }
            catch (Exception ex)
            {
            }

            return StrRuta;
        }

        #region Manejo de archivos SchemaJS

        /// <summary>
        /// Stores a schema as a JSON file version and returns the trimmed file id. The metadata
        /// record is written first, and its id is copied into the schema before serialization, so
        /// the saved JSON carries its own file id.
        /// </summary>
        public async static Task<string> SaveSchema(Schema.EvvaRexSchema schema, string archName = null, string archDescription = null)
        {
            using (var db = Credentials.DbArchivos)
            {
                // Every schema file gets this relative folder as its stored route.
                string defaultPath = ".\\historial\\";
                // A name is generated only when a served third party exists and no name was given;
                // in that case any description passed in is replaced. Colons, spaces and dots in
                // the timestamp become underscores, e.g. "12:30:05.1" becomes "12_30_05_1".
                if(schema.TerceroAtendido != null && archName == null)
                {
                    archName = schema.TerceroAtendido.StrNitUsuario.Trim() + "_" + FechasHelper.ToANSI(DateTime.Now, false, "").Replace(":", "_").Replace(" ", "_").Replace(".","_");
                    archDescription = Labels.CITAS_PrefijoDescripcionArchivo
                        + " " + schema.TerceroAtendido.StrNombreUsuario.Trim()
                        + " (" + archName + ")";
                }

                //crear archivo
                string idArchivo = schema.IdArchivo;

                // AlmacenadoDotNet true marks the record as JSON-stored. GetSchema checks this
                // flag to decode JSON instead of running the legacy conversion.
                Merlin_Archivos info = new Merlin_Archivos
                {
                    IntIdArchivo = idArchivo,
                    IntIdVersionActiva = 0,
                    StrNombre = archName,
                    StrRuta = defaultPath,
                    StrDescripcion = archDescription,
                    AlmacenadoDotNet = true,
                };

                SqlBinaryHandler binHdlr = new SqlBinaryHandler();
                // The returned record supplies the id, including when schema.IdArchivo was null on
                // entry.
                Merlin_Archivos archivo = binHdlr.UpdateFile(info);
                schema.IdArchivo = archivo.IntIdArchivo.Trim();


                // Reference loops are ignored during serialization, and the listed property names
                // are handed to the contract resolver for Merlin_Contratos.
                var schemaS = JsonConvert.SerializeObject(schema, new JsonSerializerSettings
                {
                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                    ContractResolver = new IgnoreNavPropertiesJSonContract<Merlin_Contratos>(new List<string>{
                          "TerceroAtendido",
                          "TerceroAtiende",
                          "PacienteVeterinario",
                          "Cita",
                          "FirmarAction",
                          "CancelarFirmarAction",
                          "AgregarFirmaAction",
                          "SignatureMode"
                    })
                });
                // The JSON text is saved as a new version of the record described by info.
                idArchivo = await binHdlr.SaveFileFromString(info, schemaS, false);

                return idArchivo.Trim();
            }
        }

        public async static Task<EstadoProceso> DeleteFile(string idArchivo)
        {
            bool canDelete = true;
            var estado = new EstadoProceso(canDelete);
            // An id whose first dash-separated segment is "mer" in any case, such as "MER-0001",
            // can be deleted only when the company parameter BitBdArchivosMerlin is true.
            // Otherwise an inconsistency is recorded and nothing is deleted.
            if (idArchivo.Split('-')[0].ToLower() == "mer")
            {
                if (!(bool)ParametrosEmpresa.ParametroEmpresa("BitBdArchivosMerlin"))
                {
                    estado.AddInconsistencia(Labels.ARCHIVO_GuardarArchivo, Errores.ARCHIVOS_ArchivoMerlinNoSePuedeBorrar);
                    canDelete = false;
                }
            }
            if (canDelete)
            {
                using (var context = Credentials.DbArchivos)
                {
                    try
                    {
                        // One batch removes client links, active paths (both as the file and as
                        // the active file), and versions before the Merlin_Archivos row, so child
                        // rows go before their parent.
                        string commando = "delete from Merlin_ArchivoxCliente where ArchivoIntIdArchivo = @p0 " +
                            "delete from Merlin_RutasActivas where IntIdArchivo = @p0 " +
                            "delete from Merlin_RutasActivas where IntIdArchivoActivo = @p0 " +
                            "delete from Merlin_Versiones where IntIdArchivo = @p0 " +
                            "delete from Merlin_Archivos where IntIdArchivo = @p0 ";

                        // @p0 is bound positionally from idArchivo by ExecuteSqlCommandAsync.
                        await context.Database.ExecuteSqlCommandAsync(commando, idArchivo);
                    }
                    catch (Exception ex)
                    {
                        // A failure is reported in the returned EstadoProceso with the exception
                        // attached, instead of being thrown to the caller.
                        estado.AddInconsistencia(Labels.GENERAL_VerificarArchivo, idArchivo ?? "", ex);
                    }
                }
            }
            return estado;
        }

        public async static Task<Schema.EvvaRexSchema> GetSchema(string idArchivo)
        {
            Schema.EvvaRexSchema schema = null;
            using (var context = Credentials.DbArchivos)
            {
                // Include loads the file's versions in the same query as the file row.
                var arch = await context.Merlin_Archivos.Where(x => x.IntIdArchivo == idArchivo).Include(i => i.Merlin_Versiones)
                            .FirstOrDefaultAsync();

                if (arch != null)
                {
                    // The version with the highest IntIdVersion counts as the current one.
                    var ver = arch.Merlin_Versiones.OrderBy(o => o.IntIdVersion).LastOrDefault();

                    // JSON decoding needs both the AlmacenadoDotNet flag and at least one version;
                    // any other file goes through the legacy XML conversion.
                    if (arch.AlmacenadoDotNet && ver != null)
                    {
                        //Descomprimir JS
                        var unzipedSchema = Zipper.Unzip(Convert.FromBase64String(ver.Base64File));
                        // Decoding runs in layers: Base64File is base64 of zipped bytes,
                        // Zipper.Unzip yields a string that is itself base64, and those bytes are
                        // UTF-8 JSON.
                        var schemaS = new string(System.Text.Encoding.UTF8.GetChars(Convert.FromBase64String(unzipedSchema)));

                        schema = JsonConvert.DeserializeObject<Schema.EvvaRexSchema>(schemaS);
                    }
                    else
                    {
                        try
                        {
                            // A failed conversion leaves schema null. A successful one also saves
                            // the schema as JSON, so the next read of this id takes the JSON
                            // branch.
                            schema = await ConvertVfpToSchema(idArchivo);
                        }
                        catch { }
                    }
                }
            }
            // Returns null when no file row matches idArchivo.
            return schema;
        }

        public async static Task<Schema.EvvaRexSchema> GetSchemaTemplate(int idPlantilla)
        {
            Schema.EvvaRexSchema schema = null;

            // The template's StrArchivo holds the id of its file in the files database.
            Merlin_Plantillas plantilla = await CitasCalendarioRepository.GetTemplateByIdAsync(idPlantilla);

            if (plantilla != null)
            {
                using (var context = Credentials.DbArchivos)
                {
                    var arch = await context.Merlin_Archivos.Where(x => x.IntIdArchivo == plantilla.StrArchivo).Include(i => i.Merlin_Versiones)
                                .FirstOrDefaultAsync();

                    if (arch != null)
                    {

                        var ver = arch.Merlin_Versiones.OrderBy(o => o.IntIdVersion).LastOrDefault();

                        // JSON-stored templates are returned exactly as saved, including their
                        // stored IdArchivo, folio and signature state.
                        if (arch.AlmacenadoDotNet)
                        {
                            //Descomprimir JS
                            var unzipedSchema = Zipper.Unzip(Convert.FromBase64String(ver.Base64File));
                            var schemaS = new string(System.Text.Encoding.UTF8.GetChars(Convert.FromBase64String(unzipedSchema)));

                            schema = JsonConvert.DeserializeObject<Schema.EvvaRexSchema>(schemaS);
                        }
                        else
                        {
                            // Legacy templates are read as XML and converted with null data, which
                            // gives an empty form.
                            var BinHandler = new SqlBinaryHandler();
                            var xmlSchema = (await BinHandler.GetStringAsync(plantilla.StrArchivo, true)).XMLString;

                            schema = Schema.EvvaRexSchemaConverter.XmlToSchema(xmlSchema, null, true);
                            // Signature and encryption settings come from the template row. Folio
                            // starts at 1, the form is unsigned, and IdArchivo is cleared so the
                            // form is not bound to the template's own file id.
                            schema.RequiereFirma = plantilla.BitRequiereFirma;
                            schema.ModoEncriptar = plantilla.IntModoEncriptar;
                            schema.Folio = 1;
                            schema.Firmado = false;
                            schema.IdArchivo = null;
                            return schema;
                        }
                    }
                }
            }
            return schema;
        }

        //lee el contenedor, el schema Xml y los datos Xml; los convierte en un Schema JS,
        //lo guarda y lo entrega
        public async static Task<Schema.EvvaRexSchema> ConvertVfpToSchema(string idArchivo)
        {
            // Reads the legacy container as XML.
            XmlDocument container = await Archivo.ObtenerArchivoHistoriaAsync(idArchivo, HistoriaXmlType.XML, false, false);
            XmlDocument Datos = new XmlDocument();
            // The container's txtdatos element holds base64 of UTF-8 XML with the form's data
            // values.
            Datos.LoadXml(Encoding.UTF8.GetString(Convert.FromBase64String(container.GetElementsByTagName("txtdatos").Item(0).InnerText)));

            //cargar el schema para el HTML y convertirlo en Schema JS
            var binaryHandler = new SqlBinaryHandler();
            // strestruct names the file id of the form structure; it is trimmed before the lookup.
            string structFileId = container.GetElementsByTagName("strestruct").Item(0).InnerText.Trim();
            string xmlSchema = (await binaryHandler.GetStringAsync(structFileId, true)).XMLString;

            // Converting the structure together with the data gives a schema that is already
            // filled in.
            var schema = Schema.EvvaRexSchemaConverter.XmlToSchema(xmlSchema, Datos, true);
            schema.RequiereFirma = container.GetElementsByTagName("strestruct").Item(0).InnerText.GetBoolFromString();
            // Container fields are text and are parsed with GetIntFromString and
            // GetBoolFromString.
            schema.ModoEncriptar = container.GetElementsByTagName("intmodoencriptar").Item(0).InnerText.GetIntFromString();

            schema.Folio = container.GetElementsByTagName("numfolio").Item(0).InnerText.GetIntFromString();
            schema.Firmado = container.GetElementsByTagName("bitfirmado").Item(0).InnerText.GetBoolFromString();
            // Keeping the original id makes the following SaveSchema write the JSON version under
            // that same file, marked as AlmacenadoDotNet.
            schema.IdArchivo = idArchivo;

            //guardarlo y actualizarlo en BD
            await SaveSchema(schema);
            return schema;
        }

        #endregion

        #region Manejo de archivos Galeria

        /// <summary>
        /// Ejecuta el procesamiento de guardado de gramas que se tomaron, en un arreglo de string
        /// retorna la información del archivo guardado y de la plantilla de la galería
        /// </summary>
        /// <param name="ListaGramas">Los nombres de archivos de los SCG a guardar</param>
        /// <param name="IdArchivo">Id de archivo del documento de historia clinica</param>
        /// <returns></returns>
        public async static Task<GuardarGramasInfo> GuardarGaleriaGramas(String[] ListaGramas, String IdArchivo)
        {
            var InfoGuardar = new GuardarGramasInfo();
            UnicodeEncoding Unicode = new UnicodeEncoding();
            // Two company parameters supply the gallery container's file id and the tag name of
            // its image field.
            string IdContenedorGaleria = (String)ParametrosEmpresa.ParametroEmpresa("StrIdArchivoGaleriaGramas");
            string IdContenedorGaleriaCampo = (String)ParametrosEmpresa.ParametroEmpresa("StrIdArchivoGaleriaGramasCampo");

            SqlBinaryHandler Bh = new SqlBinaryHandler();
            //Lectura de Contenedor de historia de la galeria de gramas para el cliente y guardado de imagenes
            XmlDocument Envoltorio = await Archivo.ObtenerArchivoHistoriaAsync(IdContenedorGaleria, HistoriaXmlType.XML, false);
            // The same container is loaded twice: the XML envelope, and the TXT data document
            // carried inside it.
            XmlDocument Datos = await Archivo.ObtenerArchivoHistoriaAsync(IdContenedorGaleria, HistoriaXmlType.TXT, false);

            // Only the first element with the configured tag is used. Its content is replaced with
            // a CDATA section holding the image string of ListaGramas[0].
            XmlNode Node = Datos.GetElementsByTagName(IdContenedorGaleriaCampo).Item(0);
            Node.InnerXml = string.Empty;//laimagen
            Node.AppendChild(Datos.CreateCDataSection(await Bh.ImageToStrAsync(ListaGramas[0])));


            // The edited data document is packed back into the envelope's txtdatos as base64 of
            // its UTF-16 (Encoding.Unicode) bytes.
            XmlNode NodeEnvoltorio = Envoltorio.GetElementsByTagName("txtdatos").Item(0);

            NodeEnvoltorio.InnerXml = string.Empty;//laimagen
            NodeEnvoltorio.AppendChild(Envoltorio.CreateCDataSection(System.Convert.ToBase64String(Encoding.Unicode.GetBytes(Datos.OuterXml))));


            // The name is built from the first gram, e.g. "C:\g\scan01.png" gives
            // "Historial_scan01.HIST". IdArchivo ties the save to the given history document's id.
            var info = new Merlin_Archivos
            {
                IntIdArchivo = IdArchivo,
                StrRuta = @".\Historial\",
                StrNombre = string.Format("{0}_{1}.HIST","Historial",Path.GetFileNameWithoutExtension(ListaGramas[0])),
                StrDescripcion = "Gramas"
            };

            // The whole envelope is stored as UTF-16 bytes.
            var UnicodeByte = Unicode.GetBytes(Envoltorio.OuterXml);
            var idArchivo = await Bh.SaveFile(info, UnicodeByte);
            InfoGuardar.IdArchivo = idArchivo;
            // A copy of es-CO with "." as the decimal separator is used to parse numidplantilla,
            // read from the edited data document; e.g. "12" gives 12.
            var cultura = new System.Globalization.CultureInfo("es-CO");
            cultura.NumberFormat.CurrencyDecimalSeparator = ".";
            cultura.NumberFormat.NumberDecimalSeparator = ".";
            InfoGuardar.IdPlantillaGaleria = Convert.ToInt32(Datos.GetElementsByTagName("numidplantilla").Item(0).InnerText, cultura);

            return InfoGuardar;
        }

        #endregion

        #region Manejo de archivos VFP Legacy

        /// <summary>
        /// Writes the document through an XmlTextWriter into a StringWriter and returns the text;
        /// no Formatting is set, so the output is not indented.
        /// </summary>
        public static string XmlDocumentToString(XmlDocument Xmldoc)
        {
            StringWriter sw = new StringWriter();
            XmlTextWriter xtw = new XmlTextWriter(sw);
            Xmldoc.WriteTo(xtw);
            return sw.ToString();
        }

        public static XmlDocument ObtenerArchivoHistoria(string IdArchivo, HistoriaXmlType tipo, bool GuardarEnDisco)
        {            
            string StrRuta = RutaActiva(IdArchivo, false);
            SqlBinaryHandler BinHandler = new SqlBinaryHandler();
            // tipo selects what the handler returns: XML for the container, TXT for the data
            // document inside it, as the gallery code uses.
            var Doc = BinHandler.GetXmlDocument(IdArchivo, tipo);
            return Doc;
        }

        public static async Task<XmlDocument> ObtenerArchivoHistoriaAsync(string IdArchivo, HistoriaXmlType tipo, bool GuardarEnDisco, bool utf7 = false)
        {
            string StrRuta = await RutaActivaAsync(IdArchivo, false);
            SqlBinaryHandler BinHandler = new SqlBinaryHandler();
            // The utf7 flag is forwarded to the handler's document read.
            var Doc = await BinHandler.GetXmlDocumentAsync(IdArchivo, tipo, utf7);
            return Doc;
        }

        #endregion


        #region ADD CDC

        public async static Task<string> CreateFileAsync(string path, string defaultPath, string archDescription, bool crypt = false)
        {
            SqlBinaryHandler binHdlr = new SqlBinaryHandler();
            // A null IntIdArchivo leaves the id to the handler. The stored name is only the file
            // part of path, e.g. "C:\tmp\a.pdf" gives "a.pdf". crypt sets Crypted.
            Merlin_Archivos info = new Merlin_Archivos
            {
                IntIdArchivo = null,
                IntIdVersionActiva = 0,
                StrNombre = Path.GetFileName(path),
                StrRuta = defaultPath,
                StrDescripcion = archDescription,
                AlmacenadoDotNet = true,
                Crypted = crypt
            };

            // The file's content is read from path by the handler, and the id it returns is
            // trimmed.
            string idArchivo = await binHdlr.SaveFileFromPath(info, path, false);

            return idArchivo.Trim();
        }

        public async static Task<string> UpdateFileAsync(string fileId, string path, string defaultPath, string archDescription, bool crypt = false)
        {
            SqlBinaryHandler binHdlr = new SqlBinaryHandler();
            // Differs from CreateFileAsync only in passing fileId, so the content is saved against
            // that existing id.
            Merlin_Archivos info = new Merlin_Archivos
            {
                IntIdArchivo = fileId,
                IntIdVersionActiva = 0,
                StrNombre = Path.GetFileName(path),
                StrRuta = defaultPath,
                StrDescripcion = archDescription,
                AlmacenadoDotNet = true,
                Crypted = crypt
            };

            string idArchivo = await binHdlr.SaveFileFromPath(info, path, false);

            return idArchivo.Trim();
        }

        #endregion
    }

}
