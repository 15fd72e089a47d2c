/*
 * Models one order detail line together with the data a production step needs: quantities and
 * prices, the chosen billing concept, related production rows and the variable components picked
 * for it. The class listens to its own change notifications, so setting NumCantidad or the billing
 * concept recomputes the required count of variable components from the two. The constructor
 * creates three child lists empty. The remaining collections and references stay null until they
 * are assigned, so callers must check them before use.
 */
using System.Collections.Generic;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.Modelos.Shared {
    public class 
        EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido :
        EvvaRex.Modelos.Shared.Base.BaseModel 
    {

        public EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido()
        {
            // These three lists are created up front so callers can add to them at once.
            // EvvaRex_vw_ABH_SOA_DetalleOrdenProduccion,
            // Merlin_vw_BR_ConceptosFacturacionAdiciones, Tiempo and
            // Merlin_vw_BR_ConceptosFacturacion get no instance here and start null.
            Merlin_Movimientos_Produccion_ComponentesVariables = new List<Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables>();
            Merlin_BR_Condiciones_x_Pedido = new List<Merlin_BR_Condiciones_x_Pedido>();
			EvvaRex_vw_ABH_SOA_FichatecnicaProduccion = new List<EvvaRex_vw_ABH_SOA_FichatecnicaProduccion>();


            // Subscribing to its own PropertyChanged keeps CantidadComponentesVariablesRequerida
            // in step with its inputs. This relies on the SetProperty call in each setter raising
            // PropertyChanged with the property name.
            PropertyChanged += EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido_PropertyChanged;
        }

        /// <summary>
        /// Whichever input changes, the required count is recomputed as NumCantidad times the
        /// concept's CantidadCompVariables; for example, NumCantidad 3 with CantidadCompVariables 2
        /// gives 6. Other property names are ignored, so setting
        /// CantidadComponentesVariablesRequerida itself does not re-enter this calculation.
        /// </summary>
        private void EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if(e.PropertyName== nameof(NumCantidad) || e.PropertyName==nameof(Merlin_vw_BR_ConceptosFacturacion))
            {
                // With no concept assigned, the result is left as it was, so clearing the concept
                // keeps the last computed requirement instead of resetting it to zero.
                if (Merlin_vw_BR_ConceptosFacturacion != null)
                {
                    // Reading .Value expects CantidadCompVariables to hold a value whenever a
                    // concept is set, and the cast turns it into a decimal before multiplying.
                    CantidadComponentesVariablesRequerida = NumCantidad * (decimal)Merlin_vw_BR_ConceptosFacturacion.CantidadCompVariables.Value;

                }
            }
        }

        private string _strIdDocumento;
        public string StrIdDocumento {
            get { return _strIdDocumento; }
            set { SetProperty(ref _strIdDocumento, value); }
        }
        private decimal _numIdConcepto;
        public decimal NumIdConcepto {
            get { return _numIdConcepto; }
            set { SetProperty(ref _numIdConcepto, value); }
        }
        private decimal? _numIdTercero;
        public decimal? NumIdTercero {
            get { return _numIdTercero; }
            set { SetProperty(ref _numIdTercero, value); }
        }
        private int _intIdLista;
        public int IntIdLista {
            get { return _intIdLista; }
            set { SetProperty(ref _intIdLista, value); }
        }
        private decimal? _numIdConceptoEmpaque;
        public decimal? NumIdConceptoEmpaque {
            get { return _numIdConceptoEmpaque; }
            set { SetProperty(ref _numIdConceptoEmpaque, value); }
        }
        private decimal _numIdprecio;
        public decimal NumIdprecio {
            get { return _numIdprecio; }
            set { SetProperty(ref _numIdprecio, value); }
        }
        private decimal _numValorFacturacion;
        public decimal NumValorFacturacion {
            get { return _numValorFacturacion; }
            set { SetProperty(ref _numValorFacturacion, value); }
        }
        private decimal _numCantidadPorEmpaque;
        public decimal NumCantidadPorEmpaque {
            get { return _numCantidadPorEmpaque; }
            set { SetProperty(ref _numCantidadPorEmpaque, value); }
        }
        /// <summary>
        /// NumCantidad is one of the two inputs the change handler watches, so each assignment
        /// recomputes CantidadComponentesVariablesRequerida when a concept is present.
        /// </summary>
        private decimal _numCantidad;
        public decimal NumCantidad {
            get { return _numCantidad; }
            set { SetProperty(ref _numCantidad, value); }
        }
        private int? _intIdUM;
        public int? IntIdUM {
            get { return _intIdUM; }
            set { SetProperty(ref _intIdUM, value); }
        }
        private decimal _numIdTransaccion;
        public decimal NumIdTransaccion {
            get { return _numIdTransaccion; }
            set { SetProperty(ref _numIdTransaccion, value); }
        }
        private string _strObservacionConcepto;
        public string StrObservacionConcepto {
            get { return _strObservacionConcepto; }
            set { SetProperty(ref _strObservacionConcepto, value); }
        }
        private decimal _numValor;
        public decimal NumValor {
            get { return _numValor; }
            set { SetProperty(ref _numValor, value); }
        }
        private decimal? _numValorImpuesto;
        public decimal? NumValorImpuesto {
            get { return _numValorImpuesto; }
            set { SetProperty(ref _numValorImpuesto, value); }
        }
        private bool _bitGenerarOPAlvender;
        public bool BitGenerarOPAlvender {
            get { return _bitGenerarOPAlvender; }
            set { SetProperty(ref _bitGenerarOPAlvender, value); }
        }
        private bool _registroConfirmado;
        public bool RegistroConfirmado {
            get { return _registroConfirmado; }
            set { SetProperty(ref _registroConfirmado, value); }
        }
        private int? _intIdTiempo;
        public int? IntIdTiempo {
            get { return _intIdTiempo; }
            set { SetProperty(ref _intIdTiempo, value); }
        }
        private string _idProduccion;
        public string IdProduccion {
            get { return _idProduccion; }
            set { SetProperty(ref _idProduccion, value); }
        }
        private decimal? _subTotal;
        public decimal? SubTotal {
            get { return _subTotal; }
            set { SetProperty(ref _subTotal, value); }
        }
        private short _intIdCEN;
        public short IntIdCEN
        {
            get { return _intIdCEN; }
            set { SetProperty(ref _intIdCEN, value); }
        }


        /// <summary>
        /// Within this class, only the change handler writes this value. A caller can still
        /// overwrite it, and the next change to NumCantidad or the concept replaces what the caller
        /// wrote.
        /// </summary>
        private decimal _CantidadComponentesVariablesRequerida;
        public decimal CantidadComponentesVariablesRequerida
        {
            get { return _CantidadComponentesVariablesRequerida; }
            set { SetProperty(ref _CantidadComponentesVariablesRequerida, value); }
        }

        /// <summary>
        /// This class never updates the selected count, so it holds whatever a caller assigns and
        /// is not compared with the required count here.
        /// </summary>
        private decimal _CantidadComponentesVariablesSeleccionada;
        public decimal CantidadComponentesVariablesSeleccionada
        {
            get { return _CantidadComponentesVariablesSeleccionada; }
            set { SetProperty(ref _CantidadComponentesVariablesSeleccionada, value); }
        }

		/// <summary>
		/// Setting a new billing concept triggers the same recalculation as changing NumCantidad.
		/// </summary>
		private Merlin_vw_BR_ConceptosFacturacion _Merlin_vw_BR_ConceptosFacturacion;
		public Merlin_vw_BR_ConceptosFacturacion Merlin_vw_BR_ConceptosFacturacion
		{
		    get { return _Merlin_vw_BR_ConceptosFacturacion; }
		    set { SetProperty(ref _Merlin_vw_BR_ConceptosFacturacion, value); }
		}

		/// <summary>
		/// This is the only virtual collection in the class, and the constructor leaves it null.
		/// </summary>
		private ICollection<EvvaRex_vw_ABH_SOA_DetalleOrdenProduccion> _EvvaRex_vw_ABH_SOA_DetalleOrdenProduccion;
		public virtual ICollection<EvvaRex_vw_ABH_SOA_DetalleOrdenProduccion> EvvaRex_vw_ABH_SOA_DetalleOrdenProduccion
		{
		    get { return _EvvaRex_vw_ABH_SOA_DetalleOrdenProduccion; }
		    set { SetProperty(ref _EvvaRex_vw_ABH_SOA_DetalleOrdenProduccion, value); }
		}

		private ICollection<EvvaRex_vw_ABH_SOA_FichatecnicaProduccion> _EvvaRex_vw_ABH_SOA_FichatecnicaProduccion;
		public ICollection<EvvaRex_vw_ABH_SOA_FichatecnicaProduccion> EvvaRex_vw_ABH_SOA_FichatecnicaProduccion
		{
		    get { return _EvvaRex_vw_ABH_SOA_FichatecnicaProduccion; }
		    set { SetProperty(ref _EvvaRex_vw_ABH_SOA_FichatecnicaProduccion, value); }
		}

		private ICollection<Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables> _Merlin_Movimientos_Produccion_ComponentesVariables;
		public ICollection<Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables> Merlin_Movimientos_Produccion_ComponentesVariables
		{
		    get { return _Merlin_Movimientos_Produccion_ComponentesVariables; }
		    set { SetProperty(ref _Merlin_Movimientos_Produccion_ComponentesVariables, value); }
		}

		/// <summary>
		/// The constructor does not create this collection, so it stays null until a caller assigns
		/// one.
		/// </summary>
		private EvvaRex.Modelos.Shared.Base.AsyncObservableCollection<Merlin_vw_BR_ConceptosFacturacion> _Merlin_vw_BR_ConceptosFacturacionAdiciones;
		public EvvaRex.Modelos.Shared.Base.AsyncObservableCollection<Merlin_vw_BR_ConceptosFacturacion> Merlin_vw_BR_ConceptosFacturacionAdiciones
		{
		    get { return _Merlin_vw_BR_ConceptosFacturacionAdiciones; }
		    set { SetProperty(ref _Merlin_vw_BR_ConceptosFacturacionAdiciones, value); }
		}


		/// <summary>
		/// Unlike the ICollection members, this one is declared as a concrete List, and the
		/// constructor creates it empty.
		/// </summary>
		private List<Merlin_BR_Condiciones_x_Pedido> _Merlin_BR_Condiciones_x_Pedido;
		public List<Merlin_BR_Condiciones_x_Pedido> Merlin_BR_Condiciones_x_Pedido
		{
		    get { return _Merlin_BR_Condiciones_x_Pedido; }
		    set { SetProperty(ref _Merlin_BR_Condiciones_x_Pedido, value); }
		}
		private Merlin_BR_Tiempos _Tiempo;
		public Merlin_BR_Tiempos Tiempo
		{
		    get { return _Tiempo; }
		    set { SetProperty(ref _Tiempo, value); }
		}
	}

}
