/*
 * Holds an integer id, a description string and a parameter string, plus an in-memory collection
 * of Merlin_AF_ActivosFijos objects. The scalar properties write through BaseModel.SetProperty.
 * The collection is created empty at construction and is excluded from sqlite-net table mapping.
 */
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_AF_MetodosDepreciacion : BaseModel
    {
        #region Declaraciones
        private int _IntIdMetodoDepreciacion;
        private string _StrDescripcionMetodo;
        private string _StrParametros;
        private ObservableCollection<Merlin_AF_ActivosFijos> _Merlin_AF_ActivosFijos;
        #endregion

        public Merlin_AF_MetodosDepreciacion()
        {
            // Starting with an empty collection means a new instance can take Add calls without a
            // null check. Replacing the collection later through the setter drops that guarantee.
            Merlin_AF_ActivosFijos = new ObservableCollection<Merlin_AF_ActivosFijos>();
        }

        public int IntIdMetodoDepreciacion { get => _IntIdMetodoDepreciacion; set => SetProperty(ref _IntIdMetodoDepreciacion, value); }
        public string StrDescripcionMetodo { get => _StrDescripcionMetodo; set => SetProperty(ref _StrDescripcionMetodo, value); }
        public string StrParametros { get => _StrParametros; set => SetProperty(ref _StrParametros, value); }

        /// <summary>
        /// SQLite.Ignore leaves this collection out of the sqlite-net table, so it is neither
        /// stored nor read with the row. Rows read through sqlite-net only get the empty collection
        /// made by the constructor.
        /// </summary>
        [global::SQLite.Ignore]
        public virtual ObservableCollection<Merlin_AF_ActivosFijos> Merlin_AF_ActivosFijos { get => _Merlin_AF_ActivosFijos; set => SetProperty(ref _Merlin_AF_ActivosFijos, value); }



    }

}
