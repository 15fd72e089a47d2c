/*
 * Reads and writes file contents stored as binary blobs in the Merlin_Archivos and
 * Merlin_Versiones tables. A read first looks up the file's active version number, then fetches
 * the BinFisico blob for that version. The string readers other than GetString decode the bytes
 * and drop every odd-indexed character. The XML readers then parse the text as a wrapper whose
 * txtdatos element holds a base64 payload, which is decoded again into a second XML document. A
 * write goes the other way: UpdateFile inserts or updates the Merlin_Archivos header row, then
 * SaveBinaryInfo inserts or overwrites the blob for the active version and rebuilds the
 * Merlin_Archivoxcliente rows. Synchronous methods connect through Cx.Default(); the others use
 * the DapperContext passed in, often cloned first.
 */
#region

using Dapper;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Archivos;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Xml;

#endregion

namespace EvvaRex.BussinessObjects.FilesBO
{
    /// <summary>
    /// The members shown here keep no fields of their own, so each call works only from its
    /// arguments and the database.
    /// </summary>
    public class SqlBinaryHandler : BaseModel
    {
        /// <summary>
        /// Obtiene un archivo de la base de datos, decodificado y devuelve una estructura de datosXML validada
        /// </summary>
        /// <param name="IdArchivo">ID del archivo</param>
        /// <param name="tipo">Tipo de archivo (de esta manera pisa la restricción de tipo de archivo Parm01)</param>
        public async Task<XmlDocument> GetXmlDocumentAsync(string IdArchivo, HistoriaXmlType tipo, bool utf7 = false)
        {
            // The utf7 argument is not passed on here, so the stored bytes always go through the
            // UTF-8 cleaner; the flag only affects how the inner base64 payload is decoded below.
            XmlStringData XMLData = await this.GetStringAsync(IdArchivo);
            string Data = XMLData.XMLString;
            // Only a document that starts exactly with the declaration is accepted. A string
            // shorter than five characters makes Substring throw an ArgumentOutOfRangeException
            // instead of the EvvaRex error.
            if (Data.Substring(0, 5) != "<?xml") throw new EvvaRexException(Errors.ARCHIVO_XmlNoValido.Descripcion);
            // XML parsing and base64 decoding are synchronous, so they run on a worker task that
            // the caller awaits.
            var doc = await Task.Factory.StartNew(() =>
            {
                XmlDocument Envoltorio = new XmlDocument();
                Envoltorio.LoadXml(Data);

                // NoCod returns the wrapper itself without touching its payload.
                if (tipo == HistoriaXmlType.NoCod) return Envoltorio;

                XmlDocument Datos = new XmlDocument();
                // Only the first txtdatos element is used; if the wrapper has none, Item(0) is
                // null and the next line throws a NullReferenceException.
                XmlNode NodoDatos = Envoltorio.GetElementsByTagName("txtdatos").Item(0);
                byte[] Base64 = Convert.FromBase64String(NodoDatos.InnerText);
                string DeCoded = string.Empty;
                if (utf7)
                    DeCoded = Encoding.UTF7.GetString(Base64);
                else
                    DeCoded = Encoding.UTF8.GetString(Base64);

                Datos.LoadXml(DeCoded);
                return Datos;
            });
            return doc;
        }

        public async Task<VfpSchemaParts> GetVFPSchemaParts(string IdArchivo, DapperContext context)
        {
            // GetXMLStringAsync clones the context before it reads, so the caller's context is not
            // used for the query itself.
            XmlStringData XMLData = await this.GetXMLStringAsync(IdArchivo, context);
            string Data = XMLData.XMLString;
            // An empty or whitespace string makes the method return null instead of throwing, so
            // callers must handle a null result.
            if (!Data.IsNullOrEmptyOrWhiteSpace())
            {
                if (Data.Substring(0, 5) != "<?xml") throw new EvvaRexException(Errors.ARCHIVO_XmlNoValido.Descripcion);

                XmlDocument Envoltorio = new XmlDocument();
                Envoltorio.LoadXml(Data);

                XmlDocument Datos = new XmlDocument();
                XmlNode NodoDatos = Envoltorio.GetElementsByTagName("txtdatos").Item(0);
                byte[] Base64 = Convert.FromBase64String(NodoDatos.InnerText);
                // Unlike the async XmlDocument reader, this payload is always decoded as Windows
                // code page 1252.
                string DeCoded = Encoding.GetEncoding(1252).GetString(Base64);

                Datos.LoadXml(DeCoded);

                // Both documents are returned, so callers can read the wrapper's other elements as
                // well as the decoded data.
                return new VfpSchemaParts() { Container = Envoltorio, Data = Datos };
            }

            return null;
        }

