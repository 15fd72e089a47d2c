/*
 * Holds a fixed table-and-key map for one database and answers column lookups from it. The static
 * constructor runs LoadModel once, before any static member or instance is first used, so
 * _PrimaryKeys and _Columns are filled before GetTableColumns or the instance properties read
 * them. All instances share those two static lists, and their public setters let any code replace
 * them.
 */
using System.Collections.Generic;
using System.Linq;

namespace EvvaRex.Tools.Dapper
{
    public class DapperModelArchivos : IDapperModel
    {
        static DapperModelArchivos()
        {
            LoadModel();
        }


        /// <summary>
        /// A table appears once per key column, so a table with a multi-column key has several
        /// entries; Merlin_Componentes, for example, has three.
        /// </summary>
        public static List<DapperEntityProperty> _PrimaryKeys { get; set; }
        public static List<DapperEntityProperty> _Columns { get; set; }

        /// <summary>
        /// Instance views of the static lists, so IDapperModel callers read the same lists the
        /// static methods use and see any replacement made through the static setters.
        /// </summary>
        public List<DapperEntityProperty> PrimaryKeys { get { return _PrimaryKeys; } }
        public List<DapperEntityProperty> Columns { get { return _Columns; } }
        /// <summary>
        /// Assigns new lists each time it runs; in this class it is called only from the static
        /// constructor.
        /// </summary>
        private static void LoadModel()
        {
            #region primary keys
            _PrimaryKeys = new List<DapperEntityProperty>()
 {
    new DapperEntityProperty("dtproperties","id"),new DapperEntityProperty("dtproperties","property"),new DapperEntityProperty("Merlin_Archivos","IntIdArchivo"),new DapperEntityProperty("Merlin_ArchivosEliminados","IntIdArchivo"),new DapperEntityProperty("Merlin_ArchivoXCliente","ArchivoIntIdArchivo"),new DapperEntityProperty("Merlin_ArchivoXCliente","ClienteIntIdCliente"),new DapperEntityProperty("Merlin_Componentes","IntIdArchivoComp"),new DapperEntityProperty("Merlin_Componentes","IntIdComponente"),new DapperEntityProperty("Merlin_Componentes","IntIdVersionComp"),new DapperEntityProperty("Merlin_Estacion","StrNombreEstacion"),new DapperEntityProperty("Merlin_RutasActivas","IntIdArchivo"),new DapperEntityProperty("Merlin_TiposArchivos","StrExtencion"),new DapperEntityProperty("Merlin_Versiones","IntIdArchivo"),new DapperEntityProperty("Merlin_Versiones","IntIdVersion")
 };
            #endregion
            #region Columns
            // Each entry carries two booleans besides table and column. The fourth argument is
            // false in every entry. The third is true only for dtproperties id, Merlin_Componentes
            // IntIdComponente and Merlin_TiposArchivos IdTipoArchivo.
            _Columns = new List<DapperEntityProperty>()
 {
    new DapperEntityProperty("dtproperties","id",true,false),new DapperEntityProperty("dtproperties","lvalue",false,false),new DapperEntityProperty("dtproperties","objectid",false,false),new DapperEntityProperty("dtproperties","property",false,false),new DapperEntityProperty("dtproperties","uvalue",false,false),new DapperEntityProperty("dtproperties","value",false,false),new DapperEntityProperty("dtproperties","version",false,false),new DapperEntityProperty("Merlin_Archivos","AlmacenadoDotNet",false,false),new DapperEntityProperty("Merlin_Archivos","Crypted",false,false),new DapperEntityProperty("Merlin_Archivos","DatFechaCrea",false,false),new DapperEntityProperty("Merlin_Archivos","IntIdArchivo",false,false),new DapperEntityProperty("Merlin_Archivos","IntIdArchivoNumero",false,false),new DapperEntityProperty("Merlin_Archivos","IntIdVersionActiva",false,false),new DapperEntityProperty("Merlin_Archivos","Normalizado",false,false),new DapperEntityProperty("Merlin_Archivos","StrDescripcion",false,false),new DapperEntityProperty("Merlin_Archivos","StrNombre",false,false),new DapperEntityProperty("Merlin_Archivos","StrRuta",false,false),new DapperEntityProperty("Merlin_Archivos","StrUsuarioCrea",false,false),new DapperEntityProperty("Merlin_ArchivosEliminados","BitEliminado",false,false),new DapperEntityProperty("Merlin_ArchivosEliminados","DatFechaEliminado",false,false),new DapperEntityProperty("Merlin_ArchivosEliminados","IntIdArchivo",false,false),new DapperEntityProperty("Merlin_ArchivoXCliente","ArchivoIntIdArchivo",false,false),new DapperEntityProperty("Merlin_ArchivoXCliente","BitActualizado",false,false),new DapperEntityProperty("Merlin_ArchivoXCliente","ClienteIntIdCliente",false,false),new DapperEntityProperty("Merlin_Componentes","BinFisicoComp",false,false),new DapperEntityProperty("Merlin_Componentes","IntIdArchivoComp",false,false),new DapperEntityProperty("Merlin_Componentes","IntIdComponente",true,false),new DapperEntityProperty("Merlin_Componentes","IntIdVersionComp",false,false),new DapperEntityProperty("Merlin_Componentes","StrNombreComp",false,false),new DapperEntityProperty("Merlin_Estacion","StrNombreEstacion",false,false),new DapperEntityProperty("Merlin_RutasActivas","IntIdArchivo",false,false),new DapperEntityProperty("Merlin_RutasActivas","IntIdArchivoActivo",false,false),new DapperEntityProperty("Merlin_RutasActivas","StrRutaActiva",false,false),new DapperEntityProperty("Merlin_TiposArchivos","BitModificable",false,false),new DapperEntityProperty("Merlin_TiposArchivos","IdTipoArchivo",true,false),new DapperEntityProperty("Merlin_TiposArchivos","StrDescripcion",false,false),new DapperEntityProperty("Merlin_TiposArchivos","StrExtencion",false,false),new DapperEntityProperty("Merlin_Versiones","Base64File",false,false),new DapperEntityProperty("Merlin_Versiones","BinFisico",false,false),new DapperEntityProperty("Merlin_Versiones","DatFecha",false,false),new DapperEntityProperty("Merlin_Versiones","IntIdArchivo",false,false),new DapperEntityProperty("Merlin_Versiones","IntIdVersion",false,false),new DapperEntityProperty("Merlin_Versiones","StrNombre",false,false),new DapperEntityProperty("Merlin_Versiones","StrRutaOrigen",false,false)
 };
            #endregion
        }

        /// <summary>
        /// Same lookup as the DapperModel version, but over this class's list. It uses
        /// case-sensitive string equality on type.Name, which has no namespace. A class named
        /// Merlin_Versiones gets its seven columns, Base64File through StrRutaOrigen, in the order
        /// listed above; a class named merlin_versiones gets an empty list.
        /// </summary>
        public static List<string> GetTableColumns<T>()
        {
            var type = typeof(T);
            return _Columns.Where(x => x.TableName == type.Name).Select(x => (x.ColumnName)).ToList();
        }
    }
}
