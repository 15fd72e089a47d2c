/*
 * Models a recurring order: a decimal id, a document id, a detail text, a frequency-type id, seven
 * weekday flags and a start date. Four in-memory relations sit alongside these fields: a list of
 * order headers, one billing header, the frequency type and a list of scheduled occurrences. All
 * four are excluded from sqlite-net mapping. The constructor creates the two lists but leaves both
 * single relations null. The programacion and TipoFrecuencia classes point back at this type
 * through matching id values and navigation properties.
 */
using System;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_Pedidos_OrdenesFijas : Base.BaseModel
    {
        /// <summary>
        /// This decimal key is the same type as IdOrdenFija in the programacion rows, which refer
        /// back to this order.
        /// </summary>
        private decimal _IdOrdenFija;
        public decimal IdOrdenFija
        {
            get { return _IdOrdenFija; }
            set
            {
                SetProperty(ref _IdOrdenFija, value);
            }
        }



        private string _StrIdDocumento;
        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set
            {
                SetProperty(ref _StrIdDocumento, value);
            }
        }

        private string _Detalle;
        public string Detalle
        {
            get { return _Detalle; }
            set
            {
                SetProperty(ref _Detalle, value);
            }
        }

        /// <summary>
        /// An int that corresponds to IdTipoFrecuencia on the frequency-type class, despite the
        /// different casing. The frequency-type property below is not set from it here.
        /// </summary>
        private int _IdTipofrecuencia;
        public int IdTipofrecuencia
        {
            get { return _IdTipofrecuencia; }
            set
            {
                SetProperty(ref _IdTipofrecuencia, value);
            }
        }

        /// <summary>
        /// The seven day flags are independent booleans and all default to false. Nothing in this
        /// class relates them to IdTipofrecuencia or requires at least one to be set.
        /// </summary>
        private bool _Lunes;
        public bool Lunes
        {
            get { return _Lunes; }
            set
            {
                SetProperty(ref _Lunes, value);
            }
        }

        private bool _Martes;
        public bool Martes
        {
            get { return _Martes; }
            set
            {
                SetProperty(ref _Martes, value);
            }
        }

        private bool _Miercoles;
        public bool Miercoles
        {
            get { return _Miercoles; }
            set
            {
                SetProperty(ref _Miercoles, value);
            }
        }

        private bool _Jueves;
        public bool Jueves
        {
            get { return _Jueves; }
            set
            {
                SetProperty(ref _Jueves, value);
            }
        }

        private bool _Viernes;
        public bool Viernes
        {
            get { return _Viernes; }
            set
            {
                SetProperty(ref _Viernes, value);
            }
        }

        private bool _Sabado;
        public bool Sabado
        {
            get { return _Sabado; }
            set
            {
                SetProperty(ref _Sabado, value);
            }
        }

        private bool _Domingo;
        public bool Domingo
        {
            get { return _Domingo; }
            set
            {
                SetProperty(ref _Domingo, value);
            }
        }

        /// <summary>
        /// A non-nullable DateTime, so it holds DateTime.MinValue on a new instance until a caller
        /// sets it.
        /// </summary>
        private DateTime _FechaInicial;
        public DateTime FechaInicial
        {
            get { return _FechaInicial; }
            set
            {
                SetProperty(ref _FechaInicial, value);
            }
        }

        /// <summary>
        /// A list of order headers that starts empty and is not persisted by sqlite-net.
        /// </summary>
        private ObservableCollection<Merlin_MovimientoDocumentos_Pedidos_Enc> _Merlin_MovimientoDocumentos_Pedidos_Enc;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_MovimientoDocumentos_Pedidos_Enc> Merlin_MovimientoDocumentos_Pedidos_Enc
        {
            get { return _Merlin_MovimientoDocumentos_Pedidos_Enc; }
            set
            {
                SetProperty(ref _Merlin_MovimientoDocumentos_Pedidos_Enc, value);
            }
        }

        /// <summary>
        /// A single billing header that stays null until assigned, because the constructor does not
        /// create it.
        /// </summary>
        private Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc;
        [SQLite.Ignore]
        public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc
        {
            get { return _Merlin_MovimientoDocumentosFacturacion_Enc; }
            set
            {
                SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value);
            }
        }

        /// <summary>
        /// Null until assigned. It is the object form of the IdTipofrecuencia link.
        /// </summary>
        private EvvaRex_Pedidos_OrdenesFijas_TipoFrecuencia _EvvaRex_Pedidos_OrdenesFijas_TipoFrecuencia;
        [SQLite.Ignore]
        public virtual EvvaRex_Pedidos_OrdenesFijas_TipoFrecuencia EvvaRex_Pedidos_OrdenesFijas_TipoFrecuencia
        {
            get { return _EvvaRex_Pedidos_OrdenesFijas_TipoFrecuencia; }
            set
            {
                SetProperty(ref _EvvaRex_Pedidos_OrdenesFijas_TipoFrecuencia, value);
            }
        }

        /// <summary>
        /// Holds the scheduled occurrences for this order. Each entry is expected to carry this
        /// order's IdOrdenFija, although nothing here enforces that.
        /// </summary>
        private ObservableCollection<EvvaRex_Pedidos_OrdenesFijas_programacion> _EvvaRex_Pedidos_OrdenesFijas_programacion;
        [SQLite.Ignore]
        public virtual ObservableCollection<EvvaRex_Pedidos_OrdenesFijas_programacion> EvvaRex_Pedidos_OrdenesFijas_programacion
        {
            get { return _EvvaRex_Pedidos_OrdenesFijas_programacion; }
            set
            {
                SetProperty(ref _EvvaRex_Pedidos_OrdenesFijas_programacion, value);
            }
        }


        /// <summary>
        /// Initializes only the two collections. The billing header and frequency-type properties
        /// remain null.
        /// </summary>
        public EvvaRex_Pedidos_OrdenesFijas()
        {
            Merlin_MovimientoDocumentos_Pedidos_Enc = new ObservableCollection<Merlin_MovimientoDocumentos_Pedidos_Enc>();
            EvvaRex_Pedidos_OrdenesFijas_programacion = new ObservableCollection<EvvaRex_Pedidos_OrdenesFijas_programacion>();
        }

    }
}
