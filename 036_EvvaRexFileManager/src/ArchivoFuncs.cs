/*
 * Stores files as zipped base64 text in the Merlin_Archivos (file record) and Merlin_Versiones
 * (content versions) tables, writes them back to disk, and converts clinical history forms into
 * EvvaRexSchema objects. Writes usually start with a Merlin_Archivos built by the caller.
 * SaveFileFromPath zips the disk file through ZipFileFromPath, and SaveFileFromString validates
 * and optionally encrypts the text. The private UpdateFileAsync inserts or updates the record and
 * allocates new ids, after which a version row is inserted or overwritten and IntIdVersionActiva
 * is pointed at it. Reads go through GetInfoArchivoAsync or GetArchivoAsync, and UnZipFileToPath
 * writes content to the location RutaEnDisco builds from the registry-based LanretixDir. VFP
 * report formats travel as two '~'-joined parts, and the static LoadedSchemas list caches VFP
 * template XML per template id.
 */
using EvvaRex.Common.Enums;
using EvvaRex.Common.Proccess;
using EvvaRex.FileManager.Schema;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Archivos;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Imagenes;
using EvvaRex.Modelos.Shared.Paginador;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools;
using Dapper;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using static EvvaRex.Common.Proccess.RegistryHelper;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Tools.Dapper;
using EvvaRex.Tools.Dapper.Constraints;
namespace EvvaRex.FileManager
{
    /// <summary>
    /// Funcionalidades de manejo de Archivos
    /// </summary>
    public static class ArchivoFuncs
    {
        #region Constructors

        /// <summary>
        /// Obtiene la ruta SSRS de un documento a partir del Tipo de Documento y si es alterno
        /// </summary>
        /// <param name="tipoDocumento"></param>
        /// <param name="documentoAlterno"></param>
        /// <returns></returns>
        public static async Task<string> RutaSSRS(Modules tipoDocumento, bool documentoAlterno, DapperContext context)
        {
            // Reads the module row from the cache by the enum's integer value. That row holds two
            // document ids, a default and an alternate, and documentoAlterno picks which one the
            // synchronous RutaSSRS overload turns into a report path.
            var Info = await Cache.Get<Merlin_Modulos>((int)tipoDocumento, context, false);
            string id;
            if (!documentoAlterno)
                id = Info.StrDocumentoPorDefecto;
            else
                id = Info.StrDocumentoAlterno;
            // The string overload returns null when Merlin_RutasActivas has no row for the chosen
            // id, so callers get null rather than an exception in that case.
            return RutaSSRS(id, context);
        }

        /// <summary>
        /// obtiene la ruta absoluta de un elemento dado su id 
        /// </summary>
        /// <param name="Id"></param>
        /// <returns>String con la ruta</returns>
        public static async Task<string> Ruta(string Id, DapperContext context)
        {
            string RelativePath = string.Empty;
            string ReturnPath = string.Empty;
            // Reads the relative StrRutaActiva stored for the id; FirstOrDefaultAsync gives null
            // when no row matches.
            RelativePath = await context.Files.Select<Merlin_RutasActivas>("StrRutaActiva").Where(Id, "IntIdArchivo").FirstOrDefaultAsync<string>();
            // Joins the relative path to the company parameter SSRS_LocalReportsPath, and
            // GetFullPath resolves "." and ".." segments. For example, a base of C:\Reps and
            // ".\Ventas\a.rdl" give C:\Reps\Ventas\a.rdl. If no row was found, RelativePath is
            // null and Path.Combine throws ArgumentNullException.
            ReturnPath = Path.GetFullPath(Path.Combine((string)ParametrosEmpresa.ParametroEmpresa("SSRS_LocalReportsPath"), RelativePath));
            return ReturnPath;
        }

        /// <summary>
        /// Obtiene la info de archivo de un archivo por ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static async Task<InfoArchivo> GetInfoArchivoAsync(string id, DapperContext context)
        {
            // The context from context.Files is disposed by the using block when the method
            // returns.
            using (var dpCx = context.Files)
            {
                try
                {
                    // Joins each file to its versions and keeps only the row whose IntIdVersion
                    // equals the file's IntIdVersionActiva. The result therefore carries the
                    // active content in Base64File and the physical file name as StrNombreFisico,
                    // which RutaEnDisco uses to build disk paths.
                    string cmd = @"SELECT A.IntIdArchivo, A.StrNombre, A.StrRuta, V.Base64File, A.Crypted, A.StrDescripcion, V.StrNombre as StrNombreFisico " +
                                    "   FROM Merlin_Archivos AS A " +
                                    "   INNER JOIN Merlin_Versiones AS V " +
                                    "   ON A.IntIdArchivo = V.IntIdArchivo" +
                                    " WHERE(A.IntIdArchivo = @IntIdArchivo  and A.IntIdVersionActiva = V.IntIdVersion) ";
                    // The id is trimmed before it is bound. A file with no matching active version
                    // gives null from FirstOrDefault.
                    var archivo = (await dpCx.QueryAsync<InfoArchivo>(cmd, new { IntIdArchivo = id.Trim() })).FirstOrDefault();
                    return archivo;
                }
                catch (Exception) { }
                // Reached only when the query throws. The exception is discarded and the caller
                // sees null, the same result as a missing file.
                return null;
            }
        }

        /// <summary>
        /// Obtiene la ruta del documento SSRS a partir de un ID
        /// </summary>
        /// <param name="Id">identificador del archivo</param>
        /// <returns></returns>
        public static string RutaSSRS(string Id, DapperContext context)
        {
            // Works on the context returned by Cx.CloneOrDefault, which the using block disposes
            // at the end.
            using (var _context = Cx.CloneOrDefault(context))
            {
                string RutaCompleta = string.Empty;
                string Ruta = string.Empty;
                // Casts the files connection to SqlConnection and queries it directly with
                // Dapper's synchronous Query.
                var Cnn = (SqlConnection)_context.FilesCx();
                RutaCompleta = Cnn.Query<string>("select StrRutaActiva from Merlin_RutasActivas where IntIdArchivo = @IntIdArchivo ", new { IntIdArchivo = Id }).FirstOrDefault();
                if (RutaCompleta == null)
                    return null;
                // Strips the extension and rebuilds the path with a backslash. For example,
                // ".\Reportes\Factura.rdl" gives directory ".\Reportes" and name "Factura", so
                // Ruta becomes ".\Reportes\Factura".
                Ruta = $"{Path.GetDirectoryName(RutaCompleta)}\\{Path.GetFileNameWithoutExtension(RutaCompleta)}";
                // A leading dot is removed, so ".\Reportes\Factura" becomes "\Reportes\Factura".
                // Ruta always holds at least the inserted backslash, so Substring(0, 1) has a
                // character to read.
                if (Ruta.Substring(0, 1) == ".")
                    Ruta = Ruta.Substring(1, Ruta.Length - 1);
                // Backslashes become forward slashes, so the example returns "/Reportes/Factura",
                // the report path form handed back to callers.
                Ruta = Ruta.Replace('\\', '/');
                return Ruta;
            }
        }

        /// <summary>
        /// Retorna la ruta activa del archivo en disco
        /// </summary>
        /// <param name="IdArchivo"></param>
        /// <param name="autoupdate"></param>
        /// <returns></returns>
        public static async Task<string> RutaActivaAsync(string IdArchivo, bool autoupdate = true)
        {
            string StrRuta = string.Empty;
            // Reads through the Entity Framework context from Credentials.DbArchivos rather than
            // the Dapper context used elsewhere in the class.
            EvvaRexArchivosEntities db = Credentials.DbArchivos;
            try
            {
                // The LINQ query runs synchronously even inside this async method. When no row
                // exists, StrRuta ends up null.
                Merlin_RutasActivas Ruta = db.Merlin_RutasActivas.Where(x => x.IntIdArchivo == IdArchivo).FirstOrDefault();
                if (Ruta != null)
                    StrRuta = Ruta.StrRutaActiva;
                else
                    StrRuta = null;
                // The refresh runs only when a path was found, autoupdate is true and nothing
                // exists at that path on disk. The method still returns the database path whether
                // or not the file exists afterwards.
                if (StrRuta != null && autoupdate)
                {
                    if (!File.Exists(StrRuta))
                    {
                        XmlDocument doc = await ObtenerArchivoHistoriaAsync(IdArchivo, HistoriaXmlType.Prog, true);
                    }
                }
            }
            catch (Exception x)
            {
                // Any exception is caught and StrRuta is returned as it stood at that point. If
                // the query itself failed, that is string.Empty, its starting value.
                var y = x;
            }
            return StrRuta;
        }

        /// <summary>
        /// Guarda un esquema de historia clinica EvvaRex
        /// </summary>
        /// <param name="schema">esquema a guardar</param>
        /// <param name="context"></param>
        /// <param name="archName"></param>
        /// <param name="archDescription"></param>
        /// <returns>Si se guarda exitosamente retorna el id del archivo</returns>
        public static async Task<string> SaveSchema(EvvaRexSchema schema, DapperContext context, string archName = null, string archDescription = null)
        {
            // Every schema file is recorded with this relative folder in StrRuta.
            string defaultPath = ".\\historial\\";
            // A name and description are generated only when a patient is attached and no name was
            // passed; in that case a caller-supplied description is replaced. The name is the
            // trimmed patient NIT, "_", and the current ANSI date whose ':', ' ' and '.' are all
            // turned into '_'.
            if (schema.TerceroAtendido != null && archName == null)
            {
                archName = schema.TerceroAtendido.StrNitUsuario.Trim() + "_" + FechasHelper.ToANSI(DateTime.Now, false, "").Replace(":", "_").Replace(" ", "_").Replace(".", "_");

                archDescription = Labels.CITAS_PrefijoDescripcionArchivo + " " + schema.TerceroAtendido.StrNombreUsuario.Trim() + " (" + archName + ")";
            }

            // A schema that already has an id keeps it. A null id makes the private
            // UpdateFileAsync allocate a new one.
            string idArchivo = schema.IdArchivo;
            // IntIdVersionActiva 0 is only a starting value; SaveFileFromString works out the real
            // active version.
            var info = new Merlin_Archivos
            {
                IntIdArchivo = idArchivo,
                IntIdVersionActiva = 0,
                StrNombre = archName,
                StrRuta = defaultPath,
                StrDescripcion = archDescription,
                AlmacenadoDotNet = true
            };
            // The record is inserted or updated before serialising. This lets a new schema carry
            // its final IdArchivo inside the stored JSON instead of null.
            var archivo = await UpdateFileAsync(info, context);
            schema.IdArchivo = archivo.IntIdArchivo.Trim();
            // Reference loops are ignored, and IgnoreNavPropertiesJSonContract skips the listed
            // navigation, action and Context members, so only plain form data is stored. GetSchema
            // re-attaches Context after reading.
            string schemaS = JsonConvert.SerializeObject(schema, new JsonSerializerSettings
            {
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                ContractResolver = new IgnoreNavPropertiesJSonContract<Merlin_Contratos>(new List<string>() { "TerceroAtendido", "TerceroAtiende", "PacienteVeterinario", "Cita", "FirmarAction", "CancelarFirmarAction", "AgregarFirmaAction", "SignatureMode", "Context" })
            });
            // The JSON is written to a temporary .hist file because the save path reads from disk.
            // The Guid in the name keeps two saves with the same name from colliding.
            string path = FileHelper.TemporalFile(info.StrNombre + "_" + Guid.NewGuid().ToString(), ".hist").AbsolutePath;
            File.WriteAllText(path, schemaS);
            // Zips the temporary file and stores it as a version. The record already exists at
            // this point, so the same id comes back.
            idArchivo = await SaveFileFromPath(info, path, context);
            return idArchivo.Trim();
        }

