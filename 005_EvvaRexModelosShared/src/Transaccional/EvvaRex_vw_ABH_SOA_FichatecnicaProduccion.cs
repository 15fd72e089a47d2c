/*
 * Keeps a running total of the quantities chosen across the options in OpcionesComponenteVariable,
 * and tracks whether more may be added. Three layers of events link up. The model's own
 * PropertyChanged moves a CollectionChanged subscription onto whatever collection
 * OpcionesComponenteVariable currently holds. Collection changes subscribe each added option's
 * Merlin_Movimientos_Produccion_ComponentesVariables object. A NumCantidad change on such an
 * object calls CalcularCantidadComponentesVariables, which sums the quantities into
 * CantidadSeleccionadaComponenteVariable and sets PuedeAdicionar while the sum stays below
 * CantidadMaximaComponenteVariable.
 */
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel;
using System.Linq;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_vw_ABH_SOA_FichatecnicaProduccion : Base.BaseModel
    {
        private AsyncObservableCollection<Merlin_vw_BR_ConceptosFacturacion> _OpcionesComponenteVariable;

        public virtual AsyncObservableCollection<Merlin_vw_BR_ConceptosFacturacion> OpcionesComponenteVariable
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

        private decimal _CantidadSeleccionadaComponenteVariable;

        public decimal CantidadSeleccionadaComponenteVariable
        {
            get { return _CantidadSeleccionadaComponenteVariable; }
            set { SetProperty(ref _CantidadSeleccionadaComponenteVariable, value); }
        }

        private decimal _CantidadMaximaComponenteVariable;

        /// <summary>
        /// Changing the maximum does not by itself refresh PuedeAdicionar; the flag is updated only
        /// when CalcularCantidadComponentesVariables runs.
        /// </summary>
        public decimal CantidadMaximaComponenteVariable
        {
            get { return _CantidadMaximaComponenteVariable; }
            set { SetProperty(ref _CantidadMaximaComponenteVariable, value); }
        }

        /// <summary>
        /// Example: options with NumCantidad 1 and 2 and a maximum of 4 give a total of 3 and
        /// PuedeAdicionar true; with a maximum of 3, the strict less-than makes it false. An empty
        /// collection sums to 0. Sum throws ArgumentNullException when OpcionesComponenteVariable
        /// is null, and every option needs a non-null
        /// Merlin_Movimientos_Produccion_ComponentesVariables.
        /// </summary>
        public void CalcularCantidadComponentesVariables()
        {
            this.CantidadSeleccionadaComponenteVariable = this.OpcionesComponenteVariable.Sum(z => z.Merlin_Movimientos_Produccion_ComponentesVariables.NumCantidad);
            this.PuedeAdicionar = this.CantidadSeleccionadaComponenteVariable < this.CantidadMaximaComponenteVariable;
        }

        public EvvaRex_vw_ABH_SOA_FichatecnicaProduccion()
        {
            // The handler below hooks the collection lazily, so a collection assigned to
            // OpcionesComponenteVariable is picked up only when the model next raises
            // PropertyChanged.
            this.PropertyChanged += new PropertyChangedEventHandler(EvvaRex_vw_ABH_SOA_FichatecnicaProduccion_PropertyChanged);
        }

 

        /// <summary>
        /// Remembers which collection currently carries the CollectionChanged handler, so the
        /// handler can be removed from it once OpcionesComponenteVariable refers to another
        /// collection. The comparison is by reference.
        /// </summary>
        private AsyncObservableCollection<Merlin_vw_BR_ConceptosFacturacion> _coleccionEnlazada;

        /// <summary>
        /// Any PropertyChanged event moves the one CollectionChanged subscription to the current
        /// collection; a collection that is replaced loses it.
        /// </summary>
        private void EvvaRex_vw_ABH_SOA_FichatecnicaProduccion_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this._coleccionEnlazada != this.OpcionesComponenteVariable)
            {
                if (this._coleccionEnlazada != null)
                    this._coleccionEnlazada.CollectionChanged -= OpcionesComponenteVariable_CollectionChanged;
                this._coleccionEnlazada = this.OpcionesComponenteVariable;
                if (this._coleccionEnlazada != null)
                    this._coleccionEnlazada.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OpcionesComponenteVariable_CollectionChanged);
            }
        }

        /// <summary>
        /// Added items are hooked and removed ones unhooked; a removal or a reset recalculates the
        /// total. Items already in the collection before the hook are never tracked.
        /// </summary>
        private void OpcionesComponenteVariable_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                // Each item is cast to Merlin_vw_BR_ConceptosFacturacion, so an item of any other
                // type throws InvalidCastException here.
                foreach (var x in e.OldItems)
                {
                    ((Merlin_vw_BR_ConceptosFacturacion)x).Merlin_Movimientos_Produccion_ComponentesVariables.PropertyChanged -= Merlin_Movimientos_Produccion_ComponentesVariables_PropertyChanged;
                }
            }
            // Adding only subscribes. An added option's quantity enters the total when its
            // NumCantidad next changes, or when the next removal or reset recalculates.
            if (e.NewItems != null)
            {
                foreach (var x in e.NewItems)
                {
                    ((Merlin_vw_BR_ConceptosFacturacion)x).Merlin_Movimientos_Produccion_ComponentesVariables.PropertyChanged += new PropertyChangedEventHandler(Merlin_Movimientos_Produccion_ComponentesVariables_PropertyChanged);
                }
            }
            if (e.OldItems != null || e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset)
                this.CalcularCantidadComponentesVariables();
        }

        /// <summary>
        /// Only the NumCantidad name triggers the sum, matched as a literal string; other edits on
        /// the movement object leave the total as it was.
        /// </summary>
        private void Merlin_Movimientos_Produccion_ComponentesVariables_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "NumCantidad")
                this.CalcularCantidadComponentesVariables();
        }

        private decimal _NumIdConceptoPadre;
        public decimal NumIdConceptoPadre { get => _NumIdConceptoPadre; set => SetProperty(ref _NumIdConceptoPadre, value); }
        private decimal _NumIdConcepto;
        public decimal NumIdConcepto { get => _NumIdConcepto; set => SetProperty(ref _NumIdConcepto, value); }
        /// <summary>
        /// This NumCantidad belongs to the sheet line itself and is not part of the sum, which
        /// reads NumCantidad from each option's Merlin_Movimientos_Produccion_ComponentesVariables
        /// instead.
        /// </summary>
        private decimal _NumCantidad;
        public decimal NumCantidad { get => _NumCantidad; set => SetProperty(ref _NumCantidad, value); }
        private int _IntIdUmPrincipal;
        public int IntIdUmPrincipal { get => _IntIdUmPrincipal; set => SetProperty(ref _IntIdUmPrincipal, value); }
        private decimal _NumCantidadPrincipal;
        public decimal NumCantidadPrincipal { get => _NumCantidadPrincipal; set => SetProperty(ref _NumCantidadPrincipal, value); }
        private bool _BitComponenteVariable;
        public bool BitComponenteVariable { get => _BitComponenteVariable; set => SetProperty(ref _BitComponenteVariable, value); }
        private int? _IdTagOpcionesCompVariable;
        public int? IdTagOpcionesCompVariable { get => _IdTagOpcionesCompVariable; set => SetProperty(ref _IdTagOpcionesCompVariable, value); }
        private bool _ComponenteComoParteDeKit;
        public bool ComponenteComoParteDeKit { get => _ComponenteComoParteDeKit; set => SetProperty(ref _ComponenteComoParteDeKit, value); }
        private bool _ImprimirEnComanda;
        public bool ImprimirEnComanda { get => _ImprimirEnComanda; set => SetProperty(ref _ImprimirEnComanda, value); }
        private string _NombreTag;
        public string NombreTag { get => _NombreTag; set => SetProperty(ref _NombreTag, value); }
        private string _Asset;
        public string Asset { get => _Asset; set => SetProperty(ref _Asset, value); }
        private string _StrDescripcionConcepto;
        public string StrDescripcionConcepto { get => _StrDescripcionConcepto; set => SetProperty(ref _StrDescripcionConcepto, value); }
        private int _IntIdUM;
        public int IntIdUM { get => _IntIdUM; set => SetProperty(ref _IntIdUM, value); }
        private string _StrCodigoUM;
        public string StrCodigoUM { get => _StrCodigoUM; set => SetProperty(ref _StrCodigoUM, value); }
        private decimal _Id;
        public decimal Id { get => _Id; set => SetProperty(ref _Id, value); }
        /// <summary>
        /// CantidadSeleccionableCompVariable is stored separately; PuedeAdicionar compares only
        /// against CantidadMaximaComponenteVariable.
        /// </summary>
        private decimal _CantidadSeleccionableCompVariable;
        public decimal CantidadSeleccionableCompVariable { get => _CantidadSeleccionableCompVariable; set => SetProperty(ref _CantidadSeleccionableCompVariable, value); }
    }
}
