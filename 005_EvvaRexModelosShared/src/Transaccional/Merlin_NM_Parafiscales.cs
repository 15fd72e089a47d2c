/*
 * Holds one record of settings as plain mutable values: an integer key, a code, a name, a decimal
 * percentage and three independent flags. Every setter passes its backing field by reference to
 * the inherited SetProperty, so whatever that base method does on assignment applies to each
 * property alike. No property here carries a mapping attribute.
 */
using EvvaRex.Modelos.Shared.Base;
namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_NM_Parafiscales : BaseModel 
    { 
        int _Id;
        public int Id 
        { 
            get 
            { 
                return this._Id;
            }
            set 
            { 
                this.SetProperty ( ref this._Id, value) ; 
           } 
        }
        string _Codigo;
        public string Codigo 
        { 
            get 
            { 
                return this._Codigo;
            }
            set 
            { 
                this.SetProperty ( ref this._Codigo, value) ; 
           } 
        }
        string _Nombre;
        public string Nombre 
        { 
            get 
            { 
                return this._Nombre;
            }
            set 
            { 
                this.SetProperty ( ref this._Nombre, value) ; 
           } 
        }
        /// <summary>
        /// Stored as decimal, so the digits written are kept exactly in base ten; the class applies
        /// no range check, so any value, negative included, is kept as given.
        /// </summary>
        decimal _Porcentaje;
        public decimal Porcentaje 
        { 
            get 
            { 
                return this._Porcentaje;
            }
            set 
            { 
                this.SetProperty ( ref this._Porcentaje, value) ; 
           } 
        }
        /// <summary>
        /// The three flags are separate booleans with no rule tying them together, so any
        /// combination is accepted, and each starts as false on a new instance.
        /// </summary>
        bool _AplicarADevengados;
        public bool AplicarADevengados 
        { 
            get 
            { 
                return this._AplicarADevengados;
            }
            set 
            { 
                this.SetProperty ( ref this._AplicarADevengados, value) ; 
           } 
        }
        bool _AplicarADeducciones;
        public bool AplicarADeducciones 
        { 
            get 
            { 
                return this._AplicarADeducciones;
            }
            set 
            { 
                this.SetProperty ( ref this._AplicarADeducciones, value) ; 
           } 
        }
        bool _AplicarASaldo;
        public bool AplicarASaldo 
        { 
            get 
            { 
                return this._AplicarASaldo;
            }
            set 
            { 
                this.SetProperty ( ref this._AplicarASaldo, value) ; 
           } 
        }
    }
}
