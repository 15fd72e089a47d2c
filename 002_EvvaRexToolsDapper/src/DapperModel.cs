using EvvaRex.Modelos.Shared.Utilerias;
using System.Collections.Generic;

namespace EvvaRex.Tools.Dapper
{
    public partial class DapperModel : IDapperModel
    {
        /// <summary>
        /// Runs once per closed type before first use; if LoadModel throws, every later use of this
        /// type raises TypeInitializationException.
        /// </summary>
        static DapperModel() 
        {
            LoadModel();
        }
        /// <summary>
        /// Static, so one list is shared by all instances of this type and reassigning it affects
        /// them all.
        /// </summary>
        public static List<DapperEntityProperty> _PrimaryKeys { get; set; }
        public static List<DapperEntityProperty> _Columns { get; set; }
        public List<DapperEntityProperty> PrimaryKeys { get { return _PrimaryKeys; } }
        public List<DapperEntityProperty> Columns { get { return _Columns; } }

    }
}