        /// <summary>
        /// Obtiene un archivo de la base de datos, decodificado y devuelve una estructura de datosXML validada
        /// </summary>
        /// <param name="IdArchivo">ID del archivo</param>
        public XmlDocument GetXmlDocument(string IdArchivo, HistoriaXmlType tipo)
        {
            // This synchronous reader decodes the payload with code page 1252 and has no UTF-7
            // option, unlike GetXmlDocumentAsync, which uses UTF-8 or UTF-7.
            XmlStringData XMLData = this.GetXMLString(IdArchivo);
            string Data = XMLData.XMLString;
            if (Data.Substring(0, 5) != "<?xml") throw new EvvaRexException(Errors.ARCHIVO_XmlNoValido.Descripcion);

            XmlDocument Envoltorio = new XmlDocument();
            Envoltorio.LoadXml(Data);

            if (tipo == HistoriaXmlType.NoCod) return Envoltorio;

            XmlDocument Datos = new XmlDocument();
            XmlNode NodoDatos = Envoltorio.GetElementsByTagName("txtdatos").Item(0);
            byte[] Base64 = Convert.FromBase64String(NodoDatos.InnerText);
            string DeCoded = Encoding.GetEncoding(1252).GetString(Base64);

            Datos.LoadXml(DeCoded);
            return Datos;
        }

        /// <summary>
        /// Obtiene el string de imagen codificado en base64
        /// </summary>
        /// <param name="path">Path de la imagen</param>
        /// <returns></returns>
        public async Task<string> ImageToStrAsync(string path)
        {
            string FileToStr = string.Empty;
            // The whole file is read into memory, and Base64FormattingOptions.None produces one
            // unbroken string with no line breaks.
            await Task.Factory.StartNew(() => { FileToStr = Convert.ToBase64String(File.ReadAllBytes(path), Base64FormattingOptions.None); });

            return FileToStr;
        }

        /// <summary>
        /// Busca un archivo y lo devuelve como string
        /// </summary>
        /// <param name="IdArchivo">ID del archivo</param>
        /// <param name="Utf7">UTF7</param>
        public async Task<XmlStringData> GetStringAsync(string IdArchivo, bool Utf7 = false)
        {
            XmlStringData Data = new XmlStringData();
            // The synchronous database read runs on a worker task; Data is filled inside the task
            // and returned only after the await has finished.
            await Task.Factory.StartNew(() =>
            {
                byte[] BData = this.GetBinaryData(IdArchivo);
                string NData = string.Empty;
                if (Utf7)
                    NData = this.CleanVFPErrorForUTF7(BData);
                else
                    NData = this.CleanVFPErrorForUTF8(BData);

                Data.XMLString = NData;
            });

            return Data;
        }

        public async Task<XmlStringData> GetSchemaStringAsync(string IdArchivo, DapperContext context)
        {
            XmlStringData Data = new XmlStringData();
            byte[] BData = await this.GetBinaryData(IdArchivo, context);
            // Schema strings always go through the UTF-7 cleaner; there is no UTF-8 option here.
            string NData = this.CleanVFPErrorForUTF7(BData);

            Data.XMLString = NData;

            return Data;
        }

        public string CleanVFPErrorForUTF7(byte[] BData)
        {
            string str = string.Empty;
            string AuxCod = Encoding.UTF7.GetString(BData);

            // Keeps only the even-indexed characters: for "A_B_C", i=0 appends A, i=1 becomes 2
            // and appends B, i=3 becomes 4 and appends C, giving "ABC". For "A_B_", the step to
            // i=4 fails the bounds check and the result is "AB".
            for (int i = 0; i < AuxCod.Length; i += 1)
            {
                if (i > 0)
                {
                    i += 1;
                }

                if (i <= AuxCod.Length - 1)
                {
                    str = str + AuxCod[i];
                }
            }

            return str;
        }

