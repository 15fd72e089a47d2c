/*
 * Data model for a grama type: a decimal id, a name and an integer symbol group id. It carries
 * three related objects, all marked SQLite.Ignore and so not stored as columns. Two of them are
 * collections, of EvvaRex_Gramas_Encabezado and EvvaRex_Gramas_Tipos_Detalle. The third is a
 * single Merlin_Simbolos_Enc reference.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_Gramas_Tipos : BaseModel
    {
        private decimal _IdTipoGrama;
        private string _GramaNombre;
        private int _IdGrupoSimbolos;
        
        public EvvaRex_Gramas_Tipos()
        {
            // Only the two collections are initialised. The single Merlin_Simbolos_Enc reference
            // is left null.
            EvvaRex_Gramas_Encabezado = new ObservableCollection<EvvaRex_Gramas_Encabezado>();
            EvvaRex_Gramas_Tipos_Detalle = new ObservableCollection<EvvaRex_Gramas_Tipos_Detalle>();
        }
        public decimal IdTipoGrama { get => _IdTipoGrama; set => SetProperty(ref _IdTipoGrama, value); }
        public string GramaNombre { get => _GramaNombre; set => SetProperty(ref _GramaNombre, value); }
        /// <summary>
        /// The class stores IdGrupoSimbolos independently of the Merlin_Simbolos_Enc property.
        /// Setting one does not update the other.
        /// </summary>
        public int IdGrupoSimbolos { get => _IdGrupoSimbolos; set => SetProperty(ref _IdGrupoSimbolos, value); }

        /// <summary>
        /// Null on a new instance and after a database load, because of Ignore, until the caller
        /// assigns it.
        /// </summary>
        private Merlin_Simbolos_Enc _Merlin_Simbolos_Enc;
        [SQLite.Ignore]
        public virtual Merlin_Simbolos_Enc Merlin_Simbolos_Enc
        {
            get => _Merlin_Simbolos_Enc;
            set => SetProperty(ref _Merlin_Simbolos_Enc, value);

        }


        private ObservableCollection<EvvaRex_Gramas_Encabezado> _EvvaRex_Gramas_Encabezado;
        [SQLite.Ignore]
        public virtual ObservableCollection<EvvaRex_Gramas_Encabezado> EvvaRex_Gramas_Encabezado
        {
            get => _EvvaRex_Gramas_Encabezado;
            set => SetProperty(ref _EvvaRex_Gramas_Encabezado, value);

        }

        private ObservableCollection<EvvaRex_Gramas_Tipos_Detalle> _EvvaRex_Gramas_Tipos_Detalle;
        [SQLite.Ignore]
        public virtual ObservableCollection<EvvaRex_Gramas_Tipos_Detalle> EvvaRex_Gramas_Tipos_Detalle
        {
            get => _EvvaRex_Gramas_Tipos_Detalle;
            set => SetProperty(ref _EvvaRex_Gramas_Tipos_Detalle, value);

        }
    }
}
