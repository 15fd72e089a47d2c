/*
 * Describes a task type: an int code, a description, a StrEnum string, a delete-on-run flag and a
 * decimal minute count, plus an ignored collection of task rows of that type. The constructor
 * creates that collection, so a new instance never reads null there unless null is assigned later.
 * Each setter routes through BaseModel's SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ServicioTareas_Tipos : BaseModel
    {
		public Merlin_ServicioTareas_Tipos()
        {
			Merlin_ServicioTareas = new ObservableCollection<Merlin_ServicioTareas>();
        }

		
        private int _IntTipoTarea;
        public int IntTipoTarea
        { 
            get { return _IntTipoTarea;}
            set
            {
                SetProperty(ref _IntTipoTarea, value);
            }
        }
		 
        private string _StrDescripcion;
        public string StrDescripcion
        { 
            get { return _StrDescripcion;}
            set
            {
                SetProperty(ref _StrDescripcion, value);
            }
        }
		 
        private string _StrEnum;
        public string StrEnum
        { 
            get { return _StrEnum;}
            set
            {
                SetProperty(ref _StrEnum, value);
            }
        }
		 
        private bool _BitEliminarAlEjecutar;
        public bool BitEliminarAlEjecutar
        { 
            get { return _BitEliminarAlEjecutar;}
            set
            {
                SetProperty(ref _BitEliminarAlEjecutar, value);
            }
        }
		 
        /// <summary>
        /// This is stored as a decimal, so fractional minutes such as 1.5 are kept as given.
        /// Nothing in this class turns the value into a DateTime or applies it to a task's
        /// DatFechaExpira.
        /// </summary>
        private decimal _NumMinutosExpira;
        public decimal NumMinutosExpira
        { 
            get { return _NumMinutosExpira;}
            set
            {
                SetProperty(ref _NumMinutosExpira, value);
            }
        }



		#region Pseudo navigation property
		
            /// <summary>
            /// Because of [Ignore], sqlite-net neither reads nor writes this property. Filling it
            /// with the matching Merlin_ServicioTareas rows is left to the code that loads them.
            /// </summary>
            private ObservableCollection<Merlin_ServicioTareas> _Merlin_ServicioTareas;
            [Ignore]
            public virtual ObservableCollection<Merlin_ServicioTareas> Merlin_ServicioTareas
            {
                get { return _Merlin_ServicioTareas; }
                set 
                { 
                    SetProperty(ref _Merlin_ServicioTareas, value);
                }
            }
            
        #endregion

	} 
}
