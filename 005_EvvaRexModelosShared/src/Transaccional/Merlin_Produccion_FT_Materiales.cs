/*
 * Holds one material line of a technical sheet as a bindable model. It stores parent and child
 * concept ids, two unit-and-quantity pairs, flags for variable components, kits and printing, and
 * its own decimal Id. Every setter passes through SetProperty from BaseModel. The navigation
 * objects for concepts, tag and units, plus QuickSearchParms, carry IgnoreAttribute, so SQLite-net
 * stores only the scalar ids and values. Nothing in this class fills those objects from the ids or
 * keeps the two in step. BitDeSubensamble has no IgnoreAttribute, so it is mapped like the other
 * scalars.
 */
using EvvaRex.Modelos.Shared.Base;
using System;
using EvvaRex.Modelos.Shared.Search;


namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Produccion_FT_Materiales : BaseModel
    {
        /// <summary>
        /// Two decimal concept ids on one row. The class does not check them, so a row where both
        /// hold the same value is accepted as is.
        /// </summary>
        private decimal _NumIdConceptoPadre;
        private decimal _NumIdConcepto;
        /// <summary>
        /// The quantities come in two pairs: IntIdUM goes with NumCantidad, and IntIdUmPrincipal
        /// goes with NumCantidadPrincipal. No conversion between them happens here, so whoever sets
        /// one pair is responsible for keeping the other consistent.
        /// </summary>
        private int _IntIdUM;
        private decimal _NumCantidad;
        private int _IntIdUmPrincipal;
        private decimal _NumCantidadPrincipal;
        private bool _BitComponenteVariable;
        /// <summary>
        /// Nullable, so null is a separate state from 0. Code reading it must handle HasValue being
        /// false.
        /// </summary>
        private System.Nullable<int> _IdTagOpcionesCompVariable;
        private bool _ComponenteComoParteDeKit;
        private bool _ImprimirEnComanda;
        private decimal _Id;
        /// <summary>
        /// Decimal, so it can hold fractional amounts. No range or sign check is applied.
        /// </summary>
        private decimal _CantidadSeleccionableCompVariable;

        /// <summary>
        /// An interface-typed property marked IgnoreAttribute, so it is never stored. It travels
        /// only with the in-memory instance.
        /// </summary>
        private EvvaRex.Modelos.Shared.Search.IEasySearchParms _QuickSearchParms;

        /// <summary>
        /// Written in expanded getter and setter form, but it behaves like the other properties: it
        /// reads the field and writes through SetProperty.
        /// </summary>
        [SQLite.IgnoreAttribute]
        public EvvaRex.Modelos.Shared.Search.IEasySearchParms QuickSearchParms
        {
            get
            {
                return _QuickSearchParms;
            }
            set
            {
                SetProperty(ref _QuickSearchParms, value);
            }
        }

        public decimal NumIdConceptoPadre
        {
            get { return this._NumIdConceptoPadre; }
            set { SetProperty(ref this._NumIdConceptoPadre, value); }
        }
    
        public decimal NumIdConcepto
        {
            get { return this._NumIdConcepto; }
            set { SetProperty(ref this._NumIdConcepto, value); }
        }
    
        public int IntIdUM
        {
            get { return this._IntIdUM; }
            set { SetProperty(ref this._IntIdUM, value); }
        }
    
        public decimal NumCantidad
        {
            get { return this._NumCantidad; }
            set { SetProperty(ref this._NumCantidad, value); }
        }
    
        public int IntIdUmPrincipal
        {
            get { return this._IntIdUmPrincipal; }
            set { SetProperty(ref this._IntIdUmPrincipal, value); }
        }
    
        public decimal NumCantidadPrincipal
        {
            get { return this._NumCantidadPrincipal; }
            set { SetProperty(ref this._NumCantidadPrincipal, value); }
        }
    
        public bool BitComponenteVariable
        {
            get { return this._BitComponenteVariable; }
            set { SetProperty(ref this._BitComponenteVariable, value); }
        }
    
        public System.Nullable<int> IdTagOpcionesCompVariable
        {
            get { return this._IdTagOpcionesCompVariable; }
            set { SetProperty(ref this._IdTagOpcionesCompVariable, value); }
        }
    
        public bool ComponenteComoParteDeKit
        {
            get { return this._ComponenteComoParteDeKit; }
            set { SetProperty(ref this._ComponenteComoParteDeKit, value); }
        }
    
        public bool ImprimirEnComanda
        {
            get { return this._ImprimirEnComanda; }
            set { SetProperty(ref this._ImprimirEnComanda, value); }
        }
    
        public decimal Id
        {
            get { return this._Id; }
            set { SetProperty(ref this._Id, value); }
        }
    
        public decimal CantidadSeleccionableCompVariable
        {
            get { return this._CantidadSeleccionableCompVariable; }
            set { SetProperty(ref this._CantidadSeleccionableCompVariable, value); }
        }

        /// <summary>
        /// Two navigation properties share the type Merlin_ConceptosFacturacion. Setting either
        /// does not update NumIdConcepto or NumIdConceptoPadre, and the reverse is also true.
        /// </summary>
        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;
        [SQLite.IgnoreAttribute]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion
        {
            get { return this._Merlin_ConceptosFacturacion; }
            set { SetProperty(ref this._Merlin_ConceptosFacturacion, value); }
        }
    
        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacionMaterial;
        [SQLite.IgnoreAttribute]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacionMaterial
        {
            get { return this._Merlin_ConceptosFacturacionMaterial; }
            set { SetProperty(ref this._Merlin_ConceptosFacturacionMaterial, value); }
        }
    
        private EvvaRex_Tags _EvvaRex_Tags;
        [SQLite.IgnoreAttribute]
        public virtual EvvaRex_Tags EvvaRex_Tags
        {
            get { return this._EvvaRex_Tags; }
            set { SetProperty(ref this._EvvaRex_Tags, value); }
        }
    
        /// <summary>
        /// Two unit-of-measure objects kept in memory only. Changing IntIdUM or IntIdUmPrincipal
        /// leaves these references untouched.
        /// </summary>
        private Merlin_UnidadesDeMedida _Merlin_UnidadesDeMedidaConsumoDelItem;
        [SQLite.IgnoreAttribute]
        public virtual Merlin_UnidadesDeMedida Merlin_UnidadesDeMedidaConsumoDelItem
        {
            get { return this._Merlin_UnidadesDeMedidaConsumoDelItem; }
            set { SetProperty(ref this._Merlin_UnidadesDeMedidaConsumoDelItem, value); }
        }
    
        private Merlin_UnidadesDeMedida _Merlin_UnidadesDeMedidaConsumoEstandar;
        [SQLite.IgnoreAttribute]
        public virtual Merlin_UnidadesDeMedida Merlin_UnidadesDeMedidaConsumoEstandar
        {
            get { return this._Merlin_UnidadesDeMedidaConsumoEstandar; }
            set { SetProperty(ref this._Merlin_UnidadesDeMedidaConsumoEstandar, value); }
        }

        /// <summary>
        /// True when the material is itself produced from its own technical sheet (a sub-assembly).
        /// </summary>
        private bool _BitDeSubensamble;
        public bool BitDeSubensamble
        {
            get { return this._BitDeSubensamble; }
            set { SetProperty(ref this._BitDeSubensamble, value); }
        }
    }
}
