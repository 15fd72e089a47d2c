/*
 * Keeps an int group id and a group name. The constructor creates both child collections empty so
 * items can be added straight away. Every setter, including those of the two collections, passes
 * through BaseModel's SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// A header record for a named group of symbols. It owns the Merlin_Simbolos and
    /// EvvaRex_Gramas_Tipos collections, which are linked in code only.
    /// </summary>
    public class Merlin_Simbolos_Enc : BaseModel
    {
		public Merlin_Simbolos_Enc()
        {
			Merlin_Simbolos = new ObservableCollection<Merlin_Simbolos>();
			EvvaRex_Gramas_Tipos = new ObservableCollection<EvvaRex_Gramas_Tipos>();
        }

		
        /// <summary>
        /// This is declared int while other ids in these models are decimal. Comparing it with a
        /// decimal id converts it implicitly, and values past int's limit of about 2.1 billion
        /// cannot be stored.
        /// </summary>
        private int _NumIdGrupoSimbolos;
        public int NumIdGrupoSimbolos
        { 
            get { return _NumIdGrupoSimbolos;}
            set
            {
                SetProperty(ref _NumIdGrupoSimbolos, value);
            }
        }
		 
        private string _StrnombreGrupoSimbolos;
        public string StrnombreGrupoSimbolos
        { 
            get { return _StrnombreGrupoSimbolos;}
            set
            {
                SetProperty(ref _StrnombreGrupoSimbolos, value);
            }
        }



		#region Pseudo navigation property
		
            /// <summary>
            /// Replacing either collection discards the one built in the constructor. Assigning
            /// null makes later Add calls throw NullReferenceException.
            /// </summary>
            private ObservableCollection<Merlin_Simbolos> _Merlin_Simbolos;
            [Ignore]
            public virtual ObservableCollection<Merlin_Simbolos> Merlin_Simbolos
            {
                get { return _Merlin_Simbolos; }
                set 
                { 
                    SetProperty(ref _Merlin_Simbolos, value);
                }
            }
            
		
            private ObservableCollection<EvvaRex_Gramas_Tipos> _EvvaRex_Gramas_Tipos;
            [Ignore]
            public virtual ObservableCollection<EvvaRex_Gramas_Tipos> EvvaRex_Gramas_Tipos
            {
                get { return _EvvaRex_Gramas_Tipos; }
                set 
                { 
                    SetProperty(ref _EvvaRex_Gramas_Tipos, value);
                }
            }
            
        #endregion

	} 
}
