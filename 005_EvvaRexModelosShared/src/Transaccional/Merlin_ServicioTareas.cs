/*
 * Stores one task row as a BaseModel subclass. It holds a decimal id, an int type code, a
 * parameter string, creation and expiry timestamps, a listener id and an in-process flag. Every
 * setter passes its backing field to BaseModel's SetProperty instead of assigning it, so whatever
 * SetProperty adds applies to each change. The type record can be attached through a navigation
 * property that sqlite-net leaves out of the table mapping.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ServicioTareas : BaseModel
    {
		 
        private decimal _NumIdTarea;
        public decimal NumIdTarea
        { 
            get { return _NumIdTarea;}
            set
            {
                SetProperty(ref _NumIdTarea, value);
            }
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
		 
        private string _StrParametros;
        public string StrParametros
        { 
            get { return _StrParametros;}
            set
            {
                SetProperty(ref _StrParametros, value);
            }
        }
		 
        /// <summary>
        /// This is non-nullable, so a new instance reads DateTime.MinValue here and in
        /// DatFechaExpira until a value is assigned, and any comparison against an unset row sees
        /// that value.
        /// </summary>
        private System.DateTime _DatFechaCrea;
        public System.DateTime DatFechaCrea
        { 
            get { return _DatFechaCrea;}
            set
            {
                SetProperty(ref _DatFechaCrea, value);
            }
        }
		 
        private System.DateTime _DatFechaExpira;
        public System.DateTime DatFechaExpira
        { 
            get { return _DatFechaExpira;}
            set
            {
                SetProperty(ref _DatFechaExpira, value);
            }
        }
		 
        private string _StrIdListener;
        public string StrIdListener
        { 
            get { return _StrIdListener;}
            set
            {
                SetProperty(ref _StrIdListener, value);
            }
        }
		 
        private bool _EnProceso;
        public bool EnProceso
        { 
            get { return _EnProceso;}
            set
            {
                SetProperty(ref _EnProceso, value);
            }
        }



		#region Pseudo navigation property
		
            /// <summary>
            /// No constructor creates this, so it stays null until assigned. Its setter only hands
            /// its own field to SetProperty, so setting it does not change IntTipoTarea and the
            /// caller keeps the two matching.
            /// </summary>
            private Merlin_ServicioTareas_Tipos _Merlin_ServicioTareas_Tipos;
            [Ignore]
            public virtual Merlin_ServicioTareas_Tipos Merlin_ServicioTareas_Tipos
            {
                get { return _Merlin_ServicioTareas_Tipos; }
                set 
                { 
                    SetProperty(ref _Merlin_ServicioTareas_Tipos, value);
                }
            }
            
        #endregion

	} 
}
