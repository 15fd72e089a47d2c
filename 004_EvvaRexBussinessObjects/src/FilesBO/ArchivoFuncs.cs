/*
 * Stores files as zipped Base64 text in the Merlin_Archivos and Merlin_Versiones tables, and reads
 * them back out to paths, bytes, schemas or XML documents. Writes go SaveFileFromPath →
 * ZipFileFromPath → SaveFileFromString. SaveFileFromString calls the private UpdateFileAsync to
 * create or update the file row, which assigns a prefixed numeric id to new files. It then inserts
 * or overwrites a version row and points the file's IntIdVersionActiva at it. Reads load the
 * active version through GetInfoArchivoAsync or GetArchivoAsync and unzip it, and RutaEnDisco maps
 * a stored relative path onto the local install folder. Schemas are saved as JSON ".hist" files
 * and converted from older XML formats on load. The file also builds and imports update packages,
 * syncs reports per machine and runs console-driven migrations; its shared state is the static
 * LoadedSchemas cache and the static lists near the end.
 */
using Dapper;
using EvvaRex.BussinessObjects.Admin;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.CitasCalendario;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.FilesBO.Schema;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.BussinessObjects.ReportsBO;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Archivos;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Code;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Imagenes;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools;
using EvvaRex.Tools.Dapper;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Xml;

namespace EvvaRex.BussinessObjects.FilesBO
{
    public static class ArchivoFuncs
    {        
        /// <summary>
        /// Holds the XML text of templates already read through SqlBinaryHandler, one entry per
        /// template id, for the life of the process. Entries are added only in GetSchemaTemplate
        /// and nothing here removes them, so a template read once keeps its first-loaded text for
        /// later calls.
        /// </summary>
        private static List<LoadedSchema> LoadedSchemas { get; set; } = new List<LoadedSchema>();       

       
        /// <summary>
        /// Reads the module row from Cache, keyed by the enum's integer value. It picks the default
        /// document id, or the alternate one when documentoAlterno is true, and resolves that id
        /// with the synchronous string overload below.
        /// </summary>
        public static async Task<string> RutaSSRS(Modules tipoDocumento, bool documentoAlterno, DapperContext context)
        {
            var Info = await Cache.GetAsync<Merlin_Modulos>((int)tipoDocumento, context);

            string id;
            if (!documentoAlterno)
            {
                //documento normal
                id = Info.StrDocumentoPorDefecto;
            }
            else
            {
                id = Info.StrDocumentoAlterno;
            }
            // The string overload opens its own cloned connection and returns the report-style
            // path, or null when the id has no active-path row.
            return RutaSSRS(id, context);
        }


        /// <summary>
        /// Entrega la ruta fisica de un archivo
        /// devuelve null si no encuentra nada
        /// </summary>
        /// <param name="Id">El id del archivo</param>
        public static async Task<string> Ruta(string Id, DapperContext context)
        {
            string RelativePath = string.Empty;
            string ReturnPath = string.Empty;

            // Only the StrRutaActiva column of the active-path row is read. A null result means no
            // row exists for this id, and the method then returns null without reading the reports
            // parameter.
            RelativePath = await context.Files.Select<Merlin_RutasActivas>("StrRutaActiva").Where(Id, "IntIdArchivo").FirstOrDefaultAsync<string>();
            if (RelativePath == null)
                return null;
           
            // The relative path is joined to the "SSRS_LocalReportsPath" parameter, and
            // GetFullPath collapses "." and ".." segments. For example, a base of C:\r and a
            // stored ".\a\b.rdl" give C:\r\a\b.rdl.
            ReturnPath = Path.GetFullPath(Path.Combine(await Cache.GetParmAsync<string>("SSRS_LocalReportsPath", context), RelativePath));
            return ReturnPath;
        }

        /// <summary>
        /// Entrega las características de un archivo
        /// Devuelve null si no encuentra nada
        /// </summary>
        /// <param name="id">el id del archivo</param>
        public static async Task<InfoArchivo> GetInfoArchivoAsync(string id, DapperContext context)
        {
            // A null id returns null before any query runs. Later the id is trimmed, so trailing
            // spaces in the argument do not prevent a match.
            if (id == null)
                return null;
            DapperContext dpCx = context.Files;

            try
            {
                // The join keeps only the version whose IntIdVersion equals the file's
                // IntIdVersionActiva, so the row carries the current content. StrNombreFisico is
                // the version's own file name, and RutaEnDisco uses it to build the local path.
                var cmd =
                    @"SELECT A.IntIdArchivo, A.StrNombre, A.StrRuta, V.Base64File, A.Crypted, A.StrDescripcion, V.StrNombre as StrNombreFisico  
                    FROM Merlin_Archivos AS A  
                    INNER JOIN Merlin_Versiones AS V  
                    ON A.IntIdArchivo = V.IntIdArchivo WHERE(A.IntIdArchivo = @IntIdArchivo  and A.IntIdVersionActiva = V.IntIdVersion) ";

                // FirstOrDefault yields null when the file has no row or no matching active
                // version. The catch below swallows any exception and also returns null, so a
                // query failure looks the same to callers as a missing file.
                var archivo =( await dpCx.QueryAsync<InfoArchivo>(cmd, new { IntIdArchivo = id.Trim() })).FirstOrDefault();
                return archivo;
            }
            catch (Exception)
            {

            }

            return null;
        }
        /// <summary>
        /// Turns the stored active path into a report path that has no extension and uses forward
        /// slashes. For example, ".\reports\ventas.rdl" becomes ".\reports\ventas", then
        /// "\reports\ventas" once the leading dot is removed, and finally "/reports/ventas".
        /// </summary>
        public static string RutaSSRS(string Id, DapperContext context)
        {
            string strRutaTemp = string.Empty;

            // The using block disposes the cloned connection even on the early null return.
            using (var tmpcnn = Cx.CloneOrDefault(context))
            {
                string RutaTemporal = string.Empty;

                strRutaTemp = tmpcnn.FilesCx().Query<string>(@"select StrRutaActiva from Merlin_RutasActivas where IntIdArchivo = @IntIdArchivo ", new { IntIdArchivo = Id }).FirstOrDefault();
                                
                if (strRutaTemp == null)
                    return null;

                // GetDirectoryName and GetFileNameWithoutExtension split the stored path, and the
                // two parts are rejoined with a backslash so the extension is dropped.
                RutaTemporal = string.Format(@"{0}\{1}",
                    System.IO.Path.GetDirectoryName(strRutaTemp),
                    System.IO.Path.GetFileNameWithoutExtension(strRutaTemp));

                //Eliminamos los efectos de la ruta relativa
                if (RutaTemporal.Substring(0, 1) == ".")
                    RutaTemporal = RutaTemporal.Substring(1, RutaTemporal.Length - 1);

                // Backslashes become forward slashes only after the leading dot is removed, so the
                // returned value starts with "/" for paths stored as ".\...".
                RutaTemporal = RutaTemporal.Replace('\\', '/');

                return RutaTemporal;
            }
        }

        /// <summary>
        /// Returns the stored active path for a file, or null when there is no row or any exception
        /// occurs. The path is returned as stored and is not resolved against a base folder.
        /// </summary>
        public static async Task<string> RutaActivaAsync(string IdArchivo, DapperContext context, bool autoupdate = true)
        {
            string StrRuta = string.Empty;
            using (var  dpCx = Cx.Clone(context))
            {
                try
                {
                    Merlin_RutasActivas Ruta = await dpCx.Files.Select<Merlin_RutasActivas>().Where<Merlin_RutasActivas>(x => x.IntIdArchivo == IdArchivo).FirstOrDefaultAsync<Merlin_RutasActivas>();

                    if (Ruta != null)
                        StrRuta = Ruta.StrRutaActiva;
                    else
                        StrRuta = null;

                    // With autoupdate on and the stored path missing on disk, the file's header
                    // document is loaded. ObtenerArchivoHistoriaAsync calls back into this method
                    // with autoupdate false, so the chain stops after one level. The loaded
                    // document is not used, and the returned path stays the stored one.
                    if (StrRuta != null && autoupdate)
                    {
                        if (!File.Exists(StrRuta))
                        {
                            XmlDocument doc = await ObtenerArchivoHistoriaAsync(IdArchivo, HistoriaXmlType.CABECERA, true, context);
                        }
                    }
                }
                catch (Exception)
                {
                    
                }
                return StrRuta;
            }
        }
        /// <summary>
        /// Guarda un esquema EvvaRex
        /// </summary>
        /// <param name="schema">el esquema en cuestión</param>
        public static async Task<string> SaveSchema(EvvaRexSchema schema, DapperContext context, string archName = null, string archDescription = null)
        {
            // Every schema is filed under this relative folder, which becomes StrRuta on the file
            // row.
            string defaultPath = @".\historial\";

            // When a patient is set and no name is given, the name is built from the patient's NIT
            // and the current time, with ":", " " and "." replaced by "_" so it can be used as a
            // file name. In that case any passed description is also replaced by one built from
            // the patient's name.
            if (schema.TerceroAtendido != null && archName == null)
            {
                archName =
                    schema.TerceroAtendido.StrNitUsuario.Trim() +
                        "_" + System.DateTime.Now.ToANSI(false).Replace(":", "_").Replace(" ", "_").Replace(".","_");
                archDescription = "Esquema  " + schema.TerceroAtendido.StrNombreUsuario.Trim() + " (" + archName + ")";
            }

            // A null IdArchivo means this schema has never been saved, and the private
            // UpdateFileAsync then generates a new id.
            var idArchivo = schema.IdArchivo;


            //propiedades del archivo
            Merlin_Archivos info = new Merlin_Archivos
            {
                IntIdArchivo = idArchivo,
                IntIdVersionActiva =0,
                StrNombre = archName,
                StrRuta = defaultPath,
                StrDescripcion = archDescription,
                AlmacenadoDotNet = true
            };

            // The file row is created or updated before serializing so a new file's id is known.
            // Writing it into schema.IdArchivo first makes the saved JSON carry its own id.
            var archivo = await UpdateFileAsync(info, context);

            schema.IdArchivo = archivo.IntIdArchivo.Trim(); 

            // The listed properties are left out of the JSON, and ReferenceLoopHandling.Ignore
            // drops any cycles that remain. Context is one of the omitted properties, so GetSchema
            // sets it again after deserializing.
            var schemaS = JsonConvert.SerializeObject(schema,
                new JsonSerializerSettings()
                {
                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                    ContractResolver = new IgnoreNavPropertiesJSonContract<Merlin_Contratos>(new List<string>()
                    {
                        "TerceroAtendido",
                        "TerceroAtiende",
                        "PacienteVeterinario",
                        "Cita",
                        "FirmarAction",
                        "CancelarFirmarAction",
                        "AgregarFirmaAction",
                        "SignatureMode",
                        "Context"
                    })
                });

            //guardamos el codigo .hist
            var path = FileHelper.TemporalFile(info.StrNombre + "_" + Guid.NewGuid().ToString(), ".hist").LocalPath;
            // The JSON goes to a uniquely named temporary ".hist" file. SaveFileFromPath then zips
            // that file and stores it as the content of the same file row that UpdateFileAsync
            // just prepared.
            File.WriteAllText(path, schemaS);
            idArchivo = await SaveFileFromPath(info, path, context);


            // The id is returned trimmed, matching the Trim used on ids throughout this file.
            return idArchivo.Trim();
        }
        /// <summary>
        /// Carga un esquema EvvaRex de un archivo, si no puede generar un esquema a partir de un formato antiguo
        /// si el archivo no está disponible retornará null
        /// </summary>
        /// <param name="idArchivo">El id del archivo a cargar</param>
        public static async Task<EvvaRexSchema> GetSchema(string idArchivo, DapperContext dapperContext)
        {
            EvvaRexSchema schema = null;
            // Passing true loads the file together with its active version, so Merlin_Versiones
            // holds the version joined by GetArchivoAsync.
            var arch = await GetArchivoAsync(idArchivo,dapperContext,true);
            if (arch != null)
            {
                // The highest IntIdVersion in the loaded list is used as the content to decode.
                var ver = arch.Merlin_Versiones.OrderBy(o=>o.IntIdVersion).LastOrDefault();
                if (arch.AlmacenadoDotNet && ver != null)
                {
                    // Stored content for schemas has two Base64 layers. The stored Base64 is
                    // unzipped into text that is itself Base64, and that text is decoded as UTF-8
                    // to get the JSON.
                    string unzipedSchema = Zipper.Unzip(Convert.FromBase64String(ver.Base64File));
                    var schemaS =
                    new String(Encoding.UTF8.GetChars(Convert.FromBase64String(unzipedSchema)));

                    schema = JsonConvert.DeserializeObject<EvvaRexSchema>(schemaS);

                    // Context is excluded when SaveSchema serializes, so it is restored here from
                    // the caller's connection.
                    schema.Context = dapperContext;
                }
                else
                {
                    try
                    {
                        // Files not flagged as stored by .NET, or with no version, go through the
                        // older-format conversion. Any exception there leaves schema null, which
                        // is what the caller receives. A successful conversion saves itself, so
                        // the next load of the same id takes the JSON branch above.
                        schema = await ConvertVfpToSchema(idArchivo, dapperContext);
                    }
                    catch (Exception)
                    {

                    }
                }

            }

            return schema;
        }