        public string CleanVFPErrorForUTF8(byte[] BData)
        {
            string str = string.Empty;
            string AuxCod = Encoding.UTF8.GetString(BData);

            // Same character-skipping loop as the UTF-7 version; only the decoding of the bytes
            // differs.
            for (int i = 0; i < AuxCod.Length; i += 1)
            {
                if (i > 0)
                {
                    i += 1;
                }

                if (i <= AuxCod.Length - 1)
                {
                    str = str + AuxCod[i];
                }
            }

            return str;
        }

        /// <summary>
        /// [Sync] 
        /// Busca un archivo y lo devuelve como string
        /// </summary>
        /// <param name="IdArchivo">ID del archivo</param>
        public string GetString(string IdArchivo)
        {
            byte[] BData = this.GetBinaryData(IdArchivo);
            // Plain UTF-8 decoding with no odd-character removal, so the result differs from
            // GetXMLString for the same file.
            string NData = Encoding.UTF8.GetString(BData);

            return NData;
        }
        /// <summary>
        /// [synk]
        /// Este método devuelve la cadena xml fisica de un binario desde SQL.
        /// </summary>
        /// <param name="IdArchivo"></param>
        /// <returns></returns>
        public XmlStringData GetXMLString(string IdArchivo)
        {
            XmlStringData Data = new XmlStringData();
            byte[] BData = this.GetBinaryData(IdArchivo);
            string NData = this.CleanVFPErrorForUTF8(BData);

            Data.XMLString = NData;

            return Data;
        }

        /// <summary>
        /// Este método devuelve la cadena xml fisica de un binario desde SQL.
        /// </summary>
        /// <param name="IdArchivo"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task<XmlStringData> GetXMLStringAsync(string IdArchivo, DapperContext context)
        {
            XmlStringData Data = new XmlStringData();
            // The blob is read through a clone of the caller's context, not through the context
            // itself.
            byte[] BData = await this.GetBinaryData(IdArchivo, Cx.Clone(context));
            string NData = this.CleanVFPErrorForUTF8(BData);

            Data.XMLString = NData;

            return Data;
        }

        /// <summary>
        /// [Synk] Busca un array de bytes en la base de datos
        /// </summary>
        /// <param name="IdArchivo">ID del archivo</param>
        public byte[] GetBinaryData(string IdArchivo)
        {

            // A file with no Merlin_Archivos row gives FirstOrDefault's default of 0, and the next
            // line reports it as not found. An active version of 0 is treated the same way.
            decimal Version = Cx.Default().FilesCx().Query<decimal>($"select IntIdVersionActiva from Merlin_Archivos where IntIdArchivo = @IntIdArchivo", new { IntIdArchivo = IdArchivo }).FirstOrDefault();
            if (Version == 0) throw new EvvaRexException(string.Format(Errors.ARCHIVOS_ArchivoNoEncontrado.Descripcion, IdArchivo, Errors.PregunteASoporte.Descripcion));

            // The blob is fetched in a second query, keyed by both the file id and the active
            // version found above.
            string MyCommand = "select BinFisico from Merlin_Versiones where IntIdArchivo = @IntIdArchivo and IntidVersion = @IntIdVersion";

            using (var ADOConn = new Microsoft.Data.SqlClient.SqlConnection(Cx.Default().FilesCx().ConnectionString))
            {
                ADOConn.Open();
                var ADOComm = ADOConn.CreateCommand();
                ADOComm.CommandText = MyCommand;
                ADOComm.Parameters.AddWithValue("@IntIdArchivo", IdArchivo.Trim());
                ADOComm.Parameters.AddWithValue("@IntIdVersion", Version);
                // SequentialAccess streams the columns in order, which suits the single BinFisico
                // column. The result of Read is not checked: with no matching row, GetValue
                // throws, and a NULL blob fails the byte[] cast.
                using (var ADOReader = ADOComm.ExecuteReader(CommandBehavior.SequentialAccess))
                {
                    ADOReader.Read();
                    byte[] Datos = (byte[])ADOReader.GetValue(0);
                    ADOReader.Close();
                    ADOConn.Close();
                    return Datos;
                }
            }
        }