        /// <summary>
        /// Obtiene un esquema de historia clinica EvvaRex
        /// </summary>
        /// <param name="idArchivo">esquema a guardar</param>
        /// <param name="dapperContext">Contexto de Dapper</param>
        /// <returns>Si se guarda exitosamente retorna el id del archivo</returns>
        public static async Task<EvvaRexSchema> GetSchema(string idArchivo, DapperContext dapperContext)
        {
            EvvaRexSchema schema = null;
            // With incluirVersionActiva true, the record comes back with a one-item version list
            // holding the active version.
            var arch = await GetArchivoAsync(idArchivo, dapperContext, true);
            if (arch != null)
            {
                // Takes the version with the highest IntIdVersion from the loaded list, which here
                // is the active version.
                var ver = arch.Merlin_Versiones.OrderBy(o => o.IntIdVersion).LastOrDefault();
                if (arch.AlmacenadoDotNet && ver != null)
                {
                    // Stored content is base64 of zipped data. Zipper.Unzip yields a string that
                    // is itself base64, so it is decoded once more and read as UTF-8 to get the
                    // JSON text.
                    string unzipedSchema = Modelos.Shared.Zipper.Unzip(Convert.FromBase64String(ver.Base64File));
                    string schemaS = new string(Encoding.UTF8.GetChars(Convert.FromBase64String(unzipedSchema)));
                    schema = JsonConvert.DeserializeObject<EvvaRexSchema>(schemaS);
                    // Context is excluded when SaveSchema serialises, so it is set again here from
                    // the caller's context.
                    schema.Context = dapperContext;
                }
                else
                {
                    // Files not flagged AlmacenadoDotNet are treated as old VFP forms.
                    // ConvertVfpToSchema also saves them in the new format, and any conversion
                    // failure leaves schema null.
                    try
                    {
                        schema = await ConvertVfpToSchema(idArchivo, dapperContext);
                    }
                    catch (Exception) { }
                }
            }
            return schema;
        }