        public static async Task<EvvaRexSchema> GetSchemaTemplate(int idPlantilla, DapperContext context)
        {            
            EvvaRexSchema schema = null;            
            // A template id that CitasFuncs cannot find leads straight to the final return with a
            // null schema.
            var plantilla = await CitasFuncs.GetTemplateByIdAsync(idPlantilla, context);

            if(plantilla != null)
            {                
                using (DapperContext dpCx = Cx.Clone(context))
                {
                    // The literal '_SplitPoint_' column marks where the version columns start in
                    // each joined row. The left outer join keeps the file row even when it has no
                    // versions.
                    string cmd = 
                        @"select 
                            arc.*, 'ver' as _SplitPoint_ , 
                            ver.* 
                        from Merlin_Archivos as arc 
                            left outer join Merlin_Versiones as ver on ver.IntIdArchivo = arc.IntIdArchivo 
                        where arc.IntIdArchivo = @IntIdArchivo 
                        ";

                    var tmpArch = (await dpCx.FilesCx().QueryAsync<Merlin_Archivos>(cmd,new { IntIdArchivo = plantilla.StrArchivo })).FirstOrDefault();

                    if (tmpArch != null)
                    {
                        // Takes the version with the highest IntIdVersion, not necessarily the
                        // file's active version.
                        var ver = tmpArch.Merlin_Versiones.OrderBy(o=>o.IntIdVersion).LastOrDefault();
                        if (tmpArch.AlmacenadoDotNet && ver != null)
                        {
                            // This path unzips once and decodes the bytes with Encoding.Default,
                            // unlike the UTF-8 double decoding in GetSchema.
                            var schemaS =
                                Encoding.Default.GetString(Zipper.UnzipFileToBytes(ver.Base64File));


                            // Content that starts with exactly this XML declaration, spacing
                            // included, is converted as XML. Anything else is parsed as JSON.
                            if (!schemaS.StartsWith("<?xml version = \"1.0\" encoding=\"Windows-1252\" standalone=\"yes\"?>"))
                                schema = JsonConvert.DeserializeObject<EvvaRexSchema>(schemaS);
                            else
                                schema = EvvaRexSchemaConverter.XmlToSchema(schemaS,null,true,context);
                            // A schema built from a template starts at folio 1 and unsigned. It
                            // has no file id, so its first SaveSchema call creates a new file row.
                            schema.Folio = 1;
                            schema.Firmado = false;
                            schema.IdArchivo = null; //una nueva plantilla no tiene archivo
                        }
                        else
                        {
                            string xmlSchema;
                            // The template's XML is read through SqlBinaryHandler only on the
                            // first request for this template id. Later requests reuse the cached
                            // text, and the cache is searched linearly by IdPlantilla.
                            if (LoadedSchemas.FirstOrDefault(x => x.IdPlantilla == plantilla.NumIdPlantilla) == null)
                            {
                                //cargamos el string del xml actual
                                SqlBinaryHandler BinHandler = new SqlBinaryHandler();
                                xmlSchema = (await BinHandler.GetStringAsync(plantilla.StrArchivo, true)).XMLString;

                                LoadedSchemas.Add(new LoadedSchema { IdPlantilla = plantilla.NumIdPlantilla, XmlSchema = xmlSchema });
                            }
                            else
                            {
                                xmlSchema = LoadedSchemas.FirstOrDefault(x => x.IdPlantilla == plantilla.NumIdPlantilla).XmlSchema;
                            }
                            // Blank or whitespace XML produces an empty schema with an empty
                            // Sections collection instead of a conversion.
                            if (!xmlSchema.IsNullOrEmptyOrWhiteSpace())
                                schema = EvvaRexSchemaConverter.XmlToSchema(xmlSchema,null,true,context);
                            else
                            {
                                schema = new EvvaRexSchema(dpCx)
                                {
                                    Sections = new AsyncObservableCollection<EvvaRexSchemaSection>()
                                };
                            }


                            //se asignan propiedades
                            schema.RequiereFirma = plantilla.BitRequiereFirma;
                            // Only this branch copies RequiereFirma and ModoEncriptar from the
                            // template row. The JSON/XML branch above keeps whatever values the
                            // stored file holds.
                            schema.ModoEncriptar =  plantilla.IntModoEncriptar;
                            schema.Folio = 1;
                            schema.Firmado = false;
                            schema.IdArchivo = null; //una nueva plantilla no tiene archivo                        
                            // This branch returns here, while the branch above reaches the shared
                            // return at the end. Both return the schema they built.
                            return schema;
                        }
                    }
                    
                }
            }
            return schema;
        }

        public static async Task<EvvaRexSchema> ConvertVfpToSchema(string idArchivo, DapperContext context)
        {
            var binaryHandler = new SqlBinaryHandler();

            // A null result sends the method to the else branch, which only flags the file and
            // returns null.
            var parts = await binaryHandler.GetVFPSchemaParts(idArchivo, context);
            if (parts != null)
            {
                // The container XML names the file that holds the structure in its "strestruct"
                // tag. The structure XML and the container's data are combined by XmlToSchema.
                var structFileId = parts.Container.GetElementsByTagName("strestruct").Item(0).InnerText.Trim();
                var xmlSchema = (await binaryHandler.GetSchemaStringAsync(structFileId, context)).XMLString;
                
                EvvaRexSchema schema = EvvaRexSchemaConverter.XmlToSchema(xmlSchema, parts.Data,true,context);

                // Only bitrequierefirma tolerates a missing tag through the ?. operator. For the
                // other tags, a missing tag makes Item(0) null and the call throws, which
                // GetSchema's catch absorbs.
                schema.RequiereFirma = parts.Container.GetElementsByTagName("bitrequierefirma").Item(0)?.InnerText.StringToBool() ?? false;
                schema.ModoEncriptar = parts.Container.GetElementsByTagName("intmodoencriptar").Item(0).InnerText.GetIntFromString();
                schema.Folio = parts.Container.GetElementsByTagName("numfolio").Item(0).InnerText.GetIntFromString();
                schema.Firmado = parts.Container.GetElementsByTagName("bitfirmado").Item(0).InnerText.StringToBool() ?? false;
                schema.IdArchivo = idArchivo;


                // The converted schema is saved in the JSON format under the same IdArchivo. Later
                // loads of this id therefore read JSON instead of converting again.
                await SaveSchema(schema, context);

                return schema;
            }
            else
            {               

                // When no parts exist, the file is flagged AlmacenadoDotNet, and only that column
                // is updated. The next GetSchema call then takes the stored-version branch instead
                // of trying this conversion again.
                var archivo = await GetArchivoAsync(idArchivo, context);
                archivo.AlmacenadoDotNet = true;
                await context.Files.UpdateAsync(archivo, archivo.GetMemberNames(g => new { g.AlmacenadoDotNet }));

                return null;
            }
        }

