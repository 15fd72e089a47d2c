/*
 * Models one Merlin_NM_Turnos record with stored scalar values and navigation members. The scalars
 * are an employee-type key, its own key, a description, start and end DateTime values, an integer
 * cap, an optional day key and a day offset. The navigation members point to a parent
 * Merlin_NM_TiposEmpleados and to four child lists. Only the scalars map to SQLite columns; every
 * navigation member carries Ignore, so loading a row leaves those members for other code to fill.
 * The constructor creates all four lists empty, while the parent reference stays null until
 * assigned.
 */
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Collections.ObjectModel;
using SQLite;
namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_NM_Turnos : BaseModel 
    { 
        /// <summary>
        /// Creating the lists here means a fresh instance exposes four empty, non-null collections,
        /// so code that iterates or adds to them needs no null check first.
        /// </summary>
        public Merlin_NM_Turnos ( )
        { 
            this.Merlin_Nm_Turnos_TiempoInactivos = new ObservableCollection<Merlin_Nm_Turnos_TiempoInactivos>();
        
            this.Merlin_Terceros_TurnosxTercero = new ObservableCollection<Merlin_Terceros_TurnosxTercero>();
        
            this.Merlin_Nm_TurnosTrabajados = new ObservableCollection<Merlin_Nm_TurnosTrabajados>();
        
            this.Merlin_MovimientoDocumentosFacturacion_Enc = new ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc>();
        
        }
        /// <summary>
        /// Holds the key of the owning Merlin_NM_TiposEmpleados. Nothing here keeps it in step with
        /// the Merlin_NM_TiposEmpleados reference further down, so setting one leaves the other as
        /// it was.
        /// </summary>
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
        string _StrDescripcionTurno;
        public string StrDescripcionTurno 
        { 
            get 
            { 
                return this._StrDescripcionTurno;
            }
            set 
            { 
                this.SetProperty ( ref this._StrDescripcionTurno, value) ; 
           } 
        }
        /// <summary>
        /// The class does not compare DatHoraInicial with DatHoraFinal, so any pair is accepted. A
        /// value that is never set holds DateTime.MinValue.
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
        int _NumHorasExtrasMax;
        public int NumHorasExtrasMax 
        { 
            get 
            { 
                return this._NumHorasExtrasMax;
            }
            set 
            { 
                this.SetProperty ( ref this._NumHorasExtrasMax, value) ; 
           } 
        }
        /// <summary>
        /// Nullable, so a row can leave this key unset; null stays distinct from 0, which is what a
        /// plain int would default to.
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
        /// <summary>
        /// This is a plain int with no range check; a new instance starts at 0, and negative values
        /// are kept as given.
        /// </summary>
        int _DiasPosterioresParaHoraFinal;
        public int DiasPosterioresParaHoraFinal 
        { 
            get 
            { 
                return this._DiasPosterioresParaHoraFinal;
            }
            set 
            { 
                this.SetProperty ( ref this._DiasPosterioresParaHoraFinal, value) ; 
           } 
        }
        Merlin_NM_TiposEmpleados _Merlin_NM_TiposEmpleados;
        /// <summary>
        /// This reference to the parent object is excluded from the SQLite mapping. Unlike the four
        /// lists, it is null after construction, so callers must check it before use.
        /// </summary>
        [Ignore]
        public virtual Merlin_NM_TiposEmpleados Merlin_NM_TiposEmpleados 
        { 
            get 
            { 
                return this._Merlin_NM_TiposEmpleados;
            }
            set 
            { 
                this.SetProperty ( ref this._Merlin_NM_TiposEmpleados, value) ; 
           } 
        }
        ObservableCollection<Merlin_Nm_Turnos_TiempoInactivos> _Merlin_Nm_Turnos_TiempoInactivos;
        [Ignore]
        public virtual ObservableCollection<Merlin_Nm_Turnos_TiempoInactivos> Merlin_Nm_Turnos_TiempoInactivos 
        { 
            get 
            { 
                return this._Merlin_Nm_Turnos_TiempoInactivos;
            }
            set 
            { 
                this.SetProperty ( ref this._Merlin_Nm_Turnos_TiempoInactivos, value) ; 
           } 
        }
        ObservableCollection<Merlin_Terceros_TurnosxTercero> _Merlin_Terceros_TurnosxTercero;
        [Ignore]
        public virtual ObservableCollection<Merlin_Terceros_TurnosxTercero> Merlin_Terceros_TurnosxTercero 
        { 
            get 
            { 
                return this._Merlin_Terceros_TurnosxTercero;
            }
            set 
            { 
                this.SetProperty ( ref this._Merlin_Terceros_TurnosxTercero, value) ; 
           } 
        }
        ObservableCollection<Merlin_Nm_TurnosTrabajados> _Merlin_Nm_TurnosTrabajados;
        [Ignore]
        public virtual ObservableCollection<Merlin_Nm_TurnosTrabajados> Merlin_Nm_TurnosTrabajados 
        { 
            get 
            { 
                return this._Merlin_Nm_TurnosTrabajados;
            }
            set 
            { 
                this.SetProperty ( ref this._Merlin_Nm_TurnosTrabajados, value) ; 
           } 
        }
        /// <summary>
        /// This list follows the same pattern as the three above it: Ignore keeps it out of the
        /// table, and virtual lets a subclass override the getter and setter.
        /// </summary>
        ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> _Merlin_MovimientoDocumentosFacturacion_Enc;
        [Ignore]
        public virtual ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> Merlin_MovimientoDocumentosFacturacion_Enc 
        { 
            get 
            { 
                return this._Merlin_MovimientoDocumentosFacturacion_Enc;
            }
            set 
            { 
                this.SetProperty ( ref this._Merlin_MovimientoDocumentosFacturacion_Enc, value) ; 
           } 
        }
    }
}