        public async Task<byte[]> GetBinaryData(string IdArchivo, DapperContext context)
        {
            // context.Files provides both the async version lookup and the connection string for
            // the blob read.
            var context_FilesCx = context.Files;

            decimal Version = await context_FilesCx.Select<Merlin_Archivos>(x => x.IntIdVersionActiva).Where<Merlin_Archivos>(x => x.IntIdArchivo == IdArchivo).FirstOrDefaultAsync<decimal>();


            if (Version == 0) throw new EvvaRexException(string.Format(Errors.ARCHIVOS_ArchivoNoEncontrado.Descripcion, IdArchivo, Errors.PregunteASoporte.Descripcion));

            string MyCommand = "select BinFisico from Merlin_Versiones where IntIdArchivo = @IntIdArchivo and IntidVersion = @IntIdVersion";

            
            // Only the version lookup is asynchronous; the blob is read synchronously on a new
            // connection.
            using (var ADOConn = new Microsoft.Data.SqlClient.SqlConnection(context_FilesCx.ConnectionString))
            {
                ADOConn.Open();
                var ADOComm = ADOConn.CreateCommand();
                ADOComm.CommandText = MyCommand;
                ADOComm.Parameters.AddWithValue("@IntIdArchivo", IdArchivo.Trim());
                ADOComm.Parameters.AddWithValue("@IntIdVersion", Version);
                using (var ADOReader = ADOComm.ExecuteReader(CommandBehavior.SequentialAccess))
                {
                    ADOReader.Read();
                    byte[] Datos = (byte[])ADOReader.GetValue(0);
                    ADOReader.Close();
                    ADOConn.Close();
                    
                    return Datos;
                }
            }
        }

        /// <summary>
        /// Guarda un archivo a partir de un string
        /// </summary>
        /// <param name="Info">Merlin_Archivos</param>
        /// <param name="data">String desde el que se obtiene el binario</param>
        public async Task<string> SaveFile(Merlin_Archivos Info, string data, DapperContext context)
        {
            Encoding enc = Encoding.UTF8;

            // The text is encoded as UTF-8 and then saved through the byte-array overload.
            byte[] BinaryData = enc.GetBytes(data);

            return await this.SaveFile(Info, BinaryData, context);
        }