        /// <summary>
        /// Carga los datos de la galería de grama y guarda el archivo como .hist y actualiza el ID del archivo de galeria de grama y la plantilla
        /// </summary>
        /// <param name="ListaGramas">Lista de gramas</param>
        /// <param name="IdArchivo"> ID del archivo de galería original</param>
        /// <returns></returns>
        public static async Task<GuardarGramasInfo> GuardarGaleriaGramas(string[] ListaGramas, string IdArchivo, DapperContext context)
        {           
            // The result carries the saved file id and the gallery template id read from the data
            // XML.
            GuardarGramasInfo InfoGuardar = new GuardarGramasInfo();
            UnicodeEncoding Unicode = new UnicodeEncoding();
            //Ajustes de la galería de imagenes para agregar los gramas
            //-------------------------------------------------------------------
            string IdContenedorGaleria = await Cache.GetParmAsync<string>("StrIdArchivoGaleriaGramas", Cx.Default());
            string IdContenedorGaleriaCampo = await Cache.GetParmAsync<string>("StrIdArchivoGaleriaGramasCampo", Cx.Default());

            SqlBinaryHandler Bh = new SqlBinaryHandler();
            // The header and the data document of the same container are loaded separately. The
            // data is edited first and then embedded back into the header.
            XmlDocument Envoltorio = await ArchivoFuncs.ObtenerArchivoHistoriaAsync(IdContenedorGaleria, HistoriaXmlType.CABECERA, false, context);
            XmlDocument Datos = await ArchivoFuncs.ObtenerArchivoHistoriaAsync(IdContenedorGaleria, HistoriaXmlType.DATOS, false, context);
            // The first element with the field's tag name has its content cleared. It then
            // receives a CDATA section holding only ListaGramas[0] converted by ImageToStrAsync,
            // so an empty array throws here.
            XmlNode Node = Datos.GetElementsByTagName(IdContenedorGaleriaCampo).Item(0);
            Node.InnerXml = string.Empty;
            Node.AppendChild(Datos.CreateCDataSection(await Bh.ImageToStrAsync(ListaGramas[0])));
            XmlNode NodeEnvoltorio = Envoltorio.GetElementsByTagName("txtdatos").Item(0);
            NodeEnvoltorio.InnerXml = string.Empty;
            // The edited data XML is embedded into the header's "txtdatos" element as Base64 of
            // its UTF-16 bytes, again wrapped in CDATA.
            NodeEnvoltorio.AppendChild(Envoltorio.CreateCDataSection(Convert.ToBase64String(Encoding.Unicode.GetBytes(Datos.OuterXml))));

            // The name is derived from the first image. For example, "C:\g\rx1.png" gives
            // "Historial_rx1.HIST".
            Merlin_Archivos info = new Merlin_Archivos
            {
                IntIdArchivo = IdArchivo,
                StrRuta = ".\\Historial\\",
                StrNombre = $"{"Historial"}_{Path.GetFileNameWithoutExtension(ListaGramas[0])}.HIST",
                StrDescripcion = "Gramas",
            };
            // The whole header document is saved as UTF-16 bytes under IdArchivo through
            // SqlBinaryHandler.SaveFile, not through SaveFileFromString.
            Byte[] UnicodeByte = Unicode.GetBytes(Envoltorio.OuterXml);
            var idArchivo = await Bh.SaveFile(info, UnicodeByte, context);
            InfoGuardar.IdArchivo = idArchivo;
            // "numidplantilla" is parsed as an integer with an es-CO culture whose decimal
            // separators are set to ".".
            System.Globalization.CultureInfo cultura = new System.Globalization.CultureInfo("es-CO");
            cultura.NumberFormat.CurrencyDecimalSeparator = ".";
            cultura.NumberFormat.NumberDecimalSeparator = ".";
            InfoGuardar.IdPlantillaGaleria = Convert.ToInt32(Datos.GetElementsByTagName("numidplantilla").Item(0).InnerText, cultura);
            return InfoGuardar;
        }
        /// <summary>
        /// Entrega el contenido de un documento XML bajo la forma de string
        /// </summary>
        /// <param name="Xmldoc">El documento a convertir</param>
        public static string XmlDocumentToString(XmlDocument Xmldoc)
        {
            // WriteTo copies the document node by node into the StringWriter, including any
            // declaration node it has, without adding indentation.
            StringWriter Sw = new StringWriter();
            XmlTextWriter Xtw = new XmlTextWriter(Sw);
            Xmldoc.WriteTo(Xtw);
            return Sw.ToString();
        }
        public static XmlDocument ObtenerArchivoHistoria(string IdArchivo, HistoriaXmlType tipo, bool GuardarEnDisco, DapperContext context)
        {
            // The active path is looked up with autoupdate false, which keeps RutaActiva from
            // calling back into this method. The document itself comes only from SqlBinaryHandler.
            string s = RutaActiva(IdArchivo, context, false);
            SqlBinaryHandler BinHandler = new SqlBinaryHandler();

            // HistoriaXmlType chooses which part of the stored history is returned, such as the
            // header (CABECERA) or the data (DATOS).
            var Doc = BinHandler.GetXmlDocument(IdArchivo, tipo);

            return Doc;
        }
        public static async Task<XmlDocument> ObtenerArchivoHistoriaAsync(string IdArchivo, HistoriaXmlType tipo, bool GuardarEnDisco, DapperContext context, bool utf7 = false)
        {
            // Like the synchronous version, autoupdate false here keeps RutaActivaAsync from
            // calling back into this method.
            string StrRuta = await RutaActivaAsync(IdArchivo, context, false);            

            SqlBinaryHandler BinHandler = new SqlBinaryHandler();
                
            // The utf7 flag is passed through to SqlBinaryHandler, which decodes the stored
            // content with it.
            var Doc = await BinHandler.GetXmlDocumentAsync(IdArchivo, tipo, utf7);
               
            return Doc;
            
        }

        public static async Task ConvertImageTo2020Format(ImageInfo image, DapperContext context)
        {
            var fileInfo = await GetArchivoAsync(image.FileId, context);
            // Files already normalized are left alone. SaveFileFromString sets Normalizado to
            // true, so a converted image is skipped on later calls.
            if (!fileInfo.Normalizado)
            {
                var bHdlr = new SqlBinaryHandler();
                // The image's current content is read through SqlBinaryHandler and written back
                // onto image.Base64Img, which the caller sees as a side effect.
                image.Base64Img = (await bHdlr.GetFileAsync(image.FileId, context)).GetBase64Async();
                // The decoded bytes are written to a temporary ".jpg" file. Saving that file
                // through SaveFileFromPath stores it as zipped Base64 and marks the row
                // normalized.
                string path = FileHelper.TemporalFile(image.FileId ?? "", "jpg").LocalPath;
                using (MemoryStream myStream = new MemoryStream(Convert.FromBase64String(image.Base64Img)))
                {
                    using (FileStream fileStream = File.Create(path))
                    {
                        myStream.Seek(0, SeekOrigin.Begin);
                        myStream.CopyTo(fileStream);
                    }
                }
                await SaveFileFromPath(fileInfo, path, context);
            }
        }

        public static async Task<Merlin_Archivos> GetArchivoAsync(string id, DapperContext context, bool incluirVersionActiva = false)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                if (incluirVersionActiva)
                {
                    // The join is on the active version id, and the '_SplitPoint_' alias marks
                    // where Dapper starts mapping columns into the second type, Merlin_Versiones.
                    string cmd =
                        @"select Merlin_Archivos.*, 
                        Merlin_Archivos.IntIdArchivo as _SplitPoint_,  
                        Merlin_Versiones.* 
                        from Merlin_Archivos left outer join Merlin_Versiones  
                        on Merlin_Archivos.IntIdVersionActiva = Merlin_Versiones.IntIdVersion
                        where Merlin_Archivos.IntIdArchivo = @IntIdArchivo ";

                    var arch = (await dpCx.Files.QueryAsync<Merlin_Archivos>(cmd,
                        new[] { typeof(Merlin_Archivos), typeof(Merlin_Versiones) },
                        (objects) =>
                        {
                            var archivo = (Merlin_Archivos)objects[0];
                            // Each joined row becomes a file whose Merlin_Versiones list holds
                            // exactly that one row's version.
                            archivo.Merlin_Versiones = new List<Merlin_Versiones> { (Merlin_Versiones)objects[1] };
                            return archivo;
                        },
                        new { IntIdArchivo = id }, null, true, "_SplitPoint_")).FirstOrDefault();
                    return arch;
                }

