using Newtonsoft.Json;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace EvvaRex.BussinessObjects.FilesBO.Schema
{
    public class EvvaRexSchemaConverter
    {
        #region Metodos
        /// <summary>
        /// Convierte los schemas de vfp a c#
        /// </summary>
        /// <param name="schemaList">Lista de schemas de Vfp.</param>
        /// <returns>Esquema de c#.</returns>
        public static EvvaRexSchema ConvertVfpToCSchema(List<syscur_historial_schema> schemaList, DapperContext context)
        {
            // Builds sections in input order; each non-section row goes to the last section opened
            // before it.
            EvvaRexSchema schema = new EvvaRexSchema(context)
            {
                Sections = new AsyncObservableCollection<EvvaRexSchemaSection>()
            };
            EvvaRexSchemaSection section = null;
            foreach (syscur_historial_schema item in schemaList)
            {
                if (item.TipoObjeto == EvvaRexSchemaObjectConstants.Section)
                {
                    section = new EvvaRexSchemaSection
                    {
                        Items = new List<EvvaRexSchemaItem>()
                    };
                    section.Section = GetSchemaItemFromSysCurHistorial(item);
                    schema.Sections.Add(section);
                    // A section with index 0 gets max + 1; the max already includes this section,
                    // which has index 0, so for earlier indices 1 and 3 it becomes 4.
                    if (section.Section.Indice == 0) section.Section.Indice = schema.Sections.Max(m => m.Section.Indice) + 1;
                }
                else section.Items.Add(GetSchemaItemFromSysCurHistorial(item));
            }
            var result = schema;
            return result;
        }
        /// <summary>
        /// Devulve un item de Esquema de c# desde un item de vfp
        /// </summary>
        /// <param name="item">item de vfp</param>
        /// <returns>item de c#</returns>
        private static EvvaRexSchemaItem GetSchemaItemFromSysCurHistorial(syscur_historial_schema item)
        {
            return new EvvaRexSchemaItem
            {
                TipoObjeto = item.TipoObjeto,
                Nombre = item.Nombre,
                Indice = item.Indice,
                Encabezado = item.Encabezado,
                PropiedadesObjeto = GetObjectProperties(item.PropiedadesObjeto),
                PropiedadesTitulo = GetProperties(item.PropiedadesTitulo)
            };
        }

        /// <summary>
        /// Devuelve las propiedades del objeto
        /// </summary>
        /// <param name="vfpProps">Propiedades de objeto vfp</param>
        /// <returns>Propiedades convertidas a c#.</returns>
        private static List<List<EvvaRexSchemaProperty>> GetObjectProperties(string vfpProps)
        {
            List<List<EvvaRexSchemaProperty>> properties = new List<List<EvvaRexSchemaProperty>>();
            // Object property groups are separated by '_', so a literal underscore must be escaped
            // as &5& in the stored text; a null input throws here.
            var listProps = vfpProps.Split('_').ToArray();
            foreach (string prop in listProps)
            {
                properties.Add(GetProperties(prop));
            }
            return properties;
        }

        /// <summary>
        /// Devuelve las propiedades de vfp a c#
        /// </summary>
        /// <param name="vfpProps">Propiedades de vfp.</param>
        /// <returns>Propiedades convertadas a c#.</returns>
        private static List<EvvaRexSchemaProperty> GetProperties(string vfpProps)
        {
            List<EvvaRexSchemaProperty> listProps = null;
            // Null or empty input returns null, not an empty list; callers use ?. for that case.
            if (!string.IsNullOrEmpty(vfpProps))
            {
                //AutoSize=false,BackStyle=0,BorderStyle=1,LineWidth=2,TitleHeight=24.00,TitleWidth=10,LineColor=201;192;231,BackColor=255;255;255,FontBold=true,FontItalic=false,FontName=Microsoft Sans Serif,FontSize=9,FontUnderline=false
                var props = vfpProps.Split(',').ToArray();
                listProps = new List<EvvaRexSchemaProperty>();
                foreach (string prop in props)
                {
                    //BorderStyle=1
                    var propName = GetVfpPropertyPart(prop, VfpProperyPart.Name);
                    // Styling properties are dropped, so they never reach the model.
                    if (IgNorableProperties.Contains(propName)) continue;
                    EvvaRexSchemaProperty cProp = new EvvaRexSchemaProperty
                    {
                        Name = GetVfpPropertyPart(prop, VfpProperyPart.Name),
                        Value =  GetVfpPropertyPart(prop, VfpProperyPart.Value)
                    };
                    listProps.Add(cProp);
                }
            }
            return listProps;
        }
        /// <summary>
        /// Devuelve una parte de la propiedad por ejemplo 
        /// BorderStyle=1 devuelve BorderStyle o 1 
        /// </summary>
        /// <param name="property">Propiedad.</param>
        /// <param name="part">Indica el valor a devolver de la propiedad.</param>
        /// <returns>Valor o texto de una propiedad.</returns>
        public static string GetVfpPropertyPart(string property, VfpProperyPart part)
        {
            string res = null;
            if (!string.IsNullOrEmpty(property))
            {
                // Expects Name=Value; a part with no '=' throws when its value is read, and text
                // after a second '=' is lost, which is why '=' is stored as &1&.
                var parts = property.Split('=').ToArray();
                if (part == VfpProperyPart.Name) res = parts[0].Trim();
                else res = CleanVfpPropertyValue(parts[1].Trim());
            }
            return res;
        }
        /// <summary>
        /// Limpia el valor de la propiedad de vfp.
        /// </summary>
        /// <param name="textToClean"></param>
        /// <returns></returns>
        private static string CleanVfpPropertyValue(string textToClean)
        {
            return VfpScapeSpecials(textToClean, VfpScapeSpecialsMode.Decode);
        }

        /// <summary>
        /// Escapa o des escapa los caracteres especiales de vfp
        /// </summary>
        /// <param name="text">Texto.</param>
        /// <param name="modo">Modo para escapar o decodificar.</param>
        /// <returns>Texto encodeado o decodeado.</returns>
        public static string VfpScapeSpecials(string text, VfpScapeSpecialsMode modo)
        {
            if (string.IsNullOrEmpty(text)) return text;
            else
            {
                switch (modo)
                {
                    case VfpScapeSpecialsMode.Encode:
                        // Encode turns backslash-escaped separators into &n& tokens so that the
                        // split on ',', '_' and '=' does not cut inside a value.
                        text = text.Replace("\\=", "&1&");
                        text = text.Replace("\\;", "&2&");
                        text = text.Replace("\\:", "&3&");
                        text = text.Replace("\\,", "&4&");
                        text = text.Replace("\\_", "&5&");
                        text = text.Replace("\\'", "&6&");
                        break;

                    case VfpScapeSpecialsMode.Decode:
                        text = text.Replace("&1&", "=");
                        text = text.Replace("&2&", ";");
                        text = text.Replace("&3&", ":");
                        text = text.Replace("&4&", ",");
                        text = text.Replace("&5&", "_");
                        text = text.Replace("&6&", "'");
                        break;

                    // Puts the tokens back as backslash escapes instead of the plain characters.
                    case VfpScapeSpecialsMode.DecodeEscaped:
                        text = text.Replace("&1&", "\\=");
                        text = text.Replace("&2&", "\\;");
                        text = text.Replace("&3&", "\\:");
                        text = text.Replace("&4&", "\\,");
                        text = text.Replace("&5&", "\\_");
                        text = text.Replace("&6&", "\\'");
                        break;

                    case VfpScapeSpecialsMode.EncodeString:
                        // Adds a backslash before each separator unless the character before it
                        // was a backslash; for "a=b" this gives "a\=b".
                        char[] charsToReplace = { '=', ';', ':', ',', '_', '\'' };
                        var chars = text.ToCharArray();
                        string strCleanInpArray = string.Empty;
                        char prev = '\\';
                        char chEscapeCharPresent = (char)0;

                        foreach (char c in chars)
                        {
                            if (charsToReplace.Contains(c) && chEscapeCharPresent != prev) strCleanInpArray += "\\" + c;
                            else strCleanInpArray += c;
                            chEscapeCharPresent = c;
                        }
                        text = strCleanInpArray;
                        break;

                    case VfpScapeSpecialsMode.DecodeString:
                        string[] sourceToReplace = { "\\=", "\\;", "\\:", "\\,", "\\_", "\\'" };
                        foreach (string c in sourceToReplace)
                        {
                            // Removes only the backslash of each escaped separator; for "a\=b"
                            // this gives "a=b".
                            text = text.Replace(c, c.Replace("\\", ""));
                        }
                        break;
                }
                return text;
            }
        }
        /// <summary>
        /// Convierte un nodo xml a un tipo de objeto json
        /// </summary>
        /// <typeparam name="T">Objeto de destino</typeparam>
        /// <param name="xmlPath">ruta del archivo xml origen</param>
        /// <param name="nodeName">nodo xml que se convertira</param>
        /// <returns>La ruta del nuevo archivo json creado</returns>
        public static string XmlToJsonSerializeXmlNode<T>(string xmlPath, string nodeName, bool cleanString)
        {
            string directoryName = Path.GetDirectoryName(xmlPath);
            string nombreArchivoConvertido = Path.Combine(directoryName, Path.GetFileNameWithoutExtension(xmlPath) + ".json");
            XmlDocument doc = new XmlDocument();
            // No resolver, so external entities and DTDs are not fetched while loading.
            doc.XmlResolver = null;
            if (cleanString)
                doc.LoadXml(CleanRepeatedSpaces(File.ReadAllText(xmlPath, Encoding.UTF8)));
            else
                doc.LoadXml(File.ReadAllText(xmlPath, Encoding.UTF8));

            XmlNodeList nodeList = GetNode(doc, nodeName);
            var listTipoLista = new List<T>();
            foreach (XmlNode item in nodeList)// para posteriormente trabajar internamente
            {
                // A new serializer is built for each node; the JSON file is written next to the
                // XML with the same name.
                XmlSerializer deseralizer = new XmlSerializer(typeof(T));
                T lista = (T)deseralizer.Deserialize(GenerateStreamFromString(item.OuterXml));
                listTipoLista.Add(lista);
            }
            // Overwrites any .json file that already exists at that path.
            File.WriteAllText(nombreArchivoConvertido, JsonConvert.SerializeObject(listTipoLista));
            return nombreArchivoConvertido;
        }

        /// <summary>
        /// Permite crear un xml de los datos recibidos
        /// desde schema para los campos que se 
        /// deseen guardar.
        /// </summary>
        /// <param name="data">Datos provenientes del esquema.</param>
        public static XmlDocument SchemaToXmlValues(EvvaRexSchema data)
        {
            XmlDocument xmlDoc = new XmlDocument();
            //(Crear la declaración del xml y agregarlo)
            XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            XmlElement root = xmlDoc.DocumentElement;
            xmlDoc.InsertBefore(xmldecl, root);
            //(Crear elemento padre)
            XmlElement rootFather = xmlDoc.CreateElement(string.Empty, "values", string.Empty);
            xmlDoc.AppendChild(rootFather);
            //agregar nodos hijos del documento
            foreach (var section in data.Sections)
            {
                foreach (var item in section.Items)
                {
                    // Each item becomes an element named after its trimmed, lowercased Nombre; a
                    // name that is not a valid XML name throws, and duplicate names give repeated
                    // elements.
                    XmlElement nodeValues = xmlDoc.CreateElement(string.Empty, item.Nombre.Trim().ToLower(), string.Empty);
                    rootFather.AppendChild(nodeValues);
                    // CDATA keeps markup in the values as it is; a null value is written as an
                    // empty string.
                    XmlCDataSection nodeData = xmlDoc.CreateCDataSection((item.Value ?? string.Empty).Trim());
                    nodeValues.AppendChild(nodeData);
                }
            }
            return xmlDoc;
        }

        /// <summary>
        /// Permite convertir un xml al esquema de evvarex
        /// </summary>
        /// <param name="xml">cadena del xml ha convertir</param>
        /// <param name="data">elemento xml con la data del schema</param>
        /// <returns> Un EvvaRexSchema ya decodificado</returns>
        public static EvvaRexSchema XmlToSchema(string xml, XmlDocument data, bool cleanString, DapperContext context)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            if (cleanString)
                doc.LoadXml(CleanRepeatedSpaces(xml));
            else
                doc.LoadXml(xml);


            // Only syscur_historial_schema elements are read, at any depth, and in document order.
            XmlNodeList nodeList = GetNode(doc, "syscur_historial_schema");
            var listTipoLista = new List<syscur_historial_schema>();
            foreach (XmlNode item in nodeList)// para posteriormente trabajar internamente
            {
                XmlSerializer deseralizer = new XmlSerializer(typeof(syscur_historial_schema));
                syscur_historial_schema lista = (syscur_historial_schema)deseralizer.Deserialize(GenerateStreamFromString(item.OuterXml));
                listTipoLista.Add(lista);
            }
            //conversion de valores.
            EvvaRexSchema result = ConvertVfpToCSchema(listTipoLista, context);
            if (data != null)
            {
                XmlDocument valuesDoc = new XmlDocument();
                valuesDoc.XmlResolver = null;
                if (cleanString)
                    valuesDoc.LoadXml(CleanRepeatedSpaces(data.OuterXml));
                else
                    valuesDoc = data;

                foreach (var sections in result.Sections)
                {
                    foreach (var section in sections.Items)
                    {
                        if (data != null)
                        {
                            // Matches the lowercased, trimmed name written by SchemaToXmlValues;
                            // only the first match is used, and items with no element keep a null
                            // value.
                            nodeList = GetNode(valuesDoc, section.Nombre.ToLower().Trim());
                            if (nodeList.Count > 0)
                                section.Value = nodeList.Item(0).InnerText;
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Permite buscar un nodo a traves del nombres de los nodos
        /// </summary>
        /// <param name="doc">Documento donde buscar</param>
        /// <param name="nodeName">nombre del nodo</param>
        /// <returns></returns>
        public static XmlNodeList GetNode(XmlDocument doc, string nodeName)
        {
            XmlNodeList nodos = doc.GetElementsByTagName(nodeName);
            return nodos;
        }
        /// <summary>
        /// Permite convertir un texto en un stream
        /// </summary>
        /// <param name="s">Texto a convertir</param>
        /// <returns>Stream que puede ser recibido por Xml Serialize</returns>
        public static Stream GenerateStreamFromString(string s)
        {
            MemoryStream stream = new MemoryStream();
            // The writer is not disposed, since that would close the stream handed back; the
            // stream is rewound so it can be read from the start.
            StreamWriter writer = new StreamWriter(stream);
            writer.Write(s);
            writer.Flush();
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// permite eliminar los espacios repetidos en un texto
        /// o removerlos de los espacios excedentes
        /// </summary>
        /// <param name="stringToClean"></param>
        /// <returns>Cadena sin los espacios exedentes</returns>
        public static string CleanRepeatedSpaces(string stringToClean)
        {
            // Each pass removes runs of tabs and of 3 to 30 spaces entirely and turns a pair of
            // spaces into one, so spacing inside text values is lost, not only the indentation.
            int repeat = 5; // este numero indica cuantas veces quieres que se repita el metodo, por default es 5.

            while (repeat > 0)
            {
                stringToClean = stringToClean.Replace("\t", "");
                stringToClean = stringToClean.Replace("\r\n\t", "");
                stringToClean = stringToClean.Replace("\r\n\t\t", "");
                // Longer runs are removed first so that one long run is not broken into leftover
                // pieces; the five passes catch runs longer than 30 spaces.
                stringToClean = stringToClean.Replace("                              ", "");
                stringToClean = stringToClean.Replace("                             ", "");
                stringToClean = stringToClean.Replace("                            ", "");
                stringToClean = stringToClean.Replace("                           ", "");
                stringToClean = stringToClean.Replace("                          ", "");
                stringToClean = stringToClean.Replace("                         ", "");
                stringToClean = stringToClean.Replace("                        ", "");
                stringToClean = stringToClean.Replace("                       ", "");
                stringToClean = stringToClean.Replace("                      ", "");
                stringToClean = stringToClean.Replace("                     ", "");
                stringToClean = stringToClean.Replace("                    ", "");
                stringToClean = stringToClean.Replace("                   ", "");
                stringToClean = stringToClean.Replace("                  ", "");
                stringToClean = stringToClean.Replace("                 ", "");
                stringToClean = stringToClean.Replace("                ", "");
                stringToClean = stringToClean.Replace("               ", "");
                stringToClean = stringToClean.Replace("              ", "");
                stringToClean = stringToClean.Replace("             ", "");
                stringToClean = stringToClean.Replace("            ", "");
                stringToClean = stringToClean.Replace("           ", "");
                stringToClean = stringToClean.Replace("          ", "");
                stringToClean = stringToClean.Replace("         ", "");
                stringToClean = stringToClean.Replace("        ", "");
                stringToClean = stringToClean.Replace("       ", "");
                stringToClean = stringToClean.Replace("      ", "");
                stringToClean = stringToClean.Replace("     ", "");
                stringToClean = stringToClean.Replace("    ", "");
                stringToClean = stringToClean.Replace("   ", "");
                stringToClean = stringToClean.Replace("  ", " ");
                repeat--;
            }
            return stringToClean;
        }
        #endregion

        #region atributos
        /// <summary>
        /// Indica las propiedades de vfp no pertinentes y que se
        /// deben ignorar en la conversion.
        /// </summary>
        private static readonly string[] IgNorableProperties =
        {
            "BackColor", "BorderStyle", "FontBold",
            "FontItalic", "FontName", "FontSize",
            "FontUnderline", "ForeColor", "BackStyle",
            "AutoSize", "LineColor", "BorderColor",
            "TitleToLeft","TitleToLeftWidth", "BorderWidth"
        };
        #endregion
    }
}
