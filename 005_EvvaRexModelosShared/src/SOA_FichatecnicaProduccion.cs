/*
 * Models one component line of a production technical sheet, including its selectable
 * variable-component options and how much of them has been picked. Three layers of event wiring
 * keep the picked total current. The object's own PropertyChanged switches which options
 * collection is hooked, that collection's CollectionChanged hooks or unhooks each option's
 * movement record, and a NumCantidad change on any hooked record re-runs the total.
 * CalcularCantidadComponentesVariables then sums the picked quantities and sets PuedeAdicionar
 * while the total stays below the maximum.
 */
using System.Linq;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.Modelos.Shared {
    public class 
        EvvaRex_vw_ABH_SOA_FichatecnicaProduccion :
        EvvaRex.Modelos.Shared.Base.BaseModel 
    {

        public EvvaRex_vw_ABH_SOA_FichatecnicaProduccion()
        {
			// Hooking its own notifications is what attaches a newly assigned
			// OpcionesComponenteVariable to the collection-change handler below.
			PropertyChanged += EvvaRex_vw_ABH_SOA_FichatecnicaProduccion_PropertyChanged;

        }

        /// <summary>
        /// Runs on every property change but acts only when OpcionesComponenteVariable now refers
        /// to a different collection instance than the one last hooked. The old instance is
        /// unsubscribed first, so replacing the collection does not leave handlers on both. Options
        /// already inside a collection when it is assigned are not walked here.
        /// </summary>
        private void EvvaRex_vw_ABH_SOA_FichatecnicaProduccion_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if(_coleccionEnlazada!=OpcionesComponenteVariable)
            {
                if(_coleccionEnlazada!=null)
                    _coleccionEnlazada.CollectionChanged -= OpcionesComponenteVariable_CollectionChanged;
                _coleccionEnlazada = OpcionesComponenteVariable;
                if(_coleccionEnlazada!=null)
                    _coleccionEnlazada.CollectionChanged += OpcionesComponenteVariable_CollectionChanged;
            }

        }

        /// <summary>
        /// Remembers the collection instance currently subscribed, so the handler above can detect
        /// a reassignment by reference and detach from the right object; null means nothing is
        /// hooked.
        /// </summary>
        private EvvaRex.Modelos.Shared.Base.AsyncObservableCollection<Merlin_vw_BR_ConceptosFacturacion> _coleccionEnlazada;

        /// <summary>
        /// Each item is cast to Merlin_vw_BR_ConceptosFacturacion and its movement record is
        /// dereferenced, so every option in the collection must carry that record. A plain Add only
        /// subscribes, and the total changes later, when the new record reports a NumCantidad.
        /// </summary>
        private void OpcionesComponenteVariable_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Removed items are unhooked, and a removal or a reset recalculates the total.
            if (e.OldItems != null)
            {
                foreach (var item in e.OldItems)
                {
                    ((Merlin_vw_BR_ConceptosFacturacion)item).Merlin_Movimientos_Produccion_ComponentesVariables.PropertyChanged -= Merlin_Movimientos_Produccion_ComponentesVariables_PropertyChanged;
                }
            }
            if (e.NewItems != null)
            {
                foreach (var item in e.NewItems)
                {
                    ((Merlin_vw_BR_ConceptosFacturacion)item).Merlin_Movimientos_Produccion_ComponentesVariables.PropertyChanged += Merlin_Movimientos_Produccion_ComponentesVariables_PropertyChanged;
                }
            }
            // A Reset event carries no item list, so this check on Action is what makes a reset
            // recompute the total; the loops above have nothing to detach in that case.
            if (e.OldItems != null || e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset)
                CalcularCantidadComponentesVariables();
        }

        /// <summary>
        /// nameof(NumCantidad) yields the text NumCantidad, which is matched against the movement
        /// record's own notifications because the summed property there has the same name.
        /// </summary>
        private void Merlin_Movimientos_Produccion_ComponentesVariables_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if(e.PropertyName==nameof(NumCantidad))
                CalcularCantidadComponentesVariables();
        }

        private decimal _numIdConceptoPadre;
        public decimal NumIdConceptoPadre {
            get { return _numIdConceptoPadre; }
            set { SetProperty(ref _numIdConceptoPadre, value); }
        }
        private decimal _numIdConcepto;
        public decimal NumIdConcepto {
            get { return _numIdConcepto; }
            set { SetProperty(ref _numIdConcepto, value); }
        }
        private decimal _numCantidad;
        public decimal NumCantidad {
            get { return _numCantidad; }
            set { SetProperty(ref _numCantidad, value); }
        }
        private int _intIdUmPrincipal;
        public int IntIdUmPrincipal {
            get { return _intIdUmPrincipal; }
            set { SetProperty(ref _intIdUmPrincipal, value); }
        }
        private decimal _numCantidadPrincipal;
        public decimal NumCantidadPrincipal {
            get { return _numCantidadPrincipal; }
            set { SetProperty(ref _numCantidadPrincipal, value); }
        }
        private bool _bitComponenteVariable;
        public bool BitComponenteVariable {
            get { return _bitComponenteVariable; }
            set { SetProperty(ref _bitComponenteVariable, value); }
        }
        private int? _idTagOpcionesCompVariable;
        public int? IdTagOpcionesCompVariable {
            get { return _idTagOpcionesCompVariable; }
            set { SetProperty(ref _idTagOpcionesCompVariable, value); }
        }
        private bool _componenteComoParteDeKit;
        public bool ComponenteComoParteDeKit {
            get { return _componenteComoParteDeKit; }
            set { SetProperty(ref _componenteComoParteDeKit, value); }
        }
        private bool _imprimirEnComanda;
        public bool ImprimirEnComanda {
            get { return _imprimirEnComanda; }
            set { SetProperty(ref _imprimirEnComanda, value); }
        }
        private string _nombreTag;
        public string NombreTag {
            get { return _nombreTag; }
            set { SetProperty(ref _nombreTag, value); }
        }
        private string _asset;
        public string Asset {
            get { return _asset; }
            set { SetProperty(ref _asset, value); }
        }
        private string _strDescripcionConcepto;
        public string StrDescripcionConcepto {
            get { return _strDescripcionConcepto; }
            set { SetProperty(ref _strDescripcionConcepto, value); }
        }
        private int _intIdUM;
        public int IntIdUM {
            get { return _intIdUM; }
            set { SetProperty(ref _intIdUM, value); }
        }
        private string _strCodigoUM;
        public string StrCodigoUM {
            get { return _strCodigoUM; }
            set { SetProperty(ref _strCodigoUM, value); }
        }
        private decimal? _id;
        public decimal? Id {
            get { return _id; }
            set { SetProperty(ref _id, value); }
        }
        private decimal? _cantidadSeleccionableCompVariable;
        public decimal? CantidadSeleccionableCompVariable {
            get { return _cantidadSeleccionableCompVariable; }
            set { SetProperty(ref _cantidadSeleccionableCompVariable, value); }
        }

		private EvvaRex.Modelos.Shared.Base.AsyncObservableCollection<Merlin_vw_BR_ConceptosFacturacion> _OpcionesComponenteVariable;
		public virtual EvvaRex.Modelos.Shared.Base.AsyncObservableCollection<Merlin_vw_BR_ConceptosFacturacion> OpcionesComponenteVariable
		{
		    get { return _OpcionesComponenteVariable; }
		    set { SetProperty(ref _OpcionesComponenteVariable, value); }
		}

		private EvvaRex_Tags _TagOpcionesComponenteVariable;
		public EvvaRex_Tags TagOpcionesComponenteVariable
		{
		    get { return _TagOpcionesComponenteVariable; }
		    set { SetProperty(ref _TagOpcionesComponenteVariable, value); }
		}

		private bool _PuedeAdicionar;
		public bool PuedeAdicionar
		{
		    get { return _PuedeAdicionar; }
		    set { SetProperty(ref _PuedeAdicionar, value); }
		}


		/// <summary>
		/// Holds the last computed sum of picked quantities, and only
		/// CalcularCantidadComponentesVariables refreshes it.
		/// </summary>
		private decimal _CantidadSeleccionadaComponenteVariable;
		public decimal CantidadSeleccionadaComponenteVariable
		{
		    get { return _CantidadSeleccionadaComponenteVariable; }
		    set { SetProperty(ref _CantidadSeleccionadaComponenteVariable, value); }
		}

		/// <summary>
		/// Changing the maximum alone does not refresh PuedeAdicionar, so call
		/// CalcularCantidadComponentesVariables afterwards to reapply the limit.
		/// </summary>
		private decimal _CantidadMaximaComponenteVariable;
		public decimal CantidadMaximaComponenteVariable
		{
		    get { return _CantidadMaximaComponenteVariable; }
		    set { SetProperty(ref _CantidadMaximaComponenteVariable, value); }
		}


        /// <summary>
        /// Adding is allowed only while the summed picks stay strictly below the maximum. For
        /// example, picks of 1 and 2 against a maximum of 4 sum to 3, so PuedeAdicionar is true,
        /// and one more pick of 1 reaches 4 and makes it false. An empty collection sums to 0.
        /// OpcionesComponenteVariable must not be null, because Sum then throws
        /// ArgumentNullException.
        /// </summary>
        public void CalcularCantidadComponentesVariables()
        {
            CantidadSeleccionadaComponenteVariable = OpcionesComponenteVariable.Sum(z => z.Merlin_Movimientos_Produccion_ComponentesVariables.NumCantidad);

            PuedeAdicionar = (CantidadSeleccionadaComponenteVariable < CantidadMaximaComponenteVariable);
        }

	}

}