                // Without the flag only the file row is read, and its version list is not filled
                // by this call.
                return await dpCx.Files.Select<Merlin_Archivos>().Where(id, "IntIdArchivo").FirstOrDefaultAsync<Merlin_Archivos>();
            }
        }
        /// <summary>
        /// Synchronous twin of RutaActivaAsync with the same results: the stored path, or null when
        /// there is no row or any error occurs.
        /// </summary>
        public static string RutaActiva(string IdArchivo, DapperContext context, bool autoupdate = true)
        {
            string StrRuta = string.Empty;
            using (var dpCx = Cx.Clone(context))
            {
                try
                {
                    Merlin_RutasActivas Ruta = dpCx.Files.Select<Merlin_RutasActivas>().Where<Merlin_RutasActivas>(x => x.IntIdArchivo == IdArchivo).FirstOrDefault<Merlin_RutasActivas>();

                    if (Ruta != null)
                        StrRuta = Ruta.StrRutaActiva;
                    else
                        StrRuta = null;

                    if (StrRuta != null && autoupdate)
                    {
                        if (!File.Exists(StrRuta))
                        {
                            // ObtenerArchivoHistoria calls back here with autoupdate false, so
                            // this recursion stops after one level. The returned path is
                            // unchanged.
                            XmlDocument doc = ObtenerArchivoHistoria(IdArchivo, HistoriaXmlType.CABECERA, true, context);
                        }
                    }
                }
                catch (Exception)
                {

                }
                return StrRuta;
            }
        }
        public static async Task<EstadoProceso> DeleteFile(string idArchivo, DapperContext context)
        {
            bool canDelete = true;
            EstadoProceso estado = new EstadoProceso(canDelete);

            // The prefix before the first "-" is compared case-insensitively. Ids starting "Mer-"
            // may be deleted only when the "BitBdArchivosMerlin" parameter is true. Otherwise an
            // inconsistency is recorded and no delete runs.
            if (idArchivo.Split('-')[0].ToLower() == "mer")
            {
                if (!Cache.GetParm<bool>("BitBdArchivosMerlin", context))
                {
                    estado.AddInconsistencia("Guardar archivo ", Errors.ARCHIVOS_ArchivoMerlinNoSePuedeBorrar.Descripcion);
                    canDelete = false;
                }
            }

            if (canDelete)
            {
                using (var dpCx = Cx.Clone(context).FilesCx())
                {
                    try
                    {                        
                        // Dependent rows go first: client links, active paths under both id
                        // columns, and versions. The file row is deleted last.
                        var commando =
                        @"delete from Merlin_ArchivoXCliente where ArchivoIntIdArchivo = @IdArchivo " +
                        @"delete from Merlin_RutasActivas where IntIdArchivo = @IdArchivo " +
                        @"delete from Merlin_RutasActivas where IntIdArchivoActivo = @IdArchivo " +
                        @"delete from Merlin_Versiones where IntIdArchivo = @IdArchivo " +

                        @"delete from Merlin_Archivos where IntIdArchivo = @IdArchivo ";
                        await context.ExecuteAsync(commando, new { IdArchivo = idArchivo });

                    }
                    catch (Exception ex)
                    {
                        // A database error is recorded on the returned EstadoProceso together with
                        // the id and is not rethrown.
                        estado.AddInconsistencia("Verificar archivo", idArchivo,ex);
                    }
                }
            }

            return estado;
        }
        /// <summary>
        /// Reads the storage type from an id prefix of the form "Cloud(Type)-". For example,
        /// "Cloud(Image)-15" gives FileType.Image when that enum value exists, while "Mer-12" or an
        /// unknown type gives FileType.Merlin. An empty or all-dash id leaves an empty array, and
        /// indexing it throws.
        /// </summary>
        public static FileType GetFileTypeFromId(string id)
        {            
            string[] prefArray = id.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);

            if (prefArray[0].StartsWith("Cloud("))
            {
                string tipo = prefArray[0].Replace("Cloud(", "").Replace(")", "");
                if(Enum.TryParse(tipo,true, out FileType fileType))
                    return fileType;                
            }
            return FileType.Merlin;
        }
        /// <summary>
        /// Crea un archivo en el servidor, le coloca un ID y lo almacena en la BD
        /// </summary>
        /// <param name="type">Tipo de archivo (gráfico, reporte ssrs, txt, otros)</param>
        /// <param name="path">Ruta del archivo a subir</param>
        /// <param name="defaultPath">Ruta por defecto de merlin para este archivo</param>
        /// <param name="archDescription">Descripción por defecto para este archivo</param>
        /// <param name="crypt">Archivo encriptado?</param>
        /// <param name="fileId">Un archivo con id? si el archivo ya existe se regresa el mismo</param>
        /// <param name="context">Conexión por defecto</param>
        /// <returns>El id del archivo</returns>
        public static async Task<string> CreateFileAsync(DapperContext context, FileType type, string path, string defaultPath, string archDescription, bool crypt = false, string fileId = null, bool propagar = false)
        {
            // The name comes from the source path's file name. A null fileId makes the private
            // UpdateFileAsync generate a prefixed id, while an existing id updates that file
            // instead.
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

            // The type reaches the id generator only for new files. propagar makes
            // SaveFileFromString re-create the per-station links for the file.
            var idArchivo = await SaveFileFromPath(info, path, context, propagar, type);
            return idArchivo.Trim();
        }
        /// <summary>
        /// Stores the file's current local copy as new content, but only when the record exists, a
        /// local path can be built and the file is present there. Otherwise the call does nothing.
        /// </summary>
        public static async Task UpdateFileAsync(DapperContext context, string archivoId)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                // The record is read on the clone and passed to the InfoArchivo overload below,
                // which keeps its name, path, description and Crypted flag.
                InfoArchivo arch = await GetInfoArchivoAsync(archivoId, dpCx);
                if(arch != null)
                {
                    string ruta = RutaEnDisco(arch);
                    if(ruta != null)
                    {
                        if (File.Exists(ruta))
                        {
                            await UpdateFileAsync(dpCx, arch, ruta);
                        }
                    }                    
                }
            }            
        }
        /// <summary>
        /// Same as CreateFileAsync except that it always uses FileType.Merlin and never propagates
        /// to stations.
        /// </summary>
        public static async Task<string> UpdateFileAsync(DapperContext context, string fileId, string path, string defaultPath, string archDescription, bool crypt = false)
        {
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

            var idArchivo = await SaveFileFromPath(info, path, context);
            return idArchivo.Trim();
        }
        public static async Task<string> UpdateFileAsync(DapperContext context, InfoArchivo info, string path)
        {
            // IntIdVersionActiva is left at its default here because SaveFileFromString reads the
            // active version from the stored row for existing files.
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
        /// Guarda un archivo dado su path
        /// </summary>
        /// <param name="info">La info del archivo</param>
        /// <param name="path">La ruta del archivo</param>
        public static async Task<string> SaveFileFromPath(Merlin_Archivos info, string path, DapperContext context, bool propagar = false, FileType fileType = FileType.Merlin)
        {
            // A missing source file makes ZipFileFromPath return null. SaveFileFromString then
            // returns the id without writing anything, and with a null id that Trim call throws.
            string fileStr = ZipFileFromPath(path);
            return await SaveFileFromString(context, info, fileStr, propagar, fileType);
        }

        public static string ZipFileFromPath(string path)
        {
            if (ExisteArchivoEnRuta(path))
            {                
                // The whole file is read into memory and zipped into one Base64 string.
                return Zipper.ZipFileToBase64(File.ReadAllBytes(path));
            }

            return null;
        }      

        /// <summary>
        /// Writes the active content to the location built by RutaEnDisco. When no location can be
        /// built, nothing is written.
        /// </summary>
        public static string UnZipFileToPath(InfoArchivo info)
        {
            string path = RutaEnDisco(info);
            UnZipFileToPath(info, path);

            // These overloads return null in every case; their effect is the file written to disk.
            return null;
        }

        public static async Task<string> UnZipFileToPath(string id, string path, DapperContext context)
        {
            UnZipFileToPath(await GetInfoArchivoAsync(id, context), path);

            return null;
        }

        public static string UnZipFileToPath(InfoArchivo info, string path) {

            if (path != null)
            {               
                // File.WriteAllBytes throws when the target folder does not exist, and nothing
                // here creates it.
                File.WriteAllBytes(path, Zipper.UnzipFileToBytes(info.Base64File));             
            }
            return null;
        }

        public static async Task<string> SaveFileFromString(DapperContext context, Merlin_Archivos info, string data, bool propagar = false, FileType fileType = FileType.Merlin)
        {
            // Blank data stores nothing and just returns the trimmed id.
            if (data.IsNullOrEmptyOrWhiteSpace())            
                return info.IntIdArchivo.Trim();

            // Data may be several Base64 pieces joined by '~', and each piece must pass IsBase64.
            // This check runs outside the try, so the InvalidDataException reaches the caller,
            // with the whole data string in its message.
            string[] fileParts = data.Split(new char[] { '~' });
            foreach (var filePart in fileParts)
            {
                if (!filePart.IsBase64())
                    throw new InvalidDataException("ArchivoFuncs.SaveFileFromString(" + data + "), solo acepta cadenas en base 64");
            }


            try
            {
                // Every save marks the file as stored by .NET and stamps the current user and the
                // server time before the row is created or updated.
                info.AlmacenadoDotNet = true;
                info.StrUsuarioCrea = context.UserName;
                info.DatFechaCrea = await SrvFuncs.NowOnServerAsync(context);

                // info is replaced by the row that UpdateFileAsync returns. For a new file that
                // row's IntIdVersionActiva is the new numeric id, and for an existing file it is
                // the stored value.
                info = await UpdateFileAsync(info, context, fileType);
                

                if (info.Crypted)
                {
                    // Encryption runs on the Base64 text after the validity check, using two keys
                    // read from Cache, so the stored version holds the encrypted text.
                    data = AesCryptHelper.Crypt(data, await Cache.GetAsync<string>("AesPublicKey", context), await Cache.GetAsync<string>("AesPrivateKey", context));
                }

                var versionActiva = (double)info.IntIdVersionActiva;
                Merlin_Versiones ver = null;
                // With "VersionarArchivos" off, the file's highest existing version is overwritten
                // in place, and a new one is inserted only when none exist. With it on, a new
                // version is always inserted, numbered active + 1 when any versions exist. For
                // example, an active version 3 with versions present inserts version 4.
                if (!await Cache.GetParmAsync<bool>("VersionarArchivos", context))
                {
                    

                    var versiones = await context.Files.Select<Merlin_Versiones>().Where(info.IntIdArchivo, "IntIdArchivo").ToListAsync<Merlin_Versiones>();
                    ver = versiones.OrderBy(o => o.IntIdVersion).LastOrDefault();

                    if (ver != null)
                        versionActiva = ver.IntIdVersion;
                }
                else
                {
                    var contadorVersiones = await context.Files.SelectCount<Merlin_Versiones>().Where(info.IntIdArchivo, "IntIdArchivo").FirstOrDefaultAsync<int>();

                    if (contadorVersiones > 0)
                        versionActiva++;
                }

                // New-version path: a fresh version row is built and the file row is updated to
                // point at it.
                if (ver == null)
                {
                    Merlin_Versiones verNueva = new Merlin_Versiones()
                    {
                        IntIdArchivo = info.IntIdArchivo,
                        IntIdVersion = versionActiva,
                        BinFisico = new byte[0], //Las nuevas versiones van a guardarse en .Net en vez de SQL Server,
                        Base64File = data,
                        DatFecha = await SrvFuncs.NowOnServerAsync(context),
                        StrNombre = info.StrNombre
                    };


                    // The file row is read again so that only IntIdVersionActiva and Normalizado
                    // are written. The new version row is inserted after that update.
                    var archivo = await context.Files.Select<Merlin_Archivos>().Where(info.IntIdArchivo, "IntIdArchivo").FirstOrDefaultAsync<Merlin_Archivos>();                    

                    archivo.IntIdVersionActiva = (decimal)versionActiva;
                    archivo.Normalizado = true;
                    await context.Files.UpdateAsync(archivo, archivo.GetMemberNames(g => new { g.IntIdVersionActiva, g.Normalizado }));
                    await context.Files.InsertAsync(verNueva);
                }
                else
                {
                    // Overwrite path: only the content, the emptied binary column and the date are
                    // updated on the existing version.
                    ver.BinFisico = new byte[0]; //Las nuevas versiones van a guardarse en .Net en vez de SQL Server,
                    ver.Base64File = data;
                    ver.DatFecha = await SrvFuncs.NowOnServerAsync(context);

                    await context.Files.UpdateAsync(ver, ver.GetMemberNames(g => new { g.BinFisico, g.Base64File, g.DatFecha }));

                    // A bare Merlin_Archivos carrying only the key and two fields is enough,
                    // because the update is restricted to IntIdVersionActiva and Normalizado.
                    Merlin_Archivos arch = new Merlin_Archivos
                    {
                        IntIdArchivo = info.IntIdArchivo.Trim(),
                        IntIdVersionActiva = Convert.ToDecimal(ver.IntIdVersion),
                        Normalizado = true
                    };
                    await context.Files.UpdateAsync(arch, arch.GetMemberNames(g => new { g.IntIdVersionActiva, g.Normalizado }));
                }

                
                if (propagar)
                {
                    // The file's client links are deleted and then re-created as one row per
                    // distinct station name, each with 0 in its last column.
                    string ScriptPropagar =
                        @"delete from Merlin_Archivoxcliente where ArchivoIntIdArchivo = @IdArchivo
                    insert into Merlin_Archivoxcliente 
    	                select distinct @IdArchivo, StrNombreEstacion, 0 from Merlin_Estacion";

                    await context.Files.ExecuteAsync(ScriptPropagar, new { IdArchivo = info.IntIdArchivo.Trim() });
                }
                
            }
            catch (Exception ex)
            {
                // Errors from this point on are recorded on info.EstadoValidar and not rethrown,
                // so the caller still gets the id and has to check that state.
                info.EstadoValidar.AddInconsistencia("", "", ex);
            }

            return info.IntIdArchivo.Trim();
        }
        
        private static async Task<Merlin_Archivos> UpdateFileAsync(Merlin_Archivos info, DapperContext context, FileType fileType = FileType.Merlin)
        {
            try
            {
                DapperContext filesContext = context.Files;

                var fileId = info.IntIdArchivo;
                // The row is looked up by id. When none is found a new row is inserted, and when
                // one exists its metadata is updated.
                var archivo = await filesContext.Select<Merlin_Archivos>().Where(info.IntIdArchivo, "IntIdArchivo").FirstOrDefaultAsync<Merlin_Archivos>();
                if (archivo == null)
                {
                    //Único id para guardar archivos
                    //MER es para archivos internos
                    //Cl es para los archivos subidos en el uso de Merlin

                    bool acceptActualId = false;
                    if (info.IntIdArchivo != null)
                    {
                        // A new file keeps its given id only when that id starts with "MER"
                        // (case-insensitive) or contains "Cloud(". An id shorter than three
                        // characters makes Substring throw.
                        if (info.IntIdArchivo.Substring(0, 3).ToUpper() == "MER")
                            acceptActualId = true;
                        if (info.IntIdArchivo.Contains("Cloud("))
                            acceptActualId = true;
                    }

                    if (!acceptActualId)
                    {
                        // When "BitBdArchivosMerlin" is true the prefix is "Mer-" for
                        // FileType.Merlin or "Cloud(<type>)-" for other types; when it is false
                        // the prefix is "Cl-". The number is the highest IntIdArchivoNumero plus
                        // one. For example, a maximum of 2263 with FileType.Image gives
                        // "Cloud(Image)-2264".
                        var TipoArchivo = await Cache.GetParmAsync<bool>("BitBdArchivosMerlin", context) ? fileType == FileType.Merlin ? "Mer-" : $"Cloud({fileType})-" : "Cl-";
                        var id = await filesContext.SelectMax<Merlin_Archivos>("IntIdArchivoNumero").FirstOrDefaultAsync<decimal>();
                        id += 1;
                        fileId = TipoArchivo.Trim() + id.ToString().Trim();
                        info.IntIdArchivoNumero = id;
                        // The generated number also becomes IntIdVersionActiva, so
                        // SaveFileFromString creates the first version with that same number.
                        info.IntIdVersionActiva = id;
                    }

                    info.IntIdArchivo = fileId;
                    info.StrUsuarioCrea = context.UserName;
                    info.DatFechaCrea = await SrvFuncs.NowOnServerAsync(context);
                    await filesContext.InsertAsync(info);

                    return info;
                }


                // Name and description are overwritten only when the incoming values are non-null.
                // StrRuta and AlmacenadoDotNet are always replaced, and only these four columns
                // are written.
                archivo.StrNombre = info.StrNombre ?? archivo.StrNombre;
                archivo.StrRuta = info.StrRuta;
                archivo.StrDescripcion = info.StrDescripcion ?? archivo.StrDescripcion;
                archivo.AlmacenadoDotNet = info.AlmacenadoDotNet;

                await filesContext.UpdateAsync(archivo, archivo.GetMemberNames(g => new { g.StrNombre, g.StrRuta, g.StrDescripcion, g.AlmacenadoDotNet }));
                return archivo;
            }
            catch (Exception)
            {
                // The rethrow passes the exception on unchanged.
                throw;
            }
        }
        public static async Task<string> GetFileFromPathByType(FileType type, DapperContext context)
        {
            string idArchivo = null;
            // The dialog filter is limited to the type's allowed extensions, and a blank result or
            // a missing file returns null.
            var fileName = PlatformObjects.FileHelper.PickFile(GetOpendialogFilter(type), "Pick a file");


            if (!fileName.IsNullOrEmptyOrWhiteSpace())
            {
                if (File.Exists(fileName))
                {
                    // The description joins the file name without its extension, the current local
                    // time and the user name.
                    idArchivo = await CreateFileAsync(context, type, fileName, GetDefaultPathByFileType(type, fileName), $"{Path.GetFileNameWithoutExtension(fileName) }  { System.DateTime.Now } { context.UserName }");
                }
            }
            return idArchivo;
        }

        /// <summary>
        /// Builds a dialog filter from the type's allowed extensions. For example, Image gives
        /// "Image|*.png;*.bmp;*.jpg", and a type with no list gives the all-files filter.
        /// </summary>
        private static string GetOpendialogFilter(FileType type)
        {
            List<string> allowedFiles = GetAllowedFilesByFileType(type);
            if (allowedFiles.Count == 0)
                return "Todos los archivos|*.*";

            string filter = string.Empty;
            allowedFiles.ForEach(e => {
                // The first extension opens the filter with the type name and "|". Each following
                // one is appended after ";*".
                filter += string.IsNullOrEmpty(filter) ? $"{type}|*{e.Trim()}" : ";*" + e.Trim();
            });

            return filter;
        }

        private static string GetDefaultPathByFileType(FileType type, string filePath)
        {
            // Images go to the graphics folder. Every other type uses the UserFiles folder, which
            // has no trailing backslash.
            switch (type)
            {              
                case FileType.Image:
                    return @".\graphics\";
                default: return @".\UserFiles";
            }
        }     

        /// <summary>
        /// Extensions are stored with their leading dot. Types not listed get an empty list, which
        /// GetOpendialogFilter turns into the all-files filter.
        /// </summary>
        public static List<string> GetAllowedFilesByFileType(FileType type)
        {
            switch (type)
            {
                case FileType.Image: return new List<string> { ".png", ".bmp", ".jpg" };                
                case FileType.ReportsSSRS: return new List<string> { ".rdl", ".rdlc" };
                case FileType.Fortis: return new List<string> { ".frx", ".lbx" };
                default: return new List<string>();
            }
        }

        /// <summary>
        /// Obtiene los bytes de un archivo guardado almacenado, regresa nulo si hay alguna falla
        /// </summary>
        /// <param name="fileId"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<byte[]> GetBytesFromStoredFileByIdAsync(string fileId, DapperContext context)
        {
            // A null id, a missing file or a query error all produce null from GetInfoArchivoAsync
            // and therefore null here.
            var infoArchivo = await GetInfoArchivoAsync(fileId, context);
            if (infoArchivo == null)
                return null;
            // The active version is unzipped as stored, without a decryption step.
            return Zipper.UnzipFileToBytes(infoArchivo.Base64File);
        }

        public static void ValidarArchivo(Merlin_Archivos archivo)
        {
            // Each blank name, description or path records its own error on EstadoValidar. Nothing
            // is thrown, so callers read that state afterward.
            archivo.EstadoValidar.HandleError((archivo.StrNombre.IsNullOrEmptyOrWhiteSpace()), Errors.ARCHIVOS_NombreRequerido);
            archivo.EstadoValidar.HandleError((archivo.StrDescripcion.IsNullOrEmptyOrWhiteSpace()), Errors.ARCHIVOS_DescripcionRequerida);
            archivo.EstadoValidar.HandleError((archivo.StrRuta.IsNullOrEmptyOrWhiteSpace()), Errors.ARCHIVOS_RutaArchivoRequerida);

        }

        public static async Task<InfoArchivo> GetFileInfoByNameAndPath(string name, string path, DapperContext context)
        {
            InfoArchivo archivo = new InfoArchivo();
            DapperContext dpCx = context.Files;
            try
            {
                // The match is on the exact name and relative path and is joined to the active
                // version, so it returns that version's content.
                string cmd = @"SELECT A.IntIdArchivo, A.StrNombre, A.StrRuta, V.Base64File, A.Crypted, A.StrDescripcion, V.StrNombre as StrNombreFisico    
                                    FROM Merlin_Archivos AS A        
                                        INNER JOIN Merlin_Versiones AS V        
                                        ON A.IntIdArchivo = V.IntIdArchivo    
                                    WHERE(A.StrNombre = @Name and A.StrRuta = @Path and  a.IntIdVersionActiva = V.IntIdVersion) ";

                // No match yields null, while a query error returns the fresh instance below with
                // the error recorded. A caller can tell the two cases apart this way.
                archivo = (await dpCx.QueryAsync<InfoArchivo>(cmd, new { Name = name, Path = path })).FirstOrDefault();
                return archivo;
            }
            catch (Exception ex)
            {
                archivo.EstadoValidar.AddInconsistencia("", "",ex);
                return archivo;
            }
        }

        public static Task ImportUpdate(string path, DapperContext context)
        {            
            // The work is wrapped in a new Task that is not started here, so it runs only after a
            // caller starts it.
            return new Task(() =>
            {                
                // The file holds the zipped JSON list of InfoArchivo that
                // CrearPaqueteDeActualizacion writes.
                var updateInfo = (Zipper.FromZJson<List<InfoArchivo>>(File.ReadAllText(path)));

                foreach (var info in updateInfo)
                {
                    // Each entry is saved with propagar true, so every station is linked again.
                    // Each save is waited on synchronously inside the task.
                    SaveFileFromString(context,
                      new Merlin_Archivos() { IntIdArchivo = info.IntIdArchivo, StrNombre = info.StrNombre, StrDescripcion = info.StrDescripcion, StrRuta = info.StrRuta },
                      info.Base64File, true).GetAwaiter().GetResult();
                }
            });
           
        }

        public static async Task ImportUpdateTest(string path, DapperContext context)
        {
            var updateInfo = (Zipper.FromZJson<List<InfoArchivo>>(File.ReadAllText(path)));

            // Only the entry whose trimmed id equals this literal is imported, and each save is
            // awaited.
            foreach (var info in updateInfo.Where(x => x.IntIdArchivo.Trim() == "Cloud(ReportesVfp)-1867"))
            {
                await SaveFileFromString(context,
                  new Merlin_Archivos() { IntIdArchivo = info.IntIdArchivo, StrNombre = info.StrNombre, StrDescripcion = info.StrDescripcion, StrRuta = info.StrRuta },
                  info.Base64File, true);
            }
        }        
        public static async Task<bool> DescargarArchivo(string idArchivo, DapperContext context)
        {
            bool actualizado = false;
            InfoArchivo archivo = await GetInfoArchivoAsync(idArchivo, context);
            if (archivo != null)
            {
                try
                {
                    // The result is true once the write step completes without throwing, even when
                    // RutaEnDisco returns null and nothing is written.
                    UnZipFileToPath(archivo);
                    actualizado = true;
                }
                catch (Exception)
                {

                    //Archivo inválido
                }
            }
            return actualizado;
        }
        public static async Task<bool> CrearPaqueteDeActualizacion(DateTime fecha, string path, DapperContext context)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                // Packages are built only when connected to this specific database. Any other
                // database returns false.
                if(context.Cx.Database == "EvvaRexMerlin_Transaccional")
                {
                    // Selects the active version of every file whose version date is after the
                    // given date, ordered by id, including its content.
                    var cmd = @"SELECT DISTINCT TOP (100) PERCENT    V.IntIdArchivo,    V.IntIdVersion,    V.StrNombre,    A.StrDescripcion,    V.StrRutaOrigen as StrRutaFisica,    V.DatFecha,    A.strRuta,    V.Base64File,    A.Crypted,   V.StrNombre as StrNombreFisico
                                FROM  Merlin_Archivos AS A INNER JOIN Merlin_Versiones AS V
                                    ON A.IntIdArchivo = V.IntIdArchivo AND A.IntIdVersionActiva = V.IntIdVersion
                                WHERE V.DatFecha > @Fecha
                                ORDER BY V.IntIdArchivo ";

                    var package = (await dpCx.Files.QueryAsync<InfoArchivo>(cmd, new { Fecha = fecha })).ToList();
                    // An empty result returns false without creating a file. Otherwise the result
                    // of Zipper.ToZJsonFile is returned.
                    if (package.Count > 0)
                        return Zipper.ToZJsonFile(package, path);

                    return false;
                }
                return false;
                
            }
        }

        public static async Task<int> UpdateEvvaRexFolderFiles(EstadoProceso estado, bool checkVersion, DapperContext context, IProgreso progreso = null)
        {
            // A default ProgresoTarea is created so that progress calls below never hit a null.
            progreso = progreso ?? new ProgresoTarea();

            

            using (var dpCx = Cx.Clone(context))
            {
                int toUpdate = 0;
                // Publishing runs only against this specific database. Elsewhere the method
                // returns 0.
                if (context.Cx.Database == "EvvaRexMerlin_Transaccional")
                {
                    var exclusionsList = new List<string>() { "app.publish", ".pdb", ".winmd", ".xml", ".config", "EvvaRex.exe.WebView2" };
                    var excludedFolders = new List<string> { "EvvaRex.exe.WebView2", "app.publish" };
                    // A path is excluded when its extension is in the list (exact, case-sensitive
                    // match) or when it contains one of the excluded folder names anywhere.
                    bool Excluido(string ruta) {
                        bool excl1 = exclusionsList.Contains(Path.GetExtension(ruta));
                        bool excl2 = false;
                        foreach (var folder in excludedFolders)
                        {
                            excl2 = ruta.Contains(folder);
                            if (excl2)
                                break;
                        }

                        return excl1 || excl2;
                    }
                    var sourceDir = @"D:\Proyectos\Proyectos.Net\EvvaRex!\EvvaRex\EvvaRex\bin\Debug";


                    List<InfoArchivo> archivosPublicar = new List<InfoArchivo>();
                    // Walks the build folder recursively and records each file with a relative
                    // path under the given root.
                    GetInfoArchivosInDir(sourceDir, @"..\EvvaRex", archivosPublicar);
                    // The extra entries are flagged CopiarSiempre, which bypasses both the
                    // exclusion filter and the version comparison.
                    archivosPublicar.Add(new InfoArchivo() { IntIdArchivo = "Mer-1468", StrNombre = $"EvvaRex.exe.config", StrRuta = $@"..\EvvaRex\", StrRutaFisica = @"D:\Proyectos\Proyectos.Net\EvvaRex!\EvvaRex\EvvaRex\bin\Debug\EvvaRex.exe.config", CopiarSiempre = true });
                    archivosPublicar.Add(new InfoArchivo() { IntIdArchivo = null, StrNombre = $"evvarexmerlin.exe", StrRuta = $@".\updates\", StrRutaFisica = @"D:\Proyectos\Merlin_dllo\Trunk\Merlin\updates\evvarexmerlin.exe", CopiarSiempre = true });
                    archivosPublicar.Add(new InfoArchivo() { IntIdArchivo = null, StrNombre = $"MerlinAux.dll", StrRuta = $@"..\merlin\", StrRutaFisica = @"D:\Proyectos\Merlin_dllo\Trunk\Merlin\MerlinAux.dll", CopiarSiempre = true });
                    archivosPublicar.Add(new InfoArchivo() { IntIdArchivo = "Mer-253", StrNombre = $"veriver.exe", StrRuta = $@"..\merlin\", StrRutaFisica = @"D:\Proyectos\Proyectos.Net\EvvaRex!\EvvaRex\veriver\bin\Debug\veriver.exe", CopiarSiempre = true });
                    archivosPublicar.Add(new InfoArchivo() { IntIdArchivo = "Mer-2263", StrNombre = $"SQLite-net.dll", StrRuta = $@"..\EvvaRex\", StrRutaFisica = @"D:\Proyectos\Proyectos.Net\EvvaRex!\EvvaRex\EvvaRex\bin\Debug\SQLite-net.dll", CopiarSiempre = true });
                    archivosPublicar.Add(new InfoArchivo() { IntIdArchivo = null, StrNombre = $"EvvaRex.Launcher.exe", StrRuta = $@".\updates\", StrRutaFisica = @"D:\Proyectos\Proyectos.Net\EvvaRex!\EvvaRex\EvvaRex.Launcher\bin\Debug\EvvaRex.Launcher.exe", CopiarSiempre = true });
                    archivosPublicar.Add(new InfoArchivo() { IntIdArchivo = null, StrNombre = $"Dapper.dll", StrRuta = $@".\updates\", StrRutaFisica = @"D:\Proyectos\Proyectos.Net\EvvaRex!\EvvaRex\EvvaRex.Launcher\bin\Debug\Dapper.dll", CopiarSiempre = true });
                    archivosPublicar.Add(new InfoArchivo() { IntIdArchivo = null, StrNombre = $"Newtonsoft.Json.dll", StrRuta = $@".\updates\", StrRutaFisica = @"D:\Proyectos\Proyectos.Net\EvvaRex!\EvvaRex\EvvaRex.Launcher\bin\Debug\Newtonsoft.Json.dll", CopiarSiempre = true });

                    progreso.IniciarProgreso(archivosPublicar.Count(), "Verificando archivos por actualizar");

                    foreach (var file in archivosPublicar)
                    {
                        progreso.ActualizarProgreso(file.StrNombre);
                        // The counter counts files passed to UpdateIfNeeded, not files that were
                        // actually stored.
                        if (!Excluido(file.StrRutaFisica) || file.CopiarSiempre)
                        {
                            await UpdateIfNeeded(dpCx, file, checkVersion);
                            toUpdate++;
                        }
                    }
                }

                return toUpdate;
            }
        }

        private static async Task UpdateIfNeeded(DapperContext dpCx, InfoArchivo file, bool checkVersion)
        {
            //si es el exe principal se copia siempre                      
            if (Path.GetFileNameWithoutExtension(file.StrRutaFisica).StartsWith("EvvaRex"))
                file.CopiarSiempre = true;
            // The stored file is matched by name and relative path. A match supplies its id and
            // current content. Without one the id stays as given, and a null id creates a new file
            // row.
            var info = await ArchivoFuncs.GetFileInfoByNameAndPath(file.StrNombre, file.StrRuta, dpCx);

            //estos archivos siempre se publican,aunque no tengan versión
            if (info != null && ArchivosQueSiempreSeInlcuyen.Contains(info.IntIdArchivo.Trim()))
                file.CopiarSiempre = true;

            if (info != null)
            {
                file.IntIdArchivo = info.IntIdArchivo.Trim();
                file.Base64File = info.Base64File;
            }
            bool needed = true;

            //si existe el archivo base y es uno de los tipos que se validan por versión miramos la versión                        
            if (checkVersion && !file.CopiarSiempre && file.Base64File != null && VersionedFileTypes.Contains(Path.GetExtension(file.StrRutaFisica)))
            {
                var tmpPath = FileHelper.TemporalFile(Path.GetFileName(file.StrRutaFisica), null);
                File.WriteAllBytes(tmpPath.LocalPath, Zipper.UnzipFileToBytes(file.Base64File));
                string verBd = ArchivoFuncs.GetVersion(tmpPath.LocalPath);
                string verNuevo = ArchivoFuncs.GetVersion(file.StrRutaFisica);

                // Equal version strings skip the save, and two null versions also count as equal.
                needed = verBd != verNuevo;
            }

            //Si el archivo quedó marcado copiar siempre, o la version es diferente, actualiza la base datos
            if (needed)
                await UpdateFileAsync(dpCx, file.IntIdArchivo, file.StrRutaFisica, file.StrRuta, file.StrDescripcion);
        }

        /// <summary>
        /// Shared by UpdateIfNeeded and GetVersion. The entries include the leading dot and are
        /// matched case-sensitively.
        /// </summary>
        public static List<string> VersionedFileTypes = new List<string> { ".exe", ".dll" };
        /// <summary>
        /// Ids of stored files that UpdateIfNeeded always stores, whatever their version.
        /// </summary>
        public static List<string> ArchivosQueSiempreSeInlcuyen { get; set; } = new List<string>
        {
            "Mer-1550",
            "Mer-1452",
            "Mer-2281",
            "Mer-2282",
            "Mer-2283",
            "Mer-1572",
            "Mer-2424",
            "Mer-2425",
            "Mer-2426",
            "Mer-2247",
            "Mer-2246",
            "Mer-1820",
            "Mer-1733",
            "Mer-1857",
        };
        /// <summary>
        /// Returns null for extensions outside VersionedFileTypes and when reading the version
        /// throws.
        /// </summary>
        public static string GetVersion(string path)
        {
            try
            {
                if (VersionedFileTypes.Contains(Path.GetExtension(path)))
                {
                    var version = PlatformObjects.FileVersionProvider.GetVersion(path);
                    return version;
                }
            }
            catch (Exception)
            {
            }
            return null;

        }

        public static bool CreateDirs(string path)
        {
            // A path without an extension is treated as a folder, and one with an extension as a
            // file inside its folder. For example, "C:\a\b" creates that folder, while
            // "C:\a\b.txt" creates "C:\a".
            string dir = Path.GetExtension(path) == string.Empty ? path : Path.GetDirectoryName(path);
            Directory.CreateDirectory(dir);
            // The result is always true, and a failure to create the folder throws instead.
            return true;

        }

        private static string RutaEnDisco(InfoArchivo archivo)
        {
            try
            {
                // Paths starting with "..\" resolve against LanretixDir directly. All others
                // resolve under LanretixDir\Merlin after removing ".\". For example, ".\reports\"
                // with "a.frx" becomes LanretixDir\Merlin\reports\a.frx.
                return archivo.StrRuta.StartsWith("..\\")
               ? Path.Combine(PlatformObjects.LanretixDir, archivo.StrRuta.Replace("..\\", ""), archivo.StrNombreFisico)
               : Path.Combine(PlatformObjects.LanretixDir, "Merlin", archivo.StrRuta.Replace(".\\", ""), archivo.StrNombreFisico);
            }
            catch (Exception ex)
            {
                // Errors are logged to the console and the method returns null, which callers
                // treat as no local path.
                ConsoleFuncs.WriteError("ArchivoFuncs.RutaEnDisco(" +archivo.IntIdArchivo.Trim() +": "+ archivo.StrRuta.Trim() +" : "+ archivo.StrNombreFisico.Trim() +")");
                ConsoleFuncs.WriteError(ex.Message);                
            }
            return null;
        }

        public static async Task<List<InfoArchivo>> GetFilesToSync(DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // Returns this machine's pending files, the link rows with BitActualizado 0,
                // joined to their active version. Base64File is returned empty, so content has to
                // be read separately by id.
                var cmd = 
                    @"SELECT ltrim(rtrim(A.IntIdArchivo)) as IntIdArchivo, A.StrNombre, A.StrRuta, '' as Base64File, 
                        A.Crypted, A.StrDescripcion, A.Normalizado , V.StrNombre as StrNombreFisico
                        FROM Merlin_Archivos AS A with(nolock) 
                            INNER JOIN Merlin_Versiones AS V with(nolock)
                        ON A.IntIdArchivo = V.IntIdArchivo AND A.IntIdVersionActiva = V.IntIdVersion
                        INNER JOIN Merlin_ArchivoXCliente AS C with(nolock) ON A.IntIdArchivo = C.ArchivoIntIdArchivo 
                        WHERE (C.ClienteIntIdCliente = @ClienteIntIdCliente) AND(C.BitActualizado = 0)";
                // The client key is the machine name, the same key that RevisarArchivosParaMigrar
                // writes.
                var archivos = (await dpCx.QueryAsync<InfoArchivo>(cmd, new { ClienteIntIdCliente = Environment.MachineName })).ToList();
                return archivos;
            }
        }
        public static async Task<List<InfoArchivo>> GetFrReportsToSync(bool getAll,DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // Restricts the query to files whose id contains "ReportesFR".
                var cmd =
                    @"SELECT ltrim(rtrim(A.IntIdArchivo)) as IntIdArchivo, A.StrNombre, A.StrRuta, '' as Base64File, 
                        A.Crypted, A.StrDescripcion, A.Normalizado , V.StrNombre as StrNombreFisico
                        FROM Merlin_Archivos AS A with(nolock) 
                            INNER JOIN Merlin_Versiones AS V with(nolock)
                        ON A.IntIdArchivo = V.IntIdArchivo AND A.IntIdVersionActiva = V.IntIdVersion
                        INNER JOIN Merlin_ArchivoXCliente AS C with(nolock) ON A.IntIdArchivo = C.ArchivoIntIdArchivo 
                        WHERE (C.ClienteIntIdCliente = @ClienteIntIdCliente) and A.IntIdArchivo like '%ReportesFR%' ";
                // With getAll the pending filter is dropped and every linked report is returned.
                if (!getAll)
                    cmd += " AND(C.BitActualizado = 0) ";


                try
                {
                    var archivos = (await dpCx.Files.QueryAsync<InfoArchivo>(cmd, new { ClienteIntIdCliente = Environment.MachineName })).ToList();
                    return archivos;
                }
                catch (Exception ex)
                {
                    // A query error is posted to the import notification, and the method returns
                    // null instead of throwing.
                    await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.AddInconsistences(LocalNotificationFuncs.Get(Notification.ImportingReports,context), ex));
                }
                return null;                
            }
        }
        
        public static async Task GetFrReportsForDesktopAsync(bool getAll ,DapperContext context, NotificationInfo notification = null)
        {
            // A notification is created when none is passed. Its title and description are set
            // before any work starts.
            notification = notification ?? LocalNotificationFuncs.Get(Notification.ImportingReports, context);
            await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.ChangeDescriptionTo(LocalNotificationFuncs.NewTitle(notification, "Actualizar reportes locales"), "Actualizando reportes locales"));
            string runningDir = string.Empty;
            bool someErrors = false;
            // Sets runningDir to the temporary folder and makes sure its "reports" subfolder
            // exists.
            void GetRunningDir()
            {
                runningDir = MySettings.TemporalDir;

                string dir = Path.Combine(runningDir, "reports");

                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);
            }
            // A leading ".\" is removed so the relative path lands under runningDir. For example,
            // ".\reports\" gives runningDir\reports\, and a rooted StrRuta is returned by
            // Path.Combine as-is.
            string GetLocalDir(InfoArchivo info)
            {
                //Si la ruta remota es relativa a merlin, la convertimos a la ruta local
                var tempRuta = info.StrRuta.StartsWith(@".\") ? info.StrRuta.Substring(2, info.StrRuta.Length - 2) : info.StrRuta;
                return Path.Combine(runningDir, tempRuta);
            }
            // A logo is renamed to the name from ReportFuncs and redirected to ".\imagenes\", so
            // it is written as runningDir\imagenes\<name>. A null info is skipped.
            async Task ConvertLogo(InfoArchivo info, string logoName)
            {
                if (info != null)
                {
                    info.StrNombreFisico = logoName;
                    info.StrNombre = logoName;
                    info.StrRuta = @".\imagenes\";
                    info.StrRutaFisica = @".\imagenes\";

                    await ConvertToDiskAsync(info);                    
                }
            }
            // A record without content adds an inconsistency to the notification and sets
            // someErrors. Other records are unzipped into their local folder, which is created
            // first.
            async Task ConvertToDiskAsync(InfoArchivo info)
            {
                if (info != null)
                {
                    var copyToDiskState = new Validable();
                    string path = GetLocalDir(info);
                    FileHelper.MakeDir(path);
                    copyToDiskState.HandleError(info.Base64File.IsNullOrEmptyOrWhiteSpace(), Errors.ARCHIVOS_ArchivoSinContenido, new object[] { info.StrNombreFisico });
                    if (info.Base64File.IsNullOrEmptyOrWhiteSpace())
                    {
                        someErrors = true;
                        await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.AddInconsistences(notification, copyToDiskState));
                        
                    }
                    else
                        File.WriteAllBytes(Path.Combine(path, info.StrNombreFisico), Zipper.UnzipFileToBytes(info.Base64File));
                    
                }
            }

            // This must run before any GetLocalDir call, because runningDir starts empty.
            GetRunningDir();

            var reports = await GetFrReportsToSync(getAll, context);

            // A failed query leaves the notification as it is and ends the method.
            if (reports == null)
                return;


            foreach (var report in reports)
            {
                await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.ChangeDescriptionTo(notification, report.StrNombre));
                // The sync list has empty content, so the full record with its active version is
                // fetched for each report.
                var info = await ArchivoFuncs.GetInfoArchivoAsync(report.IntIdArchivo, context);
                await ConvertToDiskAsync(info);
            }

            // The two company logos are identified by parameters holding their file ids.
            List<string> logos = new List<string>
            {
                await Cache.GetParmAsync<string>("StrLogoEmpresaIdArchivo", context),
                await Cache.GetParmAsync<string>("StrLogo2EmpresaIdArchivo", context),
            };

            await ConvertLogo(await ArchivoFuncs.GetInfoArchivoAsync(logos[0], context), await ReportFuncs.GetLogoPath(context));
            await ConvertLogo(await ArchivoFuncs.GetInfoArchivoAsync(logos[1], context), await ReportFuncs.GetLogo2Path(context));


            // With errors the notification stays open so they can be read. Without them it is
            // marked ended and flagged for deletion. Both get a manual close command.
            if (someErrors)
                await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.AddManualCloseCommand(LocalNotificationFuncs.ChangeDescriptionTo(notification, "Importar reportes finalizado!!!")));
            else
                await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.AddManualCloseCommand(LocalNotificationFuncs.ChangeToEndedAndMarkToDelete(notification, "Importar reportes finalizado!!!")));
        }

        public static async Task MigrarArchivosFormato2020(DapperContext context)
        {
            // An extensionless file counts as ".HIST" when the appointment-detail view references
            // it as a history XML. Otherwise its type stays blank.
            async Task<string> TipoArchivo(InfoArchivo archivo, string tipo)
            {
                //Los archivos sin extensión pueden ser parte del historial de pacientes
                if (tipo.IsNullOrEmptyOrWhiteSpace())
                {
                    Merlin_Citas_Detalle_Archivos existeEnHistorialPacientes = await context.Select<Merlin_vw_Citas_Detalle_Archivos>().Where<Merlin_vw_Citas_Detalle_Archivos>(x => x.StrArchivoHistorialXML == archivo.IntIdArchivo).FirstOrDefaultAsync<Merlin_Citas_Detalle_Archivos>();
                    tipo = existeEnHistorialPacientes == null ? "" : ".HIST";
                }
                return tipo;
            }
            // A file can be converted when it exists locally or counts as a history, since
            // histories are rebuilt from stored data instead of from disk.
            async Task<bool> SePuedeConvertir(InfoArchivo archivo)
            {
                string ruta = RutaEnDisco(archivo);
                string tipo = Path.GetExtension(ruta).ToUpper();
                tipo = await TipoArchivo(archivo, tipo);
                return ExisteArchivoEnRuta(ruta) || tipo == ".HIST";
            }
            // Files used as a template's StrArchivo (compared trimmed and lowercase) are skipped.
            // Other histories are converted and saved by ConvertVfpToSchema on a cloned
            // connection.
            async Task ConvertirHistoria(InfoArchivo archivo)
            {
                DateTime startDate = DateTime.Now;
                string cmd = "select * from Merlin_Plantillas where lower(ltrim(rtrim(StrArchivo))) = @IdArchivo ";
                var plantilla = (await context.QueryAsync<Merlin_Plantillas>(cmd, new { IdArchivo = archivo.IntIdArchivo.Trim().ToLower() })).FirstOrDefault();
                if (plantilla == null)
                {
                    var schema = await ConvertVfpToSchema(archivo.IntIdArchivo.Trim(), Cx.Clone(context));
                }
                DateTime endDate = DateTime.Now;
                TimeSpan ts = endDate - startDate;
                // ts.Seconds is only the seconds part of the elapsed time, not the total.
                Console.WriteLine($"\r Ok {archivo.IntIdArchivo.Trim().PadRight(10)} ({ts.Seconds})' Historia Clinica {archivo.StrNombreFisico}");
            }
            async Task GuardarArchivo(InfoArchivo archivo, string ruta)
            {
                // Stores the local copy as the file's new content. StrNombre is not set, so the
                // stored name is kept.
                await SaveFileFromPath(new Merlin_Archivos { IntIdArchivo = archivo.IntIdArchivo.Trim(), StrRuta = archivo.StrRuta, StrDescripcion = archivo.StrDescripcion, Crypted = archivo.Crypted }, ruta, context);
                Console.WriteLine("\r Ok " + archivo.IntIdArchivo.Trim().PadRight(10) + " " + ruta);
            }
            async Task Convertir(InfoArchivo archivo, string ruta)
            {
                string tipo = Path.GetExtension(ruta).ToUpper();
                tipo = await TipoArchivo(archivo, tipo);
                if (tipo == ".HIST")
                    await ConvertirHistoria(archivo);
                else
                    await GuardarArchivo(archivo, ruta);
            }

            //Las cosas se van a hacer manualmente porque estamos usando parte de la capa de negocio
            if (!await Cache.GetParmAsync<bool>("ArchivosMigradosFormato2020", context))
            {
                using (var conn = Cx.CloneOrDefault(context))
                {

                    //Preparando la migración
                    await PrepararMigracion(conn);

                    // On the specific database, ids starting "Cl-" are skipped. Elsewhere,
                    // versions whose name ends in ".hist" are skipped.
                    string cmd = context.Cx.Database == "EvvaRexMerlin_Transaccional"
                        ? @"SELECT A.IntIdArchivo , V.Base64File, A.StrRuta,V.StrNombre, A.StrDescripcion, A.Crypted, A.Normalizado, V.StrNombre as StrNombreFisico    FROM   Merlin_Archivos AS A INNER JOIN Merlin_Versiones AS V ON A.IntIdArchivo = V.IntIdArchivo AND A.IntIdVersionActiva = V.IntIdVersion    WHERE(A.IntIdArchivo NOT LIKE 'Cl-%') "
                           : @"SELECT A.IntIdArchivo , V.Base64File, A.StrRuta,V.StrNombre, A.StrDescripcion, A.Crypted, A.Normalizado, V.StrNombre as StrNombreFisico 
	                            FROM  Merlin_Archivos AS A INNER JOIN Merlin_Versiones AS V ON A.IntIdArchivo = V.IntIdArchivo AND A.IntIdVersionActiva = V.IntIdVersion 
	                              WHERE V.StrNombre not like '%.hist' ";


                    //Conseguimos los archivos y empezamos a convertirlos, si lo convertimos lo dejamos en el mismo directorio
                    Console.WriteLine("Consultando archivos");
                    var info = await context.Files.QueryAsync<InfoArchivo>(cmd);
                    var archivos = info.ToList();

                    Console.WriteLine($"{archivos.Count()}, Archivos para convertir.");


                    // Any file missing locally is marked for download on this machine. In that
                    // case the method stops without converting anything.
                    var archivosSinDescargar = await RevisarArchivosParaMigrar(archivos, context);
                    if (archivosSinDescargar.Count() > 0)
                    {
                        Console.ForegroundColor = ConsoleColor.Red;
                        Console.WriteLine($"Existen {archivosSinDescargar.Count()}, Archivos para descargar. No puedo continuar, debes abrir Merlin para que se descarguen y volvera a intentar");
                        Console.ForegroundColor = ConsoleColor.White;
                    }

                    if (archivosSinDescargar.Count() == 0)
                    {
                        decimal index = 0;
                        decimal total = archivos.Count();
                        foreach (var archivo in archivos)
                        {
                            index++;
                            string ruta = RutaEnDisco(archivo);
                            // Progress uses decimals. For example, 5 of 200 gives 2.5, shown as
                            // "2.5" by the G2 format.
                            Console.Write($"Convirtiendo {index} de {total} [{((index / total) * 100).ToString("G2")}%]");
                            if (await SePuedeConvertir(archivo))
                            {
                                await Convertir(archivo, ruta);
                            }
                            else
                            {
                                ConsoleFuncs.WriteError("\rArchivo NO se pudo convertir " + ruta);
                            }

                        }

                        Console.WriteLine($"{total} Archivos convertidos.");

                    }
                }
            }

        }

        /// <summary>
        /// Same preparation and download check as the full migration, but limited to the given ids.
        /// Files are saved only when present on disk, and no history conversion is done.
        /// </summary>
        public static async Task MigrarArchivosFormato2020(List<string> ids, DapperContext context)
        {

            //Las cosas se van a hacer manualmente porque estamos usando parte de la capa de negocio
            if (!await Cache.GetParmAsync<bool>("ArchivosMigradosFormato2020", context))
            {
                using (var conn = Cx.CloneOrDefault(context))
                {

                    //Preparando la migración
                    await PrepararMigracion(conn);

                    // Unlike the full migration, the query for other databases has no ".hist"
                    // filter. The id filter below does the narrowing.
                    string cmd = context.Cx.Database == "EvvaRexMerlin_Transaccional"
                        ? @"SELECT A.IntIdArchivo , V.Base64File, A.StrRuta,V.StrNombre, A.StrDescripcion, A.Crypted, A.Normalizado, V.StrNombre as StrNombreFisico    FROM   Merlin_Archivos AS A INNER JOIN Merlin_Versiones AS V ON A.IntIdArchivo = V.IntIdArchivo AND A.IntIdVersionActiva = V.IntIdVersion    WHERE(A.IntIdArchivo NOT LIKE 'Cl-%') "
                           : @"SELECT A.IntIdArchivo , V.Base64File, A.StrRuta,V.StrNombre, A.StrDescripcion, A.Crypted, A.Normalizado, V.StrNombre as StrNombreFisico 
                                FROM  Merlin_Archivos AS A INNER JOIN Merlin_Versiones AS V ON A.IntIdArchivo = V.IntIdArchivo AND A.IntIdVersionActiva = V.IntIdVersion ";


                    //Conseguimos los archivos y empezamos a convertirlos, si lo convertimos lo dejamos en el mismo directorio
                    Console.WriteLine("Consultando archivos");
                    var info = await context.Files.QueryAsync<InfoArchivo>(cmd);
                    var archivos = info.ToList();
                    // Ids are compared after trimming, so the list must hold trimmed ids.
                    archivos = archivos.Where(x => ids.Contains(x.IntIdArchivo.Trim())).ToList();
                    Console.WriteLine($"{archivos.Count()}, Archivos para convertir.");


                    var archivosSinDescargar = await RevisarArchivosParaMigrar(archivos, context);
                    if (archivosSinDescargar.Count() > 0)
                    {
                        Console.ForegroundColor = ConsoleColor.Red;
                        Console.WriteLine($"Existen {archivosSinDescargar.Count()}, Archivos para descargar. No puedo continuar, debes abrir Merlin para que se descarguen y volvera a intentar");
                        Console.ForegroundColor = ConsoleColor.White;
                    }


                    if (archivosSinDescargar.Count() == 0)
                    {
                        decimal index = 0;
                        decimal total = archivos.Count();
                        foreach (var archivo in archivos)
                        {
                            index++;
                            string ruta = RutaEnDisco(archivo);
                            Console.Write($"Convirtiendo {index} de {total} [{((index / total) * 100).ToString("G2")}%]");
                            if (ExisteArchivoEnRuta(ruta))
                            {
                                await SaveFileFromPath(new Merlin_Archivos { IntIdArchivo = archivo.IntIdArchivo.Trim(), StrRuta = archivo.StrRuta, StrDescripcion = archivo.StrDescripcion, Crypted = archivo.Crypted }, ruta, context);
                                Console.WriteLine("\r Ok " + archivo.IntIdArchivo.Trim().PadRight(10) + " " + ruta);
                            }
                            else
                            {
                                var color = Console.ForegroundColor;
                                Console.ForegroundColor = ConsoleColor.Red;
                                Console.WriteLine("\rArchivo NO encontrado " + ruta);
                                Console.ForegroundColor = color;
                            }
                        }

                        Console.WriteLine($"{total} Archivos convertidos.");

                    }
                }
            }
        }

        public static bool ExisteArchivoEnRuta(string path)
        {
            try
            {
                // Any exception is logged with the path and counted as not existing.
                return File.Exists(path);
            }
            catch (Exception ex)
            {
                ConsoleFuncs.WriteError(path);
                ConsoleFuncs.WriteError(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Las nuevas versiones de Merlin Desktop son capaces de grabar los archivos en SQL Server
        /// Versiones anteriores solo grababan los paths en SQL Server
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private static async Task PrepararMigracion(DapperContext context)
        {
            //Preparando los archivos            
            var cmd =
                @" update Merlin_Archivos set StrRuta = '.\Updates' where StrRuta = '\Merlin\Updates' 
                 update Merlin_ArchivoXCliente set BitActualizado = 1 where BitActualizado = 0 
                  delete from Merlin_Versiones where IntIdArchivo in (select IntIdArchivo from Merlin_Archivos where StrRuta = '.\Graphics\Editor') 
                  delete from Merlin_Archivos  where IntIdArchivo in (select IntIdArchivo from Merlin_Archivos where StrRuta = '.\Graphics\Editor') ";

            await context.Files.ExecuteAsync(cmd, null, 0);
        }       
        /// <summary>
        /// Returns the files that are neither on disk, nor a ".hist", nor a patient-history file.
        /// Each of them gets this machine's client link set to BitActualizado false so it will be
        /// downloaded.
        /// </summary>
        private static async Task<List<InfoArchivo>> RevisarArchivosParaMigrar(List<InfoArchivo> todosLosArchivos, DapperContext context)
        {
            //Es importante que no existan archivos sin descargar, porque si alguien en el camino hace cambios en archivos
            //que no hemos descargado, no se va a dar cuenta que el archivo hay que descargarlo.
            //En estas tablas aparecen los archivos que estan pendientes

            string idCLiente = Environment.MachineName;
            List<InfoArchivo> archivosSinDescargar = new List<InfoArchivo>();
            int primero = 0;

            // Sorting by path and physical name only orders the console listing.
            foreach (var archivo in todosLosArchivos.OrderBy(o => o.StrRuta).ThenBy(o => o.StrNombreFisico))
            {
                Merlin_Citas_Detalle_Archivos existeEnHistorialPacientes = null;
                //Este caso no puede tener extensión para que pueda entrar en al historia
                if (Path.GetExtension(archivo.StrNombreFisico).IsNullOrEmptyOrWhiteSpace())
                {
                    //Este será el historial de pacientes

                    //A) El archivo es parte del xml que se envia a velneo el campo que debe corresponder es StrUnicoHistorialXML, estos son por cita
                    //subidos a la tabla Merlin_Citas_Detalle_Archivos de esta forma sabemos que es parte del historial de pacientes
                    //la id del archivo es IntIdArchivo
                    existeEnHistorialPacientes = await context.Select<Merlin_vw_Citas_Detalle_Archivos>().Where<Merlin_vw_Citas_Detalle_Archivos>(x => x.StrArchivoHistorialXML == archivo.IntIdArchivo).FirstOrDefaultAsync<Merlin_Citas_Detalle_Archivos>();                    
                }

                string ruta = RutaEnDisco(archivo);

                //Miramos si el archivo existe físicamente
                if (!File.Exists(ruta) && Path.GetExtension(archivo.StrNombreFisico).ToUpper() != ".HIST" && existeEnHistorialPacientes == null)
                {
                    
                    // The warning banner is printed once, before the first missing file.
                    if (primero == 0)
                    {
                        Console.BackgroundColor = ConsoleColor.White;
                        Console.ForegroundColor = ConsoleColor.Red;
                        Console.WriteLine("===================================================================================");
                        Console.WriteLine("Estos archivos no han sido descargado en este equipo, y se marcarán para descarga: ");
                        Console.WriteLine("===================================================================================");
                        primero = 1;
                    }

                    Console.WriteLine($"({archivo.IntIdArchivo.Trim().PadRight(10)}) {ruta}");

                    var existe = (await context.Files.QueryAsync<Merlin_ArchivoXCliente>(@"select *
                                                                                            from Merlin_ArchivoXCliente
                                                                                            where ArchivoIntIdArchivo = @ArchivoIntIdArchivo and ClienteIntIdCliente = @ClienteIntIdCliente",
                                                                                            new { ClienteIntIdCliente = idCLiente, ArchivoIntIdArchivo = archivo.IntIdArchivo.Trim() })).FirstOrDefault();
                    // A missing link row is inserted as pending. An existing one has only its
                    // BitActualizado column set to false.
                    if (existe == null)
                    {
                        try
                        {
                            await context.Files.InsertAsync(new Merlin_ArchivoXCliente
                            {
                                ArchivoIntIdArchivo = archivo.IntIdArchivo,
                                ClienteIntIdCliente = idCLiente,
                                BitActualizado = false
                            });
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

            // When nothing was missing, a success banner is printed instead, and the console
            // colors are then reset.
            if (primero == 0)
            {
                Console.BackgroundColor = ConsoleColor.White;
                Console.ForegroundColor = ConsoleColor.Blue;
                Console.WriteLine("===================================================================================");
                Console.WriteLine("Todos los archivos están descargados, ahora los vamos a convertir al fromato 2020  ");
                Console.WriteLine("===================================================================================");
                primero = 1;
            }


            Console.BackgroundColor = ConsoleColor.Black;
            Console.ForegroundColor = ConsoleColor.White;
            Console.WriteLine("");
            return archivosSinDescargar;
        }       
        /// <summary>
        /// Legacy
        /// </summary>
        /// <param name="path"></param>
        public static void CleanDirectory(string path)
        {
            if (Directory.Exists(path))
            {
                DirectoryInfo di = new DirectoryInfo(path);

                foreach (FileInfo file in di.GetFiles())
                {
                    file.Delete();
                }
                foreach (DirectoryInfo subDirectory in di.GetDirectories())
                {
                    subDirectory.Delete(true);
                }
            }               
        }
        public static void GetInfoArchivosInDir(string path, string relativePath, List<InfoArchivo> infoDir)
        {
            // Results are added to the list passed by the caller, which fills it recursively
            // across subfolders.
            infoDir = infoDir ?? new List<InfoArchivo>();
            string[] files = Directory.GetFiles(path);

            foreach (string s in files)
            {
                // Each file records its name, the relative folder from Combine and its full local
                // path, with no id.
                infoDir.Add(new InfoArchivo()
                {
                    IntIdArchivo = null,
                    StrNombre = Path.GetFileName(s),
                    StrRuta = Combine(relativePath, string.Empty),
                    StrRutaFisica = s
                });
            }

            string[] dirs = Directory.GetDirectories(path);
            foreach (string dir in dirs)
            {
                // The subfolder's relative part comes from removing the parent path. For example,
                // with parent "C:\b" and root "..\X", "C:\b\sub" gives "..\X\sub\".
                GetInfoArchivosInDir(dir, Combine(relativePath, dir.Replace(path, "")), infoDir);
            }
        }

        private static string Combine(string relativePath, string folderPath)
        {
            // Both parts are joined with a single backslash and the result always ends in one.
            // ("..\EvvaRex", "\sub") gives "..\EvvaRex\sub\".
            relativePath = relativePath.EndsWith(@"\") ? relativePath : relativePath + @"\";
            // A blank folder part adds nothing, so ("..\X", "") gives "..\X\".
            if (!folderPath.IsNullOrEmptyOrWhiteSpace())
                folderPath = folderPath.StartsWith(@"\") ? folderPath.Substring(1, folderPath.Length - 1) : folderPath;
            string r = relativePath + folderPath;
            return r.EndsWith(@"\") ? r : r + @"\";
        }

        /// <summary>
        /// One cached entry in LoadedSchemas: a template id and the XML text read for it.
        /// </summary>
        private class LoadedSchema
        {
            public int IdPlantilla { get; set; }
            public string XmlSchema { get; set; }
        }
    }       
}