        /// <summary>
        /// Obtiene el esquema de la plantillaa a partit del id de la plantilla
        /// </summary>
        /// <param name="idPlantilla"></param>
        /// <param name="dapperContext"></param>
        /// <returns></returns>
        public static async Task<EvvaRexSchema> GetSchemaTemplate(int idPlantilla, DapperContext dapperContext)
        {
            EvvaRexSchema schema = null;
            // The template row's StrArchivo is the file id that holds the template content.
            var plantilla = await CitasCalendarioRepository.GetTemplateByIdAsync(idPlantilla);
            if (plantilla != null)
            {

                // This method reads with Entity Framework and eager-loads the versions through
                // Include.
                using (EvvaRexArchivosEntities context = Credentials.DbArchivos)
                {
                    var arch = await context.Merlin_Archivos.Include(i => i.Merlin_Versiones)
                        .Where(x => x.IntIdArchivo == plantilla.StrArchivo).FirstOrDefaultAsync();
                    if (arch != null)
                    {
                        // Picks the highest version number among all versions of the file, not
                        // necessarily the one IntIdVersionActiva points to.
                        var ver = arch.Merlin_Versiones.OrderBy(o => o.IntIdVersion).LastOrDefault();
                        if (arch.AlmacenadoDotNet)
                        {
                            // Unzips the base64 content to bytes and decodes them with
                            // Encoding.Default, the system ANSI code page on .NET Framework.
                            var schemaS = Encoding.Default.GetString(Zipper.UnzipFileToBytes(ver.Base64File));
                            // Content that begins with this exact XML declaration is converted as
                            // XML; anything else is deserialised as JSON. The comparison is
                            // literal, so the declaration's spacing and encoding text must match
                            // character for character.
                            if (!schemaS.StartsWith("<?xml version = \"1.0\" encoding=\"Windows-1252\" standalone=\"yes\"?>"))
                            {
                                schema = JsonConvert.DeserializeObject<EvvaRexSchema>(schemaS);

                            }
                            else
                                schema = EvvaRexSchemaConverter.XmlToSchema(schemaS, null,true, dapperContext);
                        }
                        else
                        {
                            //Reportes para VFP

                            string xmlSchema;
                            // VFP template XML is cached per template id in the static
                            // LoadedSchemas list, so later calls skip reading the binary. Entries
                            // are only ever added, so an edited template is picked up only by a
                            // new process.
                            if (LoadedSchemas.FirstOrDefault(x => x.IdPlantilla == idPlantilla) == null)
                            {
                                SqlBinaryHandler BinHandler = new SqlBinaryHandler();
                                xmlSchema = (await BinHandler.GetStringAsync(plantilla.StrArchivo, true)).XMLString;
                                LoadedSchemas.Add(new LoadedSchema { IdPlantilla = idPlantilla, XmlSchema = xmlSchema });
                            }
                            else
                            {
                                xmlSchema = LoadedSchemas.FirstOrDefault(x => x.IdPlantilla == idPlantilla).XmlSchema;
                            }

                            // Converts the XML with no data (null), which gives an empty form. The
                            // next lines reset it to an unsigned first folio with no file id, so
                            // saving it creates a new file.
                            schema = EvvaRexSchemaConverter.XmlToSchema(xmlSchema, null, true, dapperContext);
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

        /// <summary>
        ///  convierte un forma VFP a un esquema EvvaRex y lo almacena, este metodo es de migración no esta completamente resuelto.
        /// </summary>
        /// <param name="idArchivo">esquema a guardar</param>
        /// <param name="context"></param>
        /// <returns>Si se guarda exitosamente retorna el id del archivo</returns>
        public static async Task<EvvaRexSchema> ConvertVfpToSchema(string idArchivo, DapperContext context)
        {
            SqlBinaryHandler binaryHandler = new SqlBinaryHandler();
            // Reads the container XML and the data XML of the old form. A null result means the
            // file holds no such parts.
            VfpSchemaParts parts = await binaryHandler.GetVFPSchemaParts(idArchivo, context);
            if (parts != null)
            {
                // The container's strestruct element names the file id that holds the form
                // structure.
                string structFileId = parts.Container.GetElementsByTagName("strestruct").Item(0).InnerText.Trim();
                string xmlSchema = (await binaryHandler.GetSchemaStringAsync(structFileId, context)).XMLString;
                // Combines the structure XML and the data XML into a filled schema.
                EvvaRexSchema schema = EvvaRexSchemaConverter.XmlToSchema(xmlSchema, parts.Data, true, context);
                // bitrequierefirma is the only optional tag; when it is absent, RequiereFirma
                // defaults to false.
                schema.RequiereFirma = parts.Container.GetElementsByTagName("bitrequierefirma").Item(0)?.InnerText.GetBoolFromString() ?? false;
                schema.ModoEncriptar = parts.Container.GetElementsByTagName("intmodoencriptar").Item(0).InnerText.GetIntFromString();
                schema.Folio = parts.Container.GetElementsByTagName("numfolio").Item(0).InnerText.GetIntFromString();
                schema.Firmado = parts.Container.GetElementsByTagName("bitfirmado").Item(0).InnerText.GetBoolFromString();
                // Keeps the original id, so SaveSchema overwrites the same file record in the JSON
                // format. Later GetSchema calls then take the AlmacenadoDotNet branch.
                schema.IdArchivo = idArchivo;
                await SaveSchema(schema, context, null, null);
                return schema;
            }
            else
            {
                // When no VFP parts exist, the record is only flagged AlmacenadoDotNet so later
                // reads stop trying conversion, and the method returns null.
                var archivo = await GetArchivoAsync(idArchivo, context);
                archivo.AlmacenadoDotNet = true;
                // GetMemberNames over the anonymous projection limits the update to the
                // AlmacenadoDotNet column.
                await context.Files.UpdateAsync(archivo, archivo.GetMemberNames(x=> new 
                {
                    x.AlmacenadoDotNet,
                }));
            }
            return null;
        }


        /// <summary>
        /// Guarda la imagen de la galeria de gramas 
        /// </summary>
        /// <param name="ListaGramas"></param>        
        /// <returns></returns>
        public static async Task<GuardarGramasInfo> GuardarGaleriaGramas(string[] ListaGramas, string IdArchivo)
        {
            GuardarGramasInfo InfoGuardar = new GuardarGramasInfo();
            System.Text.UnicodeEncoding Unicode = new System.Text.UnicodeEncoding();
            // Two company parameters: the id of the gallery container file, and the name of the
            // XML element that holds the image.
            string IdContenedorGaleria = (string)ParametrosEmpresa.ParametroEmpresa("StrIdArchivoGaleriaGramas");
            string IdContenedorGaleriaCampo = (string)ParametrosEmpresa.ParametroEmpresa("StrIdArchivoGaleriaGramasCampo");
            SqlBinaryHandler Bh = new SqlBinaryHandler();
            // The same container is read twice: Prog gives the envelope XML and History gives the
            // data XML that the envelope embeds.
            XmlDocument Envoltorio = await ObtenerArchivoHistoriaAsync(IdContenedorGaleria, HistoriaXmlType.Prog, false);
            XmlDocument Datos = await ObtenerArchivoHistoriaAsync(IdContenedorGaleria, HistoriaXmlType.History, false);
            // The element's content is replaced by a CDATA section holding the first image as
            // text. Only ListaGramas[0] is used, and an empty array throws
            // IndexOutOfRangeException.
            XmlNode Node = Datos.GetElementsByTagName(IdContenedorGaleriaCampo).Item(0);
            Node.InnerXml = string.Empty;
            Node.AppendChild(Datos.CreateCDataSection(await Bh.ImageToStrAsync(ListaGramas[0])));
            XmlNode NodeEnvoltorio = Envoltorio.GetElementsByTagName("txtdatos").Item(0);
            NodeEnvoltorio.InnerXml = string.Empty;
            // The updated data XML is encoded as UTF-16, converted to base64 and placed in the
            // envelope's txtdatos element as CDATA.
            NodeEnvoltorio.AppendChild(Envoltorio.CreateCDataSection(Convert.ToBase64String(Encoding.Unicode.GetBytes(Datos.OuterXml))));
            // For example, "C:\g\pie.png" gives StrNombre "Historial_pie.HIST".
            Merlin_Archivos info = new Merlin_Archivos()
            {
                IntIdArchivo = IdArchivo,
                StrRuta = ".\\Historial\\",
                StrNombre = string.Format("{0}_{1}.HIST", "Historial", Path.GetFileNameWithoutExtension(ListaGramas[0])),
                StrDescripcion = "Gramas"
            };
            // The whole envelope is saved as UTF-16 bytes through SqlBinaryHandler.SaveFile, not
            // through the zip-and-version path of SaveFileFromString.
            byte[] UnicodeByte = Unicode.GetBytes(Envoltorio.OuterXml);
            var idArchivo = await Bh.SaveFile(info, UnicodeByte);
            InfoGuardar.IdArchivo = idArchivo;
            // A culture whose decimal separator is '.' is passed to Convert.ToInt32 when reading
            // numidplantilla from the data XML; the result is the gallery's template id.
            System.Globalization.CultureInfo cultura = new System.Globalization.CultureInfo("es-CO");
            cultura.NumberFormat.CurrencyDecimalSeparator = ".";
            cultura.NumberFormat.NumberDecimalSeparator = ".";
            InfoGuardar.IdPlantillaGaleria = Convert.ToInt32(Datos.GetElementsByTagName("numidplantilla").Item(0).InnerText, cultura);
            return InfoGuardar;
        }

        /// <summary>
        /// Convierte un XmlDocument a un string
        /// </summary>
        /// <param name="Xmldoc"></param>
        /// <returns></returns>
        public static string XmlDocumentToString(XmlDocument Xmldoc)
        {
            // XmlTextWriter defaults to no indentation, so the string holds the document's nodes
            // without added formatting.
            System.IO.StringWriter sw = new StringWriter();
            XmlTextWriter tx = new XmlTextWriter(sw);
            Xmldoc.WriteTo(tx);
            return sw.ToString();
        }

        /// <summary>
        /// Método para obtener el XML (entorno o "porcion de datos") de un historial en particular
        /// </summary>
        /// <param name="IdArchivo">id del archivo a buscar en la base de datos</param>
        /// <param name="tipo">XML de entorno o datos</param>
        /// <param name="GuardarEnDisco">guardar en disco el archivo y llevar la ruta a la base de datos o no</param>
        /// <returns>Un XmlDocument</returns>
        public static XmlDocument ObtenerArchivoHistoria(string IdArchivo, HistoriaXmlType tipo, bool GuardarEnDisco)
        {
            // RutaActiva is called with autoupdate false, so it only reads the database. Otherwise
            // RutaActiva could call this method again for a missing file and loop.
            string StrRuta = RutaActiva(IdArchivo, false);
            SqlBinaryHandler BinHandler = new SqlBinaryHandler();
            XmlDocument Doc;
            // SqlBinaryHandler reads the envelope or the data XML from the database, depending on
            // tipo.
            Doc = BinHandler.GetXmlDocument(IdArchivo, tipo);
            return Doc;
        }

        /// <summary>
        /// Método para obtener el XML (entorno o "porcion de datos") de un historial en particular
        /// </summary>
        /// <param name="IdArchivo">id del archivo a buscar en la base de datos</param>
        /// <param name="tipo">XML de entorno o datos</param>
        /// <param name="GuardarEnDisco">guardar en disco el archivo y llevar la ruta a la base de datos o no</param>
        /// <returns>Un XmlDocument</returns>
        public static async Task<XmlDocument> ObtenerArchivoHistoriaAsync(string IdArchivo, HistoriaXmlType tipo, bool GuardarEnDisco, bool utf7 = false)
        {
            // autoupdate false keeps RutaActivaAsync from calling back into this method, the same
            // guard as the synchronous version.
            string StrRuta = await RutaActivaAsync(IdArchivo, false);
            SqlBinaryHandler BinHandler = new SqlBinaryHandler();
            XmlDocument Doc = await BinHandler.GetXmlDocumentAsync(IdArchivo, tipo, utf7);
            return Doc;
        }

        /// <summary>
        /// Convierte una imagen al formato del Merlin, recomprime y guarda la recomprension de la imagen
        /// </summary>
        /// <param name="image"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task ConvertImageTo2020Format(ImageInfo image, DapperContext context)
        {
            var fileInfo = await GetArchivoAsync(image.FileId, context);
            // Images already marked Normalizado are skipped. SaveFileFromString sets that flag
            // whenever it stores a version, so each image is converted at most once.
            if (!fileInfo.Normalizado)
            {
                var bHdlr = new SqlBinaryHandler();
                // Fetches the current content through SqlBinaryHandler as base64.
                image.Base64Img = (await bHdlr.GetFileAsync(image.FileId)).GetBase64Async();

                // The temporary file is named after the file id; a null id falls back to an empty
                // name.
                var path = FileHelper.TemporalFile(image.FileId ?? "", "jpg").LocalPath;
                using (var myStream = new MemoryStream(Convert.FromBase64String(image.Base64Img)))
                {
                    using (FileStream fileStream = File.Create(path))
                    {
                        // Rewinds the stream so CopyTo starts at the first byte.
                        myStream.Seek(0, SeekOrigin.Begin);
                        myStream.CopyTo(fileStream);
                    }
                }
                // Saving again from disk stores the bytes zipped as a version of the same record
                // and marks it Normalizado.
                await SaveFileFromPath(fileInfo, path, context);
            }
        }

        #endregion Constructors

        #region Others funcs

        /// <summary>
        /// Retorna un merlin_archivos a partir de un id
        /// </summary>
        /// <param name="id">id del archivo</param>
        /// <returns></returns>
        public static async Task<Merlin_Archivos> GetArchivoAsync(string id, DapperContext context, bool incluirVersionActiva = false)
        {
            // Cx.Clone gives the query its own context, which the using block disposes.
            using (var dpCx = Cx.Clone(context))
            {
                if (incluirVersionActiva)
                {
                    // The left outer join keeps files with no active version. The _SplitPoint_
                    // alias repeats IntIdArchivo and marks, through splitOn, where the
                    // Merlin_Archivos columns end and the Merlin_Versiones columns begin.
                    string cmd = @"select Merlin_Archivos.*, 
                              Merlin_Archivos.IntIdArchivo as _SplitPoint_,  
                              Merlin_Versiones.* 
                         from Merlin_Archivos left outer join Merlin_Versiones  
                              on Merlin_Archivos.IntIdVersionActiva = Merlin_Versiones.IntIdVersion 
                         where Merlin_Archivos.IntIdArchivo = @IntIdArchivo ";
                    var arch = (await dpCx.Files.QueryAsync<Merlin_Archivos>(cmd, new Type[] { typeof(Merlin_Archivos), typeof(Merlin_Versiones) },
                        objects =>
                        {
                            // The map callback receives the objects in the order of the type
                            // array. Wrapping the version in a new list means Merlin_Versiones
                            // holds only the active version.
                            var archivo = (Merlin_Archivos)objects[0];
                            archivo.Merlin_Versiones = new List<Merlin_Versiones>() { (Merlin_Versiones)objects[1] };
                            return archivo;
                        },
                        new { IntIdArchivo = id }, null, true, "_SplitPoint_")).FirstOrDefault();
                    return arch;
                }

                // Without versions this is a plain select by IntIdArchivo, giving null when the id
                // does not exist.
                return await dpCx.Files.Select<Merlin_Archivos>().Where(id, "IntIdArchivo").FirstOrDefaultAsync<Merlin_Archivos>();
            }


        }
        /// <summary>
        /// Retorna la ruta Activa del archivo en disco
        /// </summary>
        /// <param name="IdArchivo"></param>
        /// <param name="autoupdate"></param>
        /// <returns></returns>
        public static string RutaActiva(string IdArchivo, bool autoupdate = true)
        {
            string StrRuta = string.Empty;
            EvvaRexArchivosEntities db = Credentials.DbArchivos;
            try
            {
                // Reads the active path row synchronously; no row leaves StrRuta null.
                Merlin_RutasActivas Ruta = db.Merlin_RutasActivas.Where(x => x.IntIdArchivo == IdArchivo).FirstOrDefault();
                if (Ruta != null)
                    StrRuta = Ruta.StrRutaActiva;
                else
                    StrRuta = null;
                // Refreshes only when a path is known, autoupdate is true and nothing exists there
                // on disk. The database path is returned either way.
                if (StrRuta != null && autoupdate)
                {
                    if (!File.Exists(StrRuta))
                    {
                        // ObtenerArchivoHistoria calls this method with autoupdate false, which
                        // stops the two methods from calling each other endlessly.
                        var doc = ObtenerArchivoHistoria(IdArchivo, HistoriaXmlType.Prog, true);
                    }
                }
            }
            catch (Exception x)
            {
                // Any exception is caught; StrRuta keeps whatever it held at that point,
                // string.Empty if the query failed.
                var y = x;
            }
            return StrRuta;
        }

        /// <summary>
        /// Eliminar un archivo de la base de datos
        /// </summary>
        /// <param name="idArchivo"></param>
        /// <returns></returns>
        public static async Task<EstadoProceso> DeleteFile(string idArchivo)
        {
            bool canDelete = true;
            // estado starts in the valid state; canDelete separately tracks whether deletion may
            // go ahead.
            var estado = new EstadoProceso(canDelete);
            // The part before the first hyphen is compared case-insensitively; for example,
            // "Mer-12" gives "mer". Such files may be deleted only when BitBdArchivosMerlin is
            // true. Otherwise an inconsistency is recorded and nothing is deleted.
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
                        // One batch with the single @IdArchivo parameter removes client links,
                        // active-path rows matching either column, and versions, and deletes the
                        // Merlin_Archivos row last.
                        var commando = @"delete from Merlin_ArchivoxCliente where ArchivoIntIdArchivo = @IdArchivo " +
                                       @"delete from Merlin_RutasActivas where IntIdArchivo = @IdArchivo " +
                                       @"delete from Merlin_RutasActivas where IntIdArchivoActivo = @IdArchivo " +
                                       @"delete from Merlin_Versiones where IntIdArchivo = @IdArchivo " +
                                       @"delete from Merlin_Archivos where IntIdArchivo = @IdArchivo ";
                        await context.Database.ExecuteSqlCommandAsync(commando, new SqlParameter("@IdArchivo", idArchivo));
                    }
                    catch (Exception ex)
                    {
                        // A failure is recorded on estado instead of propagating, so callers must
                        // check the returned state to learn whether the delete failed.
                        estado.AddInconsistencia(Labels.GENERAL_VerificarArchivo, $"{idArchivo}", ex);
                    }
                }
            }
            return estado;
        }

        /// <summary>
        /// Obtiene el tipo de archivo a partir de un id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static FileType GetFileTypeFromId(string id)
        {
            // For example, "Cloud(Report)-15" splits into "Cloud(Report)" and "15". Stripping
            // "Cloud(" and ")" leaves "Report", which is parsed case-insensitively into
            // FileType.Report. Any other prefix, or a name no FileType matches, falls back to
            // FileType.Merlin. An empty id produces no parts, and fileIds[0] throws
            // IndexOutOfRangeException.
            var fileIds = id.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
            if (fileIds[0].StartsWith("Cloud("))
            {
                string clType = fileIds[0].Replace("Cloud(", "").Replace(")", "");
                if (Enum.TryParse(clType, true, out FileType typeFound))
                    return typeFound;
            }
            return FileType.Merlin;
        }
        #endregion

        #region Main functions
        /// <summary>
        /// Crea un archivo en la base de datos y retorna el id del archivo si se guarda correctamente
        /// </summary>
        /// <param name="context"></param>
        /// <param name="type"></param>
        /// <param name="path"></param>
        /// <param name="defaultPath"></param>
        /// <param name="archDescription"></param>
        /// <param name="crypt"></param>
        /// <param name="fileId"></param>
        /// <param name="propagar"></param>
        /// <returns></returns>
        public static async Task<string> CreateFileAsync(DapperContext context, FileType type, string path, string defaultPath, string archDescription, bool crypt = false, string fileId = null, bool propagar = false)
        {
            // StrNombre is the file name taken from path; for example, "C:\x\logo.png" gives
            // "logo.png". A null fileId makes the private UpdateFileAsync allocate a new id whose
            // prefix depends on type.
            var info = new Merlin_Archivos
            {
                IntIdArchivo = fileId,
                IntIdVersionActiva = 0,
                StrNombre = Path.GetFileName(path),
                StrRuta = defaultPath,
                StrDescripcion = archDescription,
                AlmacenadoDotNet = true,
                Crypted = crypt
            };
            // type matters only when a new id is allocated. propagar runs the propagation script
            // after the version is stored.
            var idArchivo = await SaveFileFromPath(info, path, context, propagar, type);
            return idArchivo.Trim();
        }

        /// <summary>
        /// Actualiza un archivo en disco con base a los datos almacenados en la base de datos.
        /// </summary>
        /// <param name="context">Contexto</param>
        /// <param name="archivoId">Id del archivo a actualizar en disco.</param>
        /// <returns></returns>
        public static async Task UpdateFileAsync(DapperContext context, string archivoId)
        {
            //Se Actualiza el Archivo si ya existe en la base de datos y en disco.
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                // Reads the active version's info; RutaEnDisco builds its disk path from StrRuta
                // and StrNombreFisico.
                var arch = await GetInfoArchivoAsync(archivoId, dpCx);
                if (arch != null)
                {
                    string ruta = RutaEnDisco(arch);
                    // Only files that exist both in the database and on disk are uploaded again;
                    // otherwise the method does nothing.
                    if (ruta != null && File.Exists(ruta))
                    {
                        // Calls the InfoArchivo overload, which copies the stored fields and saves
                        // the disk file as the new content.
                        await UpdateFileAsync(dpCx, arch, ruta);
                    }
                }
            }
        }

        /// <summary>
        /// Crea un archivo en la base de datos y retorna el id del archivo si se guarda correctamente
        /// </summary>
        /// <param name="path">path in disk</param>
        /// <param name="defaultPath">path de la base de datos</param>
        /// <param name="archDescription"></param>
        /// <returns>Id (Primary Key) of the inserted file in database</returns>
        public static async Task<string> UpdateFileAsync(DapperContext context, string fileId, string path, string defaultPath, string archDescription, bool crypt = false)
        {
            // Same record shape as CreateFileAsync, but saved with the default FileType.Merlin and
            // no propagation. A known fileId updates that record, and a null one creates a new
            // record.
            var info = new Merlin_Archivos
            {
                IntIdArchivo = fileId,
                IntIdVersionActiva = 0,
                StrNombre = Path.GetFileName(path),
                StrRuta = defaultPath,
                StrDescripcion = archDescription,
                AlmacenadoDotNet = true,
                Crypted = crypt
            };
            var idArchivo = await SaveFileFromPath(info, path, context);
            return idArchivo.Trim();
        }

        /// <summary>
        /// Actualiza un archivo en la base de datos y retorna el id del archivo si se guarda correctamente
        /// </summary>
        /// <param name="path">path in disk</param>
        /// <returns>Id (Primary Key) of the inserted file in database</returns>
        public static async Task<string> UpdateFileAsync(DapperContext context, InfoArchivo info, string path)
        {
            // Copies name, path, description and encryption flag from the stored info. For an
            // existing id the private UpdateFileAsync returns the stored row, so the stored
            // IntIdVersionActiva drives the version numbering.
            var arch = new Merlin_Archivos
            {
                IntIdArchivo = info.IntIdArchivo,
                StrNombre = info.StrNombre,
                StrRuta = info.StrRuta,
                StrDescripcion = info.StrDescripcion,
                AlmacenadoDotNet = true,
                Crypted = info.Crypted
            };
            var idArchivo = await SaveFileFromPath(arch, path, context);
            return idArchivo.Trim();
        }

        /// <summary>
        /// Guarda un archivo en la base de datos a partir de una ruta en disco puede ser absoluta o relativa a la carpeta del programa.
        /// </summary>
        /// <param name="path">ruta en disco</param>
        /// <param name="defaultPath">ruta por defecto del archivo en la base de datos, puede ser redundante o no</param>
        /// <param name="archDescription">descripcion del archivo en disco </param>
        /// <returns></returns>
        public static async Task<string> SaveFileFromPath(Merlin_Archivos info, string path, DapperContext context, bool propagar = false, FileType fileType = FileType.Merlin)
        {
            // ZipFileFromPath gives null when the file is missing (or, for VFP formats, its
            // companion file). SaveFileFromString then writes nothing and just returns the trimmed
            // id.
            string fileStr = ZipFileFromPath(path);
            return await SaveFileFromString(context, info, fileStr, propagar, fileType);
        }

        /// <summary>
        /// Convierte un archivo del disco en un cadena base64 y la retorna 
        /// </summary>
        /// <param name="path">ruta del archivo</param>
        /// <returns></returns>
        public static string ZipFileFromPath(string path)
        {
            if (ExisteArchivoEnRuta(path))
            {
                // VFP report formats are stored as two zipped base64 parts joined with '~'. The
                // companion file takes the extension with 'x' replaced by 't', so "rep.frx" pairs
                // with "rep.frt" and "lab.lbx" with "lab.lbt". Base64 never contains '~', so
                // splitting on read is unambiguous.
                if (VfpFormats.Contains(Path.GetExtension(path.ToLower())))
                {
                    var frx= Zipper.ZipFileToBase64(File.ReadAllBytes(path)) ;
                    // The path is lowercased only to read the extension, so ".FRX" also matches.
                    // ChangeExtension is applied to the original path.
                    var frt= Zipper.ZipFileToBase64(File.ReadAllBytes(Path.ChangeExtension(path, Path.GetExtension(path.ToLower()).Replace("x", "t")))) ;
                    return frx + "~" + frt;
                }
                else
                {
                    // Any other file becomes a single zipped base64 string.
                    return Zipper.ZipFileToBase64(File.ReadAllBytes(path));
                }
            }
            else
                return null;
        }

        /// <summary>
        /// Descomprime un archivo en disco de la información de la base de datos y retorna la ruta en disco
        /// </summary>        
        /// <param name="info">información del archivo en la base de datos</param>
        /// <returns></returns>
        public static string UnZipFileToPath(InfoArchivo info)
        {
            // A null path from RutaEnDisco makes the overload below skip writing.
            string path = RutaEnDisco(info);
            UnZipFileToPath(info, path);
            return null;
        }

        /// <summary>
        /// Descomprime un archivo en disco del id de la base de datos y retorna la ruta en disco
        /// </summary>
        /// <param name="id">id del archivo en la base de datos</param>
        /// <returns></returns>
        public static async Task<string> UnZipFileToPath(string id, string path, DapperContext context)
        {
            // Loads the active version info for the id and writes it to the given path.
            UnZipFileToPath(await GetInfoArchivoAsync(id, context), path);
            return null;
        }

        /// <summary>
        /// Descomprime un archivo a una ruta en disco de la información de la base de datos y retorna la ruta en disco
        /// </summary>
        /// <param name="path"></param>
        /// <param name="info">información del archivo en la base de datos</param>
        /// <returns></returns>
        public static string UnZipFileToPath(InfoArchivo info, string path)
        {
            // Nothing is written when path is null.
            if (path!=null)
            {
                // The target path's extension decides the layout. VFP formats expect two
                // '~'-joined parts, written to the file and to its 't' companion; any other file
                // is unzipped whole. File.WriteAllBytes overwrites existing files, and it throws
                // when the folder does not exist; CreateDirs is not called here.
                if (VfpFormats.Contains(Path.GetExtension(path.ToLower())))
                {
                    //Guardamos el forma completo en el path indicado.  
                    File.WriteAllBytes(path, Zipper.UnzipFileToBytes(info.Base64File.Split('~')[0]));
                    //Guardamos las etiquetas.
                    File.WriteAllBytes(Path.ChangeExtension(path, Path.GetExtension(path.ToLower()).Replace("x", "t")), Zipper.UnzipFileToBytes(info.Base64File.Split('~')[1]));
                }
                else
                    File.WriteAllBytes(path, Zipper.UnzipFileToBytes(info.Base64File));
            }
            return null;
        }

        /// <summary>
        /// Guarda un archivo en la base de datos, puede ser nuevo o actualizado, puede cifrarse de acuerdo a la información del Merlin_Archivos.
        /// </summary>
        /// <param name="id">id de la base de datos</param>
        /// <param name="info">Información del archivo en la base de datos</param>
        /// <param name="data">información binaria del archivo</param>
        /// <param name="propagar"></param>
        /// <param name="FileType">Tipo de archivo</param>
        /// <returns>Id de merlin_archivos</returns>
        public static async Task<string> SaveFileFromString(DapperContext context, Merlin_Archivos info, string data, bool propagar = false, FileType fileType = FileType.Merlin)
        {
            // Empty or whitespace data writes nothing and only returns the trimmed id.
            if (data.IsNullOrEmptyOrWhiteSpace()) return info.IntIdArchivo.Trim();
            // Every '~'-separated part must be base64, which covers both single-part and two-part
            // VFP content. A bad part throws InvalidDataException before any database write.
            string[] fileParts = data.Split('~');
            foreach (string filePart in fileParts)
                if (!filePart.IsBase64())
                    throw new InvalidDataException($@"ArchivoFuncs.SaveFileFromString({data}), solo acepta cadenas en base 64");

            try
            {
                //Siempre se guarda como .Net
                info.AlmacenadoDotNet = true;
                // The creator and server date are set before the insert or update. The private
                // UpdateFileAsync stores them only when it inserts a new row; for an existing row
                // it updates just name, path, description and AlmacenadoDotNet.
                info.StrUsuarioCrea = Credentials.usuario;
                //Obtenemos la hora desde el servidor.
                info.DatFechaCrea = await FechasHelper.SrvDateAsync(context);
                //Actualiza la información del archivo en la base de datos.
                info = await UpdateFileAsync(info, context, fileType);
                // Encryption uses the cached AES keys and runs after base64 validation, so the
                // stored text is the encrypted form.
                if (info.Crypted)
                {
                    //Si el archivo esta encriptado entonces encriptar el archivo.
                    data = AesCryptHelper.Crypt(data, await Cache.Get<string>("AesPublicKey", context, false), await Cache.Get<string>("AesPrivateKey", context, false));
                }
                // The starting version number is the record's IntIdVersionActiva. A record just
                // created with a new id has it set to that id's number, for example 121.
                double versionActiva = (double)info.IntIdVersionActiva;
                Merlin_Versiones ver = null;
                // With VersionarArchivos false, the highest existing version is overwritten in the
                // else-branch below. A new version row, numbered versionActiva, is inserted only
                // when the file has none.
                if (!await Cache.GetParm<bool>("VersionarArchivos", context, false))
                {
                    var versiones = await context.Files.Select<Merlin_Versiones>().Where(info.IntIdArchivo, "IntIdArchivo").ToListAsync<Merlin_Versiones>();
                    ver = versiones.OrderBy(o => o.IntIdVersion).LastOrDefault();
                    if (ver != null)
                        versionActiva = ver.IntIdVersion;
                }
                else
                {
                    // With versioning on, ver stays null, so a new version is always inserted. It
                    // gets IntIdVersionActiva plus one when versions already exist, otherwise
                    // IntIdVersionActiva itself. For example, active 3 with versions present gives
                    // 4, and a first save of new file 121 gives version 121.
                    int contadorVersiones = await context.Files.SelectCount<Merlin_Versiones>().Where(info.IntIdArchivo, "IntIdArchivo").FirstOrDefaultAsync<int>();
                    if (contadorVersiones > 0)
                        versionActiva++;
                }
                if (ver == null)
                {
                    // The new version keeps an empty BinFisico; the content lives in Base64File.
                    ver = new Merlin_Versiones();
                    ver.IntIdArchivo = info.IntIdArchivo;
                    ver.IntIdVersion = versionActiva;
                    ver.BinFisico = new byte[0];
                    ver.Base64File = data;
                    ver.DatFecha = await FechasHelper.SrvDateAsync(context);
                    ver.StrNombre = info.StrNombre;
                    // The record is read again and its active version pointer and Normalizado flag
                    // are updated before the version row itself is inserted.
                    var archivo = await context.Files.Select<Merlin_Archivos>().Where(info.IntIdArchivo, "IntIdArchivo").FirstOrDefaultAsync<Merlin_Archivos>();
                    archivo.IntIdVersionActiva = (decimal)versionActiva;
                    archivo.Normalizado = true;
                    await context.Files.UpdateAsync(archivo, archivo.GetMemberNames(g => new
                    {
                        g.IntIdVersionActiva,
                        g.Normalizado
                    }));
                    await context.Files.InsertAsync(ver);
                }
                else
                {
                    // Overwrites the content and date of the latest version in place; its name and
                    // number stay as they were.
                    ver.BinFisico = new byte[0];
                    ver.Base64File = data;
                    ver.DatFecha = await FechasHelper.SrvDateAsync(context);
                    await context.Files.UpdateAsync(ver, ver.GetMemberNames(g => new
                    {
                        g.BinFisico,
                        g.Base64File,
                        g.DatFecha
                    }));
                    // A minimal record with only the key and the two fields to change.
                    // GetMemberNames gives UpdateAsync just those two columns.
                    Merlin_Archivos arch = new Merlin_Archivos
                    {
                        IntIdArchivo = info.IntIdArchivo.Trim(),
                        IntIdVersionActiva = Convert.ToDecimal(ver.IntIdVersion),
                        Normalizado = true
                    };
                    await context.Files.UpdateAsync(arch, arch.GetMemberNames(g => new
                    {
                        g.IntIdVersionActiva,
                        g.Normalizado
                    }));
                }
                // With propagar, runs the ARCHIVOS_PropagarArchivoUsuarios script formatted with
                // the trimmed id.
                if (propagar)
                {
                    string ScriptPropagar = string.Format(Scripts.ARCHIVOS_PropagarArchivoUsuarios, info.IntIdArchivo.Trim());
                    await context.Files.ExecuteAsync(ScriptPropagar);
                }
            }
            catch (Exception ex)
            {
                // Failures after validation are recorded on EstadoValidar of the current info
                // object, and the id is still returned. A returned id therefore does not show that
                // the content was stored.
                info.EstadoValidar.AddInconsistencia("", "", ex);
            }
            return info.IntIdArchivo.Trim();
        }

        /// <summary>
        /// Actualiza el registro del archivo a la base de datos
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        /// <param name="fileType"></param>
        /// <returns></returns>
        private static async Task<Merlin_Archivos> UpdateFileAsync(Merlin_Archivos info, DapperContext context, FileType fileType = FileType.Merlin)
        {
            try
            {
                using (var filesContext = context.Files)
                {
                    string fileId = info.IntIdArchivo;
                    // Looks for an existing record by id; a null id finds nothing.
                    var archivo = await filesContext.Files.Select<Merlin_Archivos>().Where(info.IntIdArchivo, "IntIdArchivo").FirstOrDefaultAsync<Merlin_Archivos>();
                    if (archivo == null)
                    {
                        // A new id is allocated unless the given id starts with "MER" (any case)
                        // or contains "Cloud("; such ids are inserted as given. For example,
                        // "Mer-77" is kept, while null or "abc" gets a new id. A non-null id
                        // shorter than three characters throws from Substring.
                        bool acceptActualId = false;
                        //Solo genera nuevos ids si el id es null o vacion o si envia un id de archivo en vez de una plantilla.    
                        if (info.IntIdArchivo != null)
                        {
                             if (info.IntIdArchivo.Substring(0, 3).ToUpper() == "MER" || info.IntIdArchivo.Contains("Cloud("))
                                acceptActualId = true;
                        }
                        if (!acceptActualId)
                        {
                            // Si la propiedad almacenar en disco==false entonces no almacenar en bd , usarlos siempre por defecto Cl- de archivo Cloud.
                            string TipoArchivo = await Cache.GetParm<bool>("BitBdArchivosMerlin", context, false) ? fileType == FileType.Merlin ? "Mer-" : $"Cloud({fileType})-" : "Cl-";
                            //Obtenemos el siguiente id del archivo.
                            decimal id = await filesContext.SelectMax<Merlin_Archivos>("IntIdArchivoNumero").FirstOrDefaultAsync<decimal>();
                            //Sumar una unidad
                            id++;
                            fileId = TipoArchivo.Trim() + id.ToString().Trim();
                            info.IntIdArchivoNumero = id;
                            // IntIdVersionActiva gets the same number, so SaveFileFromString
                            // numbers the first version of a new record with it.
                            info.IntIdVersionActiva = id;
                        }

                        info.IntIdArchivo = fileId;
                        info.StrUsuarioCrea = Credentials.usuario;
                        info.DatFechaCrea = await FechasHelper.SrvDateAsync(context);
                        //Insertamos el archivo en la base de datos.
                        await filesContext.InsertAsync(info);                        
                        return info;
                    }
                    else
                    {
                        // Name and description keep their stored values when the caller passes
                        // null. StrRuta and AlmacenadoDotNet are always overwritten, so a null
                        // StrRuta clears the stored path.
                        archivo.StrNombre = info.StrNombre ?? archivo.StrNombre;
                        archivo.StrRuta = info.StrRuta;
                        archivo.StrDescripcion = info.StrDescripcion ?? archivo.StrDescripcion;
                        archivo.AlmacenadoDotNet = info.AlmacenadoDotNet;
                        await filesContext.UpdateAsync(archivo, archivo.GetMemberNames(g => new { g.StrNombre, g.StrRuta, g.StrDescripcion, g.AlmacenadoDotNet }));
                        return archivo;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Obtiene el path de un archivo mediante explorador y lo guarda en el sistema de archivos
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static async Task<string> GetFileFromPathByType(FileType type, DapperContext context)
        {
            string idArchivo = null;
            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Filter = GetOpendialogFilter(type)
            };
            // ShowDialog returns a nullable bool; only an explicit true, the user confirming,
            // continues, and a cancel returns null.
            if (openFileDialog.ShowDialog() == true)
            {
                if (File.Exists(openFileDialog.FileName))
                {
                    // The description joins the file name without extension, the local current
                    // date-time and the user name. The stored folder comes from
                    // GetDefaultPathByFileType.
                    idArchivo = await CreateFileAsync(context, type, openFileDialog.FileName, GetDefaultPathByFileType(type, openFileDialog.FileName), $@"{Path.GetFileNameWithoutExtension(openFileDialog.FileName)}  {System.DateTime.Now} {Credentials.usuario}");
                }
            }
            return idArchivo;
        }

        /// <summary>
        /// Retorna el filtro de un opendialog dependiendo del tipo de archivo
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string GetOpendialogFilter(FileType type)
        {
            string filter;
            var allowedFiles = GetAllowedFilesByFileType(type);
            // Types without an extension list get the all-files filter.
            if (allowedFiles.Count == 0) return "Todos los archivos|*.*";
            filter = string.Empty;
            allowedFiles.ForEach(e =>
            {
                // The first extension opens the "type|" entry and later ones append ";*ext". For
                // example, Grama gives "Grama|*.png;*.bmp;*.jpg".
                filter += string.IsNullOrEmpty(filter) ? $"{type}|*{e.Trim()}" : ";*" + e.Trim();
            });
            return filter;
        }

        /// <summary>
        /// Retorna la ruta por defecto dependiendo del tipo de archivo
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string GetDefaultPathByFileType(FileType type, string filePath)
        {
            // Only Grama has its own folder; every other type is stored under ".\UserFiles",
            // without the trailing backslash the Grama folder has.
            switch (type)
            {
                case FileType.Grama:
                    return ".\\graphics\\";
            }
            return ".\\UserFiles";
        }

        /// <summary>
        /// Retorna las extensiones permitidas por tipo de archivo seleccionado.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static List<string> GetAllowedFilesByFileType(FileType type)
        {
            // Extensions include the leading dot, in the same form Path.GetExtension returns them.
            // Unknown types get an empty list.
            switch (type)
            {
                case FileType.Grama:
                    return new List<string> { ".png", ".bmp", ".jpg" };
                case FileType.Report:
                    return new List<string> { ".rdl", ".rdlc" };
                case FileType.VfpReport:
                    return new List<string> { ".frx", ".lbx" };
                default:
                    return new List<string>();
            }
        }

        /// <summary>
        /// Obtiene los bytes de un archivo en la base de datos.
        /// </summary>
        /// <param name="fileId"></param>
        /// <returns></returns>
        public static async Task<byte[]> GetBytesFromStoredFileByIdAsync(string fileId, DapperContext context)
        {
            // The active version's content is unzipped but not decrypted here.
            var infoArchivo = await GetInfoArchivoAsync(fileId, context);
            return Zipper.UnzipFileToBytes(infoArchivo.Base64File);
        }
        
        #endregion Main functions
        #region validations

        /// <summary>
        /// Valida ciertas reglas en el archivo
        /// </summary>
        /// <param name="archivo"></param>
        public static void ValidarArchivo(Merlin_Archivos archivo)
        {
            // All three rules are checked, so one call can record several errors on EstadoValidar,
            // one for each missing name, description or path.
            archivo.EstadoValidar.HandleError(archivo.StrNombre.IsNullOrEmptyOrWhiteSpace(), Modelos.Shared.Base.Errors.ARCHIVOS_NombreRequerido);
            archivo.EstadoValidar.HandleError(archivo.StrDescripcion.IsNullOrEmptyOrWhiteSpace(), Modelos.Shared.Base.Errors.ARCHIVOS_DescripcionRequerida);
            archivo.EstadoValidar.HandleError(archivo.StrRuta.IsNullOrEmptyOrWhiteSpace(), Modelos.Shared.Base.Errors.ARCHIVOS_RutaArchivoRequerida);
        }
        #endregion validations

        #region UnusedFuncs
        /// <summary>
        /// Obtiene un archivo de la base de datos a partir de un nombre y una ruta
        /// </summary>
        /// <param name="name"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public static async Task<InfoArchivo> GetFileInfoByNameAndPath(string name, string path, DapperContext context)
        {
            InfoArchivo archivo = new InfoArchivo();
            using (var dpCx = context.Files)
            {
                try
                {
                    // Matches on the exact StrNombre and StrRuta instead of the id, joined to the
                    // active version. UpdateIfNeeded uses it to tie local build files to stored
                    // records.
                    string cmd = @"SELECT A.IntIdArchivo, A.StrNombre, A.StrRuta, V.Base64File, A.Crypted, A.StrDescripcion, V.StrNombre as StrNombreFisico " +
                        "    FROM Merlin_Archivos AS A " +
                        "        INNER JOIN Merlin_Versiones AS V " +
                        "        ON A.IntIdArchivo = V.IntIdArchivo" +
                        "    WHERE(A.StrNombre = @Name and A.StrRuta = @Path and " +
                        "  a.IntIdVersionActiva = V.IntIdVersion) ";
                    // No match gives null, which replaces the initial empty object. On an
                    // exception the empty InfoArchivo is returned with the error recorded, so null
                    // means only "not found".
                    archivo = (await dpCx.QueryAsync<InfoArchivo>(cmd, new { Name = name, Path = path })).FirstOrDefault();
                    return archivo;
                }
                catch (Exception ex)
                {
                    archivo.EstadoValidar.AddInconsistencia("", "", ex);
                }

                return archivo;
            }
        }

        /// <summary>
        /// Importar actualizacion de archivos
        /// </summary>
        /// <param name="path"></param>
        public static Task ImportUpdate(string path, DapperContext context)
        {
            // The Task constructor returns a task that has not started. The import runs only after
            // the caller calls Start on it.
            return new Task(async () =>
            {
                // The file holds the zipped JSON list of InfoArchivo that
                // CrearPaqueteDeActualizacion produces with Zipper.ToZJson.
                var updateInfo = Zipper.FromZJson<List<InfoArchivo>>(File.ReadAllText(path));
                foreach (var info in updateInfo)
                {
                    // Each entry is saved with propagar true, so the propagation script runs once
                    // per file.
                    await SaveFileFromString(context, new Merlin_Archivos
                    {
                        IntIdArchivo = info.IntIdArchivo,
                        StrNombre = info.StrNombre,
                        StrDescripcion = info.StrDescripcion,
                        StrRuta = info.StrRuta
                    }, info.Base64File, true);
                }
            });
        }

        /// <summary>
        /// Same import as ImportUpdate, limited to one fixed id and awaited directly instead of
        /// wrapped in an unstarted task.
        /// </summary>
        public static async Task ImportUpdateTest(string path, DapperContext context)
        {
            var updateInfo = Zipper.FromZJson<List<InfoArchivo>>(File.ReadAllText(path));
            foreach (var info in updateInfo.Where(x => x.IntIdArchivo.Trim() == "Cloud(ReportesVfp)-1867"))
            {
                await SaveFileFromString(context, new Merlin_Archivos
                {
                    IntIdArchivo = info.IntIdArchivo,
                    StrNombre = info.StrNombre,
                    StrDescripcion = info.StrDescripcion,
                    StrRuta = info.StrRuta
                }, info.Base64File, true);
            }
        }

        /// <summary>
        /// Descarga un archivo del repositorio en la base de datos
        /// </summary>
        /// <param name="idArchivo"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<bool> DescargarArchivo(string idArchivo, DapperContext context)
        {
            bool actualizado = false;
            // Reads the active version; a missing file returns false without touching the disk.
            var archivo = await GetInfoArchivoAsync(idArchivo, context);
            if (archivo != null)
            {
                try
                {
                    // Writes the content to the location RutaEnDisco builds. Any exception leaves
                    // actualizado false.
                    UnZipFileToPath(archivo);
                    actualizado = true;
                }
                catch (Exception) { }
            }
            return actualizado;
        }


        #endregion UnusedFuncs
        #region UpdateMerlin

        /// <summary>
        /// Genera los paquetes de actualización de archivos en el Merlin
        /// </summary>
        /// <param name="fecha">fecha a revisar</param>
        /// <returns>El json con los archivos nuevos.</returns>
        public static async Task<string> CrearPaqueteDeActualizacion(DateTime fecha, DapperContext context)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                // Packages are built only against the EvvaRexMerlin_Transaccional database. Any
                // other database returns null.
                if (context.Cx.Database == "EvvaRexMerlin_Transaccional")
                {
                    // Selects the active version of every file whose version date is after fecha,
                    // content included, ordered by file id.
                    string cmd = " " +
                        " SELECT DISTINCT TOP (100) PERCENT" +
                        "   V.IntIdArchivo,   " +
                        "   V.IntIdVersion,     " +
                        "   V.StrNombre,    " +
                        "   A.StrDescripcion,   " +
                        "   V.StrRutaOrigen as StrRutaFisica,   " +
                        "   V.DatFecha,    " +
                        "   A.strRuta,    " +
                        "   V.Base64File,    " +
                        "   A.Crypted,   " +
                        "   V.StrNombre as StrNombreFisico" +
                        " FROM  Merlin_Archivos AS A INNER JOIN " +
                        "   Merlin_Versiones AS V    " +
                        "   ON A.IntIdArchivo = V.IntIdArchivo AND A.IntIdVersionActiva = V.IntIdVersion " +
                        " WHERE V.DatFecha > @Fecha " +
                        " ORDER BY V.IntIdArchivo ";
                    var package = (await dpCx.Files.QueryAsync<InfoArchivo>(cmd, new { Fecha = fecha })).ToList();
                    // An empty result gives null rather than an empty package. Otherwise the list
                    // is returned as zipped JSON, the form ImportUpdate reads.
                    if (package.Count > 0)
                        return Zipper.ToZJson(package);
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// Actualiza el launcher del lanretix
        /// </summary>
        public static void ActualizarLauncher()
        {
            string launcherName = "EvvaRex.Launcher.exe";
            // The installation folder comes from the registry; an update copy of the launcher is
            // expected in its Updates subfolder.
            string DirInstalacion = RegistryHelper.GetRegistry(RegistryPath.Evvarex, "Directory", null);
            string filePath = Path.Combine(DirInstalacion, launcherName);
            string updatePath = Path.Combine(DirInstalacion, "Updates", launcherName);
            bool existeInstalado = File.Exists(filePath);
            bool existeUpdate = File.Exists(updatePath);
            if (!existeUpdate)
                return;
            if (!existeInstalado && existeUpdate)
                File.Copy(updatePath, filePath);
            else
            {
                string verLocal = System.Diagnostics.FileVersionInfo.GetVersionInfo(filePath).FileVersion;
                string verServidor = System.Diagnostics.FileVersionInfo.GetVersionInfo(updatePath).FileVersion;
                if (verLocal != verServidor)
                {
                    // The file is deleted first because File.Copy without the overwrite flag
                    // throws when the target exists.
                    File.Delete(filePath);
                    File.Copy(updatePath, filePath);
                }
            }
        }


        #endregion UpdateMerlin

        #region UpdateEvvaRex

        public static async Task UpdateEvvaRexFolderFiles(EstadoProceso estado, DapperContext context)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                // Publishing runs only against the fixed database name; with any other database
                // the method does nothing.
                if (context.Cx.Database == "EvvaRexMerlin_Transaccional")
                {
                    // Entries whose extension is in this list are skipped in the loop below.
                    List<string> exclusionsList = new List<string>() { "app.publish", ".pdb", ".winmd", ".xml", ".config" };
                    string sourceDir = @"D:\Proyectos\Proyectos.Net\EvvaRex!\EvvaRex\EvvaRex\bin\Debug";
                    List<InfoArchivo> archivosPublicar = new List<InfoArchivo>();
                    // Process the root directory files and subfolders.
                    GetInfoArchivosInDir(sourceDir, @"..\EvvaRex", archivosPublicar);
                    // These extra entries are always uploaded, whatever their version. Entries
                    // with a null id are tied to stored records by name and path in
                    // UpdateIfNeeded.
                    archivosPublicar.Add(new InfoArchivo { IntIdArchivo = null, StrNombre = "evvarexmerlin.exe", StrRuta = ".\\updates\\", StrRutaFisica = @"D:\Proyectos\Merlin_dllo\Trunk\Merlin\updates\evvarexmerlin.exe", CopiarSiempre = true });
                    archivosPublicar.Add(new InfoArchivo { IntIdArchivo = null, StrNombre = "MerlinAux.dll", StrRuta = @"..\merlin\", StrRutaFisica = @"D:\Proyectos\Merlin_dllo\Trunk\Merlin\MerlinAux.dll", CopiarSiempre = true });
                    archivosPublicar.Add(new InfoArchivo { IntIdArchivo = "Mer-2263", StrNombre = "SQLite-net.dll", StrRuta = @"..\EvvaRex\", StrRutaFisica = @"D:\Proyectos\Proyectos.Net\EvvaRex!\EvvaRex\EvvaRex\bin\Debug\SQLite-net.dll", CopiarSiempre = true });
                    archivosPublicar.Add(new InfoArchivo { IntIdArchivo = null, StrNombre = "EvvaRex.Launcher.exe", StrRuta = @".\updates\", StrRutaFisica = @"D:\Proyectos\Proyectos.Net\EvvaRex!\EvvaRex\EvvaRex.Launcher\bin\Debug\EvvaRex.Launcher.exe", CopiarSiempre = true });
                    archivosPublicar.Add(new InfoArchivo { IntIdArchivo = null, StrNombre = "Dapper.dll", StrRuta = @".\updates\", StrRutaFisica = @"D:\Proyectos\Proyectos.Net\EvvaRex!\EvvaRex\EvvaRex.Launcher\bin\Debug\Dapper.dll", CopiarSiempre = true });
                    archivosPublicar.Add(new InfoArchivo { IntIdArchivo = null, StrNombre = "Newtonsoft.Json.dll", StrRuta = @".\updates\", StrRutaFisica = @"D:\Proyectos\Proyectos.Net\EvvaRex!\EvvaRex\EvvaRex.Launcher\bin\Debug\Newtonsoft.Json.dll", CopiarSiempre = true });
                    foreach (var file in archivosPublicar)
                    {
                        // Skips excluded extensions by comparing Path.GetExtension of the physical
                        // path.
                        if (exclusionsList.Contains(Path.GetExtension(file.StrRutaFisica))) continue; // no actualizamos esta version no la necesitamos en el cliente.
                        // Files are checked and uploaded one at a time on the same cloned context.
                        await UpdateIfNeeded(dpCx, file);
                    }
                }
            }
        }
        private static async Task UpdateIfNeeded(DapperContext dpCx, InfoArchivo file)
        {
            // Files named EvvaRex*, and the ids in ArchivosQueSiempreSeInlcuyen, always upload.
            // Other .exe and .dll files upload only when their file version differs from the
            // stored copy.
            if (Path.GetFileNameWithoutExtension(file.StrRutaFisica).StartsWith("EvvaRex")) file.CopiarSiempre = true;
            // Looks for the stored record by name and relative folder. When found, the entry
            // reuses its id and stored content.
            var info = await GetFileInfoByNameAndPath(file.StrNombre, file.StrRuta, dpCx);
            if (info != null && ArchivosQueSiempreSeInlcuyen.Contains(info.IntIdArchivo.Trim())) file.CopiarSiempre = true;
            if (info != null)
            {
                file.IntIdArchivo = info.IntIdArchivo.Trim();
                file.Base64File = info.Base64File;
            }
            //Revisión de versión de los controles
            bool needed = true;
            if (!file.CopiarSiempre && file.Base64File != null && VersionedFileTypes.Contains(Path.GetExtension(file.StrRutaFisica)))
            {
                var tmpPath = FileHelper.TemporalFile(Path.GetFileName(file.StrRutaFisica), null);
                File.WriteAllBytes(tmpPath.AbsolutePath, Zipper.UnzipFileToBytes(file.Base64File));
                string verBd = GetVersion(tmpPath.AbsolutePath);
                string verNuevo = GetVersion(file.StrRutaFisica);
                needed = verBd != verNuevo;
            }
            if (needed)
                await UpdateFileAsync(dpCx, file.IntIdArchivo, file.StrRutaFisica, file.StrRuta, file.StrDescripcion);

        }

        #endregion UpdateEvvaRex

        #region Migration from VFP

        /// <summary>
        /// Migración de los archivos frx lbx a esquemas pdn y los guarda en el formato nuevo.
        /// </summary>
        /// <returns></returns>
        public static async Task MigrarArchivosFormato2020(DapperContext context)
        {
            // Returns at once when the ArchivosMigradosFormato2020 parameter is true; this method
            // does not set that parameter.
            if (await Cache.GetParm<bool>("ArchivosMigradosFormato2020", context, false))
                return;

            using (DapperContext _context = Cx.CloneOrDefault(context))
            {
                // Preparation runs first, so moved paths and removed editor graphics are already
                // reflected in the file list read next.
                await PrepararMigracion(_context);

                // On the named transactional database, every active version except ids starting
                // "Cl-" is taken. On any other database, every active version whose version name
                // does not end in ".hist" is taken.
                string cmd =  _context.Cx.Database == "EvvaRexMerlin_Transaccional" ? @"SELECT A.IntIdArchivo , V.Base64File, A.StrRuta,V.StrNombre, A.StrDescripcion, A.Crypted, A.Normalizado, V.StrNombre as StrNombreFisico   
                                                    FROM   Merlin_Archivos AS A INNER JOIN Merlin_Versiones AS V
                                                    ON A.IntIdArchivo = V.IntIdArchivo AND A.IntIdVersionActiva = V.IntIdVersion   
                                                    WHERE(A.IntIdArchivo NOT LIKE 'Cl-%') " : @"SELECT A.IntIdArchivo , V.Base64File, A.StrRuta,V.StrNombre, A.StrDescripcion, A.Crypted, A.Normalizado, V.StrNombre as StrNombreFisico 
	                                                                  FROM  Merlin_Archivos AS A INNER JOIN Merlin_Versiones AS V
	                                                                  ON A.IntIdArchivo = V.IntIdArchivo AND A.IntIdVersionActiva = V.IntIdVersion 
	                                                                  WHERE V.StrNombre not like '%.hist' ";
                Console.WriteLine("Consultando archivos");
                List<InfoArchivo> todosLosArchivos = (await _context.Files.QueryAsync<InfoArchivo>(cmd)).ToList();
                Console.WriteLine($"{todosLosArchivos.Count()}, Archivos para convertir.");

                // Files missing on this machine are flagged for download and returned. A single
                // missing file stops the whole conversion.
                var archivosSinDescargar = await RevisarArchivosParaMigrar(todosLosArchivos, _context);

                if (archivosSinDescargar.Count() > 0)
                {
                    Console.ForegroundColor = ConsoleColor.Red;
                    Console.WriteLine($"Existen {archivosSinDescargar.Count()}, Archivos para descargar. No puedo continuar, debes abrir Merlin para que se descarguen y volvera a intentar");
                    Console.ForegroundColor = ConsoleColor.White;
                }

                //Solo preparamos los archivos si tenemos todos los archivos del cliente
                if (archivosSinDescargar.Count() == 0)
                {
                    decimal actual = 0;
                    decimal total = todosLosArchivos.Count();
                    foreach (var archivo in todosLosArchivos)
                    {
                        actual++;
                        string path = RutaEnDisco(archivo);
                        // The percentage uses decimal arithmetic with the "G2" format; for
                        // example, item 3 of 40 shows "[7.5%]". Console.Write leaves the line
                        // open, and the later "\r" output writes over it.
                        Console.Write($"Convirtiendo {actual} de {total} [{(actual / total * 100).ToString("G2")}%]");
                        if (await ExisteParaMigrar(archivo))
                            await ConvertirArchivo(archivo, path);
                        else
                            ConsoleFuncs.WriteError($"\rArchivo NO se pudo convertir {path}");
                    }
                    Console.WriteLine($"{total} Archivos convertidos.");
                }
            }

            // The local functions below capture the method's context parameter, not the cloned
            // _context.
            async Task<bool> ExisteParaMigrar(InfoArchivo archivo)
            {
                string ruta = RutaEnDisco(archivo);
                string tipo = Path.GetExtension(ruta).ToUpper();
                tipo = await ObtenerTipo(archivo, tipo);
                // A file qualifies when it exists on disk (both parts for VFP formats) or is
                // classed as a clinical history ".HIST".
                return ExisteArchivoEnRuta(ruta) || tipo == ".HIST";
            }

            async Task<string> ObtenerTipo(InfoArchivo archivo, string tipo)
            {
                // A file with no extension counts as ".HIST" when an appointment detail row names
                // it as history XML; otherwise its type stays empty.
                if (tipo.IsNullOrEmptyOrWhiteSpace())
                {
                    var existeEnHistorialPacientes = await context.Select<Merlin_vw_Citas_Detalle_Archivos>().Where(x => x.StrArchivoHistorialXML == archivo.IntIdArchivo).FirstOrDefaultAsync<Merlin_Citas_Detalle_Archivos>();
                    tipo = existeEnHistorialPacientes == null ? "" : ".HIST";
                }
                return tipo;
            }

            async Task ConvertirArchivo(InfoArchivo archivo, string ruta)
            {
                string tipo = Path.GetExtension(ruta).ToUpper();
                tipo = await ObtenerTipo(archivo, tipo);
                // Histories go through VFP-to-schema conversion; every other file is saved again
                // from disk in the zipped layout.
                if (tipo == ".HIST")
                    await ConvertirHistoria(archivo);
                else
                    await GuardarArchivo(archivo, ruta);
            }

            async Task ConvertirHistoria(InfoArchivo archivo)
            {
                DateTime startDate = DateTime.Now;
                string consulta = "select * from Merlin_Plantillas where lower(ltrim(rtrim(StrArchivo))) = @IdArchivo ";
                var plantilla = (await context.QueryAsync<Merlin_Plantillas>(consulta, new { IdArchivo = archivo.IntIdArchivo.Trim().ToLower() })).FirstOrDefault();
                // A history whose id is a template's StrArchivo, compared trimmed and lowercased,
                // is not converted here, although it is still reported as Ok.
                if (plantilla == null)
                {
                    // Cx.Clone gives each conversion its own context.
                    var schema = await ConvertVfpToSchema(archivo.IntIdArchivo.Trim(), Cx.Clone(context));
                }
                DateTime endDate = DateTime.Now;
                TimeSpan ts = endDate - startDate;
                // ts.Seconds is only the seconds component of the elapsed time, so 75 seconds
                // prints as 15.
                Console.WriteLine($"\r Ok {archivo.IntIdArchivo.Trim().PadRight(10)} ({ts.Seconds})' Historia Clinica {archivo.StrNombreFisico}");
            }

            async Task GuardarArchivo(InfoArchivo archivo, string ruta)
            {
                // The record passed has no StrNombre, so the private UpdateFileAsync keeps the
                // stored name.
                await SaveFileFromPath(new Merlin_Archivos
                {
                    IntIdArchivo = archivo.IntIdArchivo.Trim(),
                    StrRuta = archivo.StrRuta,
                    StrDescripcion = archivo.StrDescripcion,
                    Crypted = archivo.Crypted
                }, ruta, context);
                Console.WriteLine($"\r Ok {archivo.IntIdArchivo.Trim().PadRight(10)} {ruta}");
            }
        }            

        /// <summary>
        /// Migración al formato 2020 de los archivos indicados
        /// </summary>
        public static async Task MigrarArchivosFormato2020(List<string> ids, DapperContext context)
        {
            if (await Cache.GetParm<bool>("ArchivosMigradosFormato2020", context, false))
                return;

            using (DapperContext _context = Cx.CloneOrDefault(context))
            {
                await PrepararMigracion(_context);

                // Same query as the full migration on the named database; elsewhere ".hist"
                // versions are not filtered out, since only the listed ids are processed.
                string cmd = context.Cx.Database == "EvvaRexMerlin_Transaccional" ? @"SELECT A.IntIdArchivo , V.Base64File, A.StrRuta,V.StrNombre, A.StrDescripcion, A.Crypted, A.Normalizado, V.StrNombre as StrNombreFisico   
                                                    FROM   Merlin_Archivos AS A INNER JOIN Merlin_Versiones AS V
                                                    ON A.IntIdArchivo = V.IntIdArchivo AND A.IntIdVersionActiva = V.IntIdVersion   
                                                    WHERE(A.IntIdArchivo NOT LIKE 'Cl-%') " : @"SELECT A.IntIdArchivo , V.Base64File, A.StrRuta,V.StrNombre, A.StrDescripcion, A.Crypted, A.Normalizado, V.StrNombre as StrNombreFisico   
                                                    FROM   Merlin_Archivos AS A INNER JOIN Merlin_Versiones AS V
                                                    ON A.IntIdArchivo = V.IntIdArchivo AND A.IntIdVersionActiva = V.IntIdVersion ";
                Console.WriteLine("Consultando archivos");
                List<InfoArchivo> todosLosArchivos = (await context.Files.QueryAsync<InfoArchivo>(cmd)).ToList();
                // Rows are filtered in memory by trimmed id; the comparison with ids is exact and
                // case-sensitive.
                todosLosArchivos = todosLosArchivos.Where(x => ids.Contains(x.IntIdArchivo.Trim())).ToList();
                Console.WriteLine($"{todosLosArchivos.Count()}, Archivos para convertir.");

                var archivosSinDescargar = await RevisarArchivosParaMigrar(todosLosArchivos, context);

                if (archivosSinDescargar.Count() > 0)
                {
                    Console.ForegroundColor = ConsoleColor.Red;
                    Console.WriteLine($"Existen {archivosSinDescargar.Count()}, Archivos para descargar. No puedo continuar, debes abrir Merlin para que se descarguen y volvera a intentar");
                    Console.ForegroundColor = ConsoleColor.White;
                }

                if (archivosSinDescargar.Count() == 0)
                {
                    decimal actual = 0;
                    decimal total = todosLosArchivos.Count();
                    foreach (var archivo in todosLosArchivos)
                    {
                        actual++;
                        string path = RutaEnDisco(archivo);
                        Console.Write($"Convirtiendo {actual} de {total} [{(actual / total * 100).ToString("G2")}%]");
                        // This overload does no history conversion: each listed file present on
                        // disk is saved again, and missing ones are only reported.
                        if (ExisteArchivoEnRuta(path))
                        {
                            await SaveFileFromPath(new Merlin_Archivos
                            {
                                IntIdArchivo = archivo.IntIdArchivo.Trim(),
                                StrRuta = archivo.StrRuta,
                                StrDescripcion = archivo.StrDescripcion,
                                Crypted = archivo.Crypted
                            }, path, context);
                            Console.WriteLine($"\r Ok {archivo.IntIdArchivo.Trim().PadRight(10)} {path}");
                        }
                        else
                        {
                            var color = Console.ForegroundColor;
                            Console.ForegroundColor = ConsoleColor.Red;
                            Console.WriteLine($"\rArchivo NO encontrado {path}");
                            Console.ForegroundColor = color;
                        }
                    }
                    Console.WriteLine($"{total} Archivos convertidos.");
                }
            }
        }

        /// <summary>
        /// Ejecuta los procesos de tablas y configuraciones necesarios para hacer funcionar la migración de los archivos
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private static async Task PrepararMigracion(DapperContext context)
        {
            // One batch: it rewrites the legacy updates folder path, marks every client link as
            // updated, then deletes versions and records under the editor graphics folder.
            // commandTimeout 0 removes the ADO.NET timeout.
            string cmd = $@" update Merlin_Archivos set StrRuta = '.\Updates' where StrRuta = '\Merlin\Updates' " +
                $@" update Merlin_ArchivoXCliente set BitActualizado = 1 where BitActualizado = 0  " +
                $@" delete from Merlin_Versiones where IntIdArchivo in (select IntIdArchivo from Merlin_Archivos where StrRuta = '.\Graphics\Editor') " +
                $@" delete from Merlin_Archivos " +
                $@" where IntIdArchivo in (select IntIdArchivo from Merlin_Archivos where StrRuta = '.\Graphics\Editor') ";
            await context.Files.ExecuteAsync(cmd, commandTimeout: 0);
        }

        private static string RutaEnDisco(InfoArchivo archivo)
        {
            try
            {
                // StrRuta values starting "..\" resolve from the install folder, so "..\EvvaRex\"
                // and "a.dll" give <install>\EvvaRex\a.dll. Any other value goes under the Merlin
                // subfolder with a leading ".\" removed, so ".\Graphics\" gives
                // <install>\Merlin\Graphics\<name>.
                string pathArchivo = archivo.StrRuta.StartsWith("..\\") ?
                    System.IO.Path.Combine(LanretixDir, archivo.StrRuta.Replace("..\\", ""), archivo.StrNombreFisico) :
                    System.IO.Path.Combine(LanretixDir, "Merlin", archivo.StrRuta.Replace(".\\", ""), archivo.StrNombreFisico);
                return pathArchivo;
            }
            catch (Exception ex)
            {
                // A null StrRuta or StrNombreFisico lands here; the error is printed and null
                // returned.
                ConsoleFuncs.WriteError($"ArchivoFuncs.RutaEnDisco({archivo.IntIdArchivo.Trim()}: {archivo.StrRuta.Trim()} : {archivo.StrNombreFisico.Trim()})");
                ConsoleFuncs.WriteError(ex.Message);
            }
            return null;

        }
        private static async Task<List<InfoArchivo>> RevisarArchivosParaMigrar(List<InfoArchivo> todosLosArchivos, DapperContext context)
        {
            // verificar y marcar como que debe actualizar los que no esten descargados
            string idCLiente = Environment.MachineName;
            List<InfoArchivo> archivosSinDescargar = new List<InfoArchivo>();
            int primero = 0;
            // Ordering by folder and name only makes the printed list easier to read.
            foreach (var archivo in todosLosArchivos.OrderBy(o => o.StrRuta).ThenBy(o => o.StrNombreFisico))
            {
                Merlin_Citas_Detalle_Archivos existeEnHistorialPacientes = null;
                // Only extensionless files are looked up as possible patient histories.
                if (Path.GetExtension(archivo.StrNombreFisico).IsNullOrEmptyOrWhiteSpace() )
                {
                    existeEnHistorialPacientes = await context.Select<Merlin_vw_Citas_Detalle_Archivos>().Where(x => x.StrArchivoHistorialXML == archivo.IntIdArchivo).FirstOrDefaultAsync<Merlin_Citas_Detalle_Archivos>();
                }

                string path = RutaEnDisco(archivo);
                // A file is flagged when it is absent on disk, is not ".hist" and is not
                // referenced as patient history. RutaEnDisco may return null, and
                // File.Exists(null) returns false.
                if (!File.Exists(path) && Path.GetExtension(archivo.StrNombreFisico).ToUpper() != ".HIST" && existeEnHistorialPacientes == null)
                {
                    if (primero == 0)
                    {
                        Console.BackgroundColor = ConsoleColor.White;
                        Console.ForegroundColor = ConsoleColor.Red;
                        Console.WriteLine($"===================================================================================");
                        Console.WriteLine($"Estos archivos no han sido descargado en este equipo, y se marcarán para descarga: ");
                        Console.WriteLine($"===================================================================================");
                        primero = 1;
                    }
                    Console.WriteLine($"({archivo.IntIdArchivo.Trim().PadRight(10)}) {path}");
                    // An existing link has BitActualizado reset to false; otherwise a new link is
                    // inserted with false. An insert failure is printed, and the file is still
                    // counted as missing.
                    var existe = (await context.Files.QueryAsync<Merlin_ArchivoXCliente>(
                        $"select *" +
                        $"from Merlin_ArchivoXCliente " +
                        $"where ArchivoIntIdArchivo = @ArchivoIntIdArchivo and ClienteIntIdCliente = @ClienteIntIdCliente",
                        new { ClienteIntIdCliente = idCLiente, ArchivoIntIdArchivo = archivo.IntIdArchivo.Trim() })).FirstOrDefault();
                    if (existe == null)
                    {
                        try
                        {
                            var arch = new Merlin_ArchivoXCliente
                            {
                                ArchivoIntIdArchivo = archivo.IntIdArchivo,
                                ClienteIntIdCliente = idCLiente,
                                BitActualizado = false
                            };
                            await context.Files.InsertAsync(arch);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine($"({archivo.IntIdArchivo.Trim().PadRight(10)}) {ex.Message}");
                        }
                    }
                    else
                    {
                        existe.BitActualizado = false;
                        await context.Files.UpdateAsync(existe, existe.GetMemberNames(g => g.BitActualizado));
                    }
                    archivosSinDescargar.Add(archivo);
                }
            }
            // primero still 0 means no file was missing, so the ready banner is printed instead.
            if (primero == 0)
            {
                Console.BackgroundColor = ConsoleColor.White;
                Console.ForegroundColor = ConsoleColor.Blue;
                Console.WriteLine($"===================================================================================");
                Console.WriteLine($"Todos los archivos están descargados, ahora los vamos a convertir al fromato 2020  ");
                Console.WriteLine($"===================================================================================");
                primero = 1;
            }
            Console.BackgroundColor = ConsoleColor.Black;
            Console.ForegroundColor = ConsoleColor.White;
            Console.WriteLine("");
            return archivosSinDescargar;
        }

        #endregion Migration
        #region UtilFuncs

        /// <summary>
        /// Function To Clean out a directory
        /// </summary>
        /// <param name="path"></param>
        public static void CleanDirectory(string path)
        {
            // Deletes the folder's contents but keeps the folder; a missing folder is left alone.
            if (Directory.Exists(path))
            {
                DirectoryInfo dir = new DirectoryInfo(path);
                foreach (FileInfo fi in dir.GetFiles())
                {
                    fi.Delete();
                }

                foreach (DirectoryInfo di in dir.GetDirectories())
                {
                    // Subfolders are deleted recursively with everything inside them.
                    di.Delete(true);
                }
            }
        }

        ///<summary> Process all files in the directory passed in, recurse on any directories 
        /// that are found, and process the files they contain.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="relativePath"></param>
        /// <param name="infoDir"></param>
        public static void GetInfoArchivosInDir(string path, string relativePath, List<InfoArchivo> infoDir)
        {
            infoDir = infoDir ?? new List<InfoArchivo>();
            // Process the list of files found in the directory.
            string[] fileFirsts = Directory.GetFiles(path);
            foreach (string fileName in fileFirsts)
            {
                // Each file records its name, its relative folder with a trailing backslash, and
                // its full physical path, with no id.
                infoDir.Add(new InfoArchivo
                {
                    IntIdArchivo = null,
                    StrNombre = Path.GetFileName(fileName),
                    StrRuta = Combine(relativePath, string.Empty),
                    StrRutaFisica = fileName
                });
            }

            // Recurse into subdirectories of this directory then.
            string[] subdirSecond = Directory.GetDirectories(path);
            foreach (string subdir in subdirSecond)
            {
                // A subfolder's relative part is its path with the parent prefix removed; for
                // example, parent "C:\b" and "C:\b\x64" give "\x64", and Combine turns
                // "..\EvvaRex" into "..\EvvaRex\x64\".
                GetInfoArchivosInDir(subdir, Combine(relativePath, subdir.Replace(path, "")), infoDir);
            }
        }

        /// <summary>
        /// Combina dos string para la ruta de archivos
        /// </summary>
        /// <param name="relativePath"></param>
        /// <param name="folderPath"></param>
        /// <returns></returns>
        private static string Combine(string relativePath, string folderPath)
        {
            // Both ends get a trailing '\'. For example, "..\EvvaRex" plus "\bin" gives
            // "..\EvvaRex\bin\".
            relativePath = relativePath.EndsWith("\\") ? relativePath : relativePath + "\\";
            // A leading backslash is removed so the join does not produce a double separator.
            if (!folderPath.IsNullOrEmptyOrWhiteSpace())
                folderPath = folderPath.StartsWith("\\") ? folderPath.Substring(1, folderPath.Length - 1) : folderPath;
            string combine = relativePath + folderPath;
            if (!combine.EndsWith("\\"))
                combine += "\\";
            return combine;
        }

        /// <summary>
        /// Obtiene la versión de un archivo en disco
        /// </summary>
        /// <param name="path">ruta del archivo</param>
        /// <returns></returns>
        public static string GetVersion(string path)
        {
            try
            {
                // Only .exe and .dll are read, and the comparison is case-sensitive, so ".DLL"
                // returns null. Any other type, or any read error, also gives null.
                if (VersionedFileTypes.Contains(Path.GetExtension(path)))
                {
                    var version = FileVersionInfo.GetVersionInfo(path).FileVersion;
                    return version;
                }
            }
            catch (Exception)
            {

            }
            return null;
        }

        public static bool ExisteArchivoEnRuta(string path)
        {
            try
            {
                // VFP formats need both the file and its companion, whose extension has 'x'
                // replaced by 't'; for example, "r.frx" also requires "r.frt".
                if (VfpFormats.Contains(System.IO.Path.GetExtension(path.ToLower())))
                {
                    string frx, ftr, file;
                    file = path;
                    frx = System.IO.Path.ChangeExtension(path, System.IO.Path.GetExtension(path.ToLower()).Replace("x", "t"));
                    return File.Exists(file) && File.Exists(frx);
                }
                else
                    return File.Exists(path);
            }
            catch (Exception ex)
            {
                // Errors such as a null path are printed, and the file is reported as absent.
                ConsoleFuncs.WriteError(path);
                ConsoleFuncs.WriteError(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Crea los directorios de una ruta, si la ruta tiene extensión se crea su directorio contenedor
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool CreateDirs(string path)
        {
            // A path with an extension is treated as a file and its folder is created. An
            // extensionless path is created as a folder, so "C:\d\v1.2" counts as a file and only
            // "C:\d" is created.
            string dir = Path.GetExtension(path) == string.Empty ? path : Path.GetDirectoryName(path);
            Directory.CreateDirectory(dir);
            return true;
        }
        #endregion UtilFuncs

        #region Private Propertys
        
        /// <summary>
        /// Static cache of VFP template XML keyed by template id, filled only by GetSchemaTemplate
        /// and kept for the life of the process.
        /// </summary>
        private static List<LoadedSchema> LoadedSchemas { get; set; } = new List<LoadedSchema>();

        /// <summary>
        /// Lowercase extensions, matched against lowercased paths by every check in this class.
        /// </summary>
        public static List<string> VfpFormats = new List<string>() { ".frx", ".lbx" };

        /// <summary>
        /// Matched case-sensitively against Path.GetExtension results.
        /// </summary>
        public static List<string> VersionedFileTypes = new List<string>() { ".exe", ".dll" };

        /// <summary>
        /// Ids whose stored copy UpdateIfNeeded always replaces, whatever the version.
        /// </summary>
        public static List<string> ArchivosQueSiempreSeInlcuyen { get; set; } = new List<string>() { "Mer-1550", "Mer-1452" };

        /// <summary>
        /// Read from the registry once, when the class is first used; RutaEnDisco builds every disk
        /// path from it.
        /// </summary>
        private static string LanretixDir { get; set; } = RegistryHelper.GetRegistry(RegistryPath.Evvarex, "Directory", null);

        /// <summary>
        /// One cache entry pairing a template id with its XML text.
        /// </summary>
        private class LoadedSchema
        {
            public int IdPlantilla { get; set; }

            public string XmlSchema { get; set; }
        }
              
        #endregion
    }
}
