/*
 * Describes one kind of employee by an integer key and a description, and carries the list of
 * Merlin_NM_Turnos linked to it. The constructor creates that list empty, so callers can add to it
 * straight away without a null check.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;
using SQLite;
namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_NM_TiposEmpleados : BaseModel 
    { 
        public Merlin_NM_TiposEmpleados ( )
        { 
            this.Merlin_NM_Turnos = new ObservableCollection<Merlin_NM_Turnos>();
        
        }
        int _IntIdTipoEmpleado;
        public int IntIdTipoEmpleado 
        { 
            get 
            { 
                return this._IntIdTipoEmpleado;
            }
            set 
            { 
                this.SetProperty ( ref this._IntIdTipoEmpleado, value) ; 
           } 
        }
        string _StrDescripcionTipoEmpleado;
        public string StrDescripcionTipoEmpleado 
        { 
            get 
            { 
                return this._StrDescripcionTipoEmpleado;
            }
            set 
            { 
                this.SetProperty ( ref this._StrDescripcionTipoEmpleado, value) ; 
           } 
        }
        ObservableCollection<Merlin_NM_Turnos> _Merlin_NM_Turnos;
        /// <summary>
        /// Ignore keeps this list out of the SQLite table mapping, so it is filled only by code
        /// that loads the related Merlin_NM_Turnos rows. Assigning null through the setter brings
        /// back the null case that the constructor avoids.
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_NM_Turnos> Merlin_NM_Turnos 
        { 
            get 
            { 
                return this._Merlin_NM_Turnos;
            }
            set 
            { 
                this.SetProperty ( ref this._Merlin_NM_Turnos, value) ; 
           } 
        }
    }
}