        /// <summary>
        /// Strips one leading relative prefix: "..\docs\a.xml" becomes "docs\a.xml", but
        /// "..\..\a.xml" only becomes "..\a.xml".
        /// </summary>
        public string RemoveRelativePath(string path)
        {
            string refresh = path;
            // The prefixes cannot overlap, because "..\" does not start with ".\" and "...\" does
            // not start with "..\". So at most one Substring takes effect.
            if (path.StartsWith(@".\")) refresh = path.Substring(2, path.Length - 2);
            if (path.StartsWith(@"..\")) refresh = path.Substring(3, path.Length - 3);
            if (path.StartsWith(@"...\")) refresh = path.Substring(4, path.Length - 4);

            return refresh;
        }

        public async Task<LanretixFileInfo> GetFileAsync(string fileId, DapperContext context)
        {
            using (DapperContext cx = Cx.Clone(context))
            {
                var dpCx = cx.Files;
                // The constant _SplitPoint column marks where the Merlin_Versiones columns start,
                // so Dapper can split each row into the two types.
                var cmd = @"select arc.*, 
    'ver' as _SplitPoint , ver.* 
from Merlin_Archivos as arc 
    left outer join Merlin_Versiones as ver on ver.IntIdArchivo = arc.IntIdArchivo 
where arc.IntIdArchivo = @IntIdArchivo 
";
                // The join gives one row per version, and each row is mapped to a new
                // Merlin_Archivos holding a one-element version list. A file with no versions
                // gives one row whose version is null.
                var dtret = await dpCx.QueryAsync<Merlin_Archivos>(cmd, new Type[] { typeof(Merlin_Archivos), typeof(Merlin_Versiones) }, (object[] obs) =>
                {
                    Merlin_Archivos arc = (Merlin_Archivos)obs[0];
                    arc.Merlin_Versiones = new List<Merlin_Versiones> { (Merlin_Versiones)obs[1] };

                    return arc;
                }, new { IntIdArchivo = fileId }, null, true, "_SplitPoint");

                // The file object comes from the first row only, so its own Merlin_Versiones list
                // holds just that row's version.
                Merlin_Archivos arch = dtret.FirstOrDefault();
                if (arch == null) throw new EvvaRexException(string.Format(Errors.ARCHIVOS_ArchivoNoEncontrado.Descripcion, fileId, Errors.PregunteASoporte.Descripcion));
                // The version with the highest IntIdVersion across all joined rows is the one passed
                // on to LanretixFileInfo.
                var ver = dtret.SelectMany(a => a.Merlin_Versiones).Where(v => v != null).OrderBy(o => o.IntIdVersion).LastOrDefault();

                // The caller's context is passed here, not the clone, because the clone is
                // disposed when the using block ends.
                LanretixFileInfo finfo = new LanretixFileInfo(arch, ver, context);

                return finfo;
            }
        } 

        /// <summary>
        /// Guarda un archivo a partir de un byte array
        /// </summary>
        /// <param name="Info">Merlin_Archivos</param>
        /// <param name="BinaryData">Array que contiene la información</param>
        /// <param name="context">DapperContext</param>
        public async Task<string> SaveFile(Merlin_Archivos Info, byte[] BinaryData, DapperContext context)
        {
            // The steps below are synchronous, so they run on a worker task; the header must be
            // saved before the blob, because the blob is keyed by the id and version that
            // UpdateFile returns.
            return await Task.Factory.StartNew(() =>
            {
                // A missing description defaults to the file name in StrRuta; for example,
                // "docs\a.xml" gives "a.xml".
                if (string.IsNullOrEmpty(Info.StrDescripcion)) Info.StrDescripcion = Path.GetFileName(Info.StrRuta);
                Merlin_Archivos Destino = this.UpdateFile(Info, context);
                // The id and active version are copied back into Info because SaveBinaryInfo
                // locates the version row from Info. For a new file, the id may have been
                // generated inside UpdateFile.
                Info.IntIdArchivo = Destino.IntIdArchivo;
                Info.IntIdVersionActiva = Destino.IntIdVersionActiva;

                SaveBinaryInfo(Info, BinaryData, context);

                return Destino.IntIdArchivo;
            });
        }

        /// <summary>
        /// Actualiza la tabla merlin_versiones...
        /// </summary>
        /// <param name="Destino">Merlin_Archivos</param>
        /// <param name="BinaryData">Informacio del archivo en Binario</param>
        /// <param name="context">DapperContext</param>
        private void SaveBinaryInfo(Merlin_Archivos Destino, byte[] BinaryData, DapperContext context)
        {
            using (DapperContext StrCon = Cx.Clone(context))
            {
                var dpCx = StrCon.Files;
                // IntIdVersion is compared as a double, so the decimal active version is cast
                // before the lookup.
                Merlin_Versiones VInfo = dpCx.Select<Merlin_Versiones>().Where<Merlin_Versiones>(x => x.IntIdArchivo == Destino.IntIdArchivo && x.IntIdVersion == (double)Destino.IntIdVersionActiva).FirstOrDefault<Merlin_Versiones>();
                // A missing version row is inserted with the blob, the current local time and the
                // file's name; an existing row keeps its date and name.
                if (VInfo == null)
                {
                    VInfo = new Merlin_Versiones()
                    {
                        IntIdArchivo = Destino.IntIdArchivo,
                        IntIdVersion = (double)Destino.IntIdVersionActiva,
                        BinFisico = BinaryData,
                        DatFecha = DateTime.Now,
                        StrNombre = Destino.StrNombre
                    };
                    dpCx.Insert<Merlin_Versiones>(VInfo);
                }
                else
                {
                    VInfo.BinFisico = BinaryData;
                    // Only the BinFisico column is written, so the other columns of the version
                    // row stay as stored.
                    dpCx.Update<Merlin_Versiones>(VInfo, VInfo.GetMemberNames(g => g.BinFisico));
                }

                ////Todas los estaciones pueden trabajar con este archivo
                try
                {
                    // All station links for the file are deleted and recreated, one per distinct
                    // StrNombreEstacion with a 0 in the third column. Any error here is swallowed,
                    // so the blob saved above stays even if this step fails.
                    string SqlCom = 
                        @"delete from Merlin_Archivoxcliente where ArchivoIntIdArchivo = @IntIdArchivo
                    insert into Merlin_Archivoxcliente 
                        select distinct @IntIdArchivo, StrNombreEstacion, 0 from Merlin_Estacion";
                    
                    dpCx.Execute(SqlCom, new { IntIdArchivo = Destino.IntIdArchivo.Trim() });
                }
                catch (Exception)
                {
                    //Se ignora el error
                }
            }
        }

        public bool ByteArrayToFile(string _FileName, byte[] _ByteArray)
        {
            // FileMode.Create truncates an existing file. Any exception is written to the console
            // and turns into a false return.
            try
            {
                // Open file for writing
                System.IO.FileStream _FileStream = new System.IO.FileStream(_FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                // Writes a block of bytes to this stream using data from a byte array.
                _FileStream.Write(_ByteArray, 0, _ByteArray.Length);
                // close file stream
                _FileStream.Close();

                return true;
            }
            catch (Exception _Exception)
            {
                // Error
                Console.WriteLine("Exception caught in process: {0}", _Exception.ToString());
            }

            // error occured, return false
            return false;
        }

        public Merlin_Archivos UpdateFile(Merlin_Archivos info, DapperContext context)
        {
            using (DapperContext cx = Cx.Clone(context))
            {
                var dpCx = cx.Files;
                try
                {
                    string NewId = info.IntIdArchivo;

                    // The header row is looked up by the exact id in info; a null id finds nothing
                    // and goes down the insert path.
                    Merlin_Archivos dbArchivo = dpCx.Select<Merlin_Archivos>().Where<Merlin_Archivos>(x => x.IntIdArchivo == info.IntIdArchivo).FirstOrDefault<Merlin_Archivos>();
                    if (dbArchivo == null)
                    {
                        bool IsMerlinFile = false;

                        // Ids starting with "MER" in any case, such as "mer7", are kept as given.
                        // A null id or one shorter than three characters gets a generated id.
                        if (info.IntIdArchivo != null)
                            if (info.IntIdArchivo.Length >= 3 && info.IntIdArchivo.Substring(0, 3).ToUpper() == "MER")
                                IsMerlinFile = true;

                        if (!IsMerlinFile)
                        {
                            // The BitBdArchivosMerlin parameter, false by default, chooses the
                            // "Mer-" or "Cl-" prefix.
                            string prefix = CacheInfo.Cache.GetParm<bool>("BitBdArchivosMerlin", dpCx, false) ? "Mer-" : "Cl-";
                            // The new number is one more than the highest IntIdArchivoNumero. For
                            // example, a maximum of 41 with the parameter false gives "Cl-42", and
                            // both the file number and the active version are set to 42.
                            decimal next = dpCx.SelectMax<Merlin_Archivos>(s => s.IntIdArchivoNumero).FirstOrDefault<int>() + 1;
                            NewId = prefix.Trim() + next.ToString().Trim();
                            info.IntIdArchivoNumero = next;
                            info.IntIdVersionActiva = next;
                        }

                        // A kept "MER" id keeps the file number and active version that came in
                        // with info.
                        info.IntIdArchivo = NewId;
                        info.StrUsuarioCrea = dpCx.UserName;
                        // The creation time comes from the server, not from this machine's clock.
                        info.DatFechaCrea = DataRepository.SrvFuncs.NowOnServer(context);

                        dpCx.Insert<Merlin_Archivos>(info);

                        return info;
                    }
                    else
                    {
                        // A null name or description keeps the stored value, while StrRuta and
                        // AlmacenadoDotNet are always overwritten, even with null.
                        dbArchivo.StrNombre = info.StrNombre ?? dbArchivo.StrNombre;
                        dbArchivo.StrRuta = info.StrRuta;
                        dbArchivo.StrDescripcion = info.StrDescripcion ?? dbArchivo.StrDescripcion;
                        dbArchivo.AlmacenadoDotNet = info.AlmacenadoDotNet;
                        // Only these four columns are updated; the stored IntIdVersionActiva is
                        // left unchanged.
                        dpCx.Update<Merlin_Archivos>(dbArchivo, dbArchivo.GetMemberNames(p => new { p.AlmacenadoDotNet, p.StrNombre, p.StrRuta, p.StrDescripcion }));

                        // The returned row carries the stored active version, so SaveFile writes
                        // the blob into that existing version rather than a new one.
                        return dbArchivo;
                    }
                }
                catch (Exception sp)
                {
                    throw sp;
                }
            }
        }
    }

    /// <summary>
    /// A plain property holder for a file's name, id, path, description, version and number, with
    /// no behaviour of its own.
    /// </summary>
    public class UpdateFileInfo
    {
        public string FileName { get; set; }
        public string FileId { get; set; }
        public string FilePath { get; set; }
        public string FileDescription { get; set; }
        public decimal Version { get; set; }
        public decimal FileNumber { get; set; }
    }

    /// <summary>
    /// Envuelve un xml del modo que es guardado en la base de datos
    /// </summary>
    public class XmlStringData
    {
        /// <summary>
        /// Texto con el xml en formato text wrapping
        /// </summary>
        public string XMLString { get; set; }
    }

}
