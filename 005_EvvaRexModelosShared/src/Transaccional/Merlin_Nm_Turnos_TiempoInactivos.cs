/*
 * Represents one Merlin_Nm_Turnos_TiempoInactivos entry. It holds its own key, the key of the
 * Merlin_NM_Turnos it belongs to, a description, start and end DateTime values and an optional day
 * key. It also has an Ignore-marked reference back to the parent object. The parent key and the
 * parent reference are set independently, so code that loads these rows must fill the reference
 * itself if it needs it.
 */
using EvvaRex.Modelos.Shared.Base;
using System;
using SQLite;
namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Nm_Turnos_TiempoInactivos : BaseModel 
    { 
        int _IntIdTurnoTiempoMuerto;
        public int IntIdTurnoTiempoMuerto 
        { 
            get 
            { 
                return this._IntIdTurnoTiempoMuerto;
            }
            set 
            { 
                this.SetProperty ( ref this._IntIdTurnoTiempoMuerto, value) ; 
           } 
        }
        int _IntIdTurno;
        public int IntIdTurno 
        { 
            get 
            { 
                return this._IntIdTurno;
            }
            set 
            { 
                this.SetProperty ( ref this._IntIdTurno, value) ; 
           } 
        }
        string _StrDescripcion;
        public string StrDescripcion 
        { 
            get 
            { 
                return this._StrDescripcion;
            }
            set 
            { 
                this.SetProperty ( ref this._StrDescripcion, value) ; 
           } 
        }
        /// <summary>
        /// Neither DateTime is compared with the other or with the parent's DatHoraInicial and
        /// DatHoraFinal. When never set, both hold DateTime.MinValue.
        /// </summary>
        DateTime _DatHoraInicial;
        public DateTime DatHoraInicial 
        { 
            get 
            { 
                return this._DatHoraInicial;
            }
            set 
            { 
                this.SetProperty ( ref this._DatHoraInicial, value) ; 
           } 
        }
        DateTime _DatHoraFinal;
        public DateTime DatHoraFinal 
        { 
            get 
            { 
                return this._DatHoraFinal;
            }
            set 
            { 
                this.SetProperty ( ref this._DatHoraFinal, value) ; 
           } 
        }
        /// <summary>
        /// Nullable, so an entry can leave this key unset; null is not the same as 0.
        /// </summary>
        int? _IntIdDia;
        public int? IntIdDia 
        { 
            get 
            { 
                return this._IntIdDia;
            }
            set 
            { 
                this.SetProperty ( ref this._IntIdDia, value) ; 
           } 
        }
        Merlin_NM_Turnos _Merlin_NM_Turnos;
        [Ignore]
        public virtual Merlin_NM_Turnos Merlin_NM_Turnos 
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
