/*
 * Models one additional address of a third party: decimal ids for the address and its owner, the
 * address text, phone, description, code and name, an optional item number and flags for active,
 * default and inactive state. All values are routed through the base model's SetProperty. The
 * related billing concept, contract, municipality and billing document headers are held as objects
 * or a collection that the SQLite attribute keeps out of the table.
 */
using System.Collections.ObjectModel;

using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_Terceros_OtrasDirecciones : BaseModel
	{
    
        /// <summary>
        /// Only the billing document collection is created here; the single-object relations start
        /// null, so code must check them before use.
        /// </summary>
        public EvvaRex_Terceros_OtrasDirecciones()
        {
            this.Merlin_MovimientoDocumentosFacturacion_Enc = new ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_MovimientoDocumentosFacturacion_Enc>();
        }
        
        /// <summary>
        /// Both ids are decimal: Id identifies this address row and IdTercero the party it belongs
        /// to.
        /// </summary>
        private decimal _Id;
        public decimal Id
        { get { return _Id; } set { SetProperty(ref _Id, value); } }
        
        private decimal _IdTercero;
        public decimal IdTercero
        { get { return _IdTercero; } set { SetProperty(ref _IdTercero, value); } }
        
        private string _Direccion;
        public string Direccion
        { get { return _Direccion; } set { SetProperty(ref _Direccion, value); } }
        
        /// <summary>
        /// Nullable, so an address can exist with no item number; null stays distinct from zero.
        /// </summary>
        private System.Nullable<decimal> _ItemDomicilio;
        public System.Nullable<decimal> ItemDomicilio
        { get { return _ItemDomicilio; } set { SetProperty(ref _ItemDomicilio, value); } }
        
        /// <summary>
        /// Activa and Inactivo are independent flags with separate setters. Nothing here keeps them
        /// opposite, so both can be true or both false at once.
        /// </summary>
        private bool _Activa;
        public bool Activa
        { get { return _Activa; } set { SetProperty(ref _Activa, value); } }
        
        private string _Telefono;
        public string Telefono
        { get { return _Telefono; } set { SetProperty(ref _Telefono, value); } }
        
        private string _Descripcion;
        public string Descripcion
        { get { return _Descripcion; } set { SetProperty(ref _Descripcion, value); } }
        
        /// <summary>
        /// The default marker is a plain flag; setting it on one address does not clear it on the
        /// owner's other addresses here.
        /// </summary>
        private bool _Predeterminada;
        public bool Predeterminada
        { get { return _Predeterminada; } set { SetProperty(ref _Predeterminada, value); } }
        
        private bool _Inactivo;
        public bool Inactivo
        { get { return _Inactivo; } set { SetProperty(ref _Inactivo, value); } }
        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion ;
        /// <summary>
        /// The single related objects, like the collection below, are excluded from the SQLite
        /// mapping, so only the scalar properties form the stored row.
        /// </summary>
        [SQLite.IgnoreAttribute]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion { get {     
            return _Merlin_ConceptosFacturacion; } set { SetProperty(ref _Merlin_ConceptosFacturacion, value); } }

        private Merlin_Contratos _Merlin_Contratos ;
        [SQLite.IgnoreAttribute]
        public virtual Merlin_Contratos Merlin_Contratos { get {     
            return _Merlin_Contratos; } set { SetProperty(ref _Merlin_Contratos, value); } }

        private ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> _Merlin_MovimientoDocumentosFacturacion_Enc ;
        [SQLite.IgnoreAttribute]
        public virtual ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> Merlin_MovimientoDocumentosFacturacion_Enc { get {     
            return _Merlin_MovimientoDocumentosFacturacion_Enc; } set { SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value); } }

        /// <summary>
        /// Code and name use expression-bodied accessors but act the same as the property style
        /// above, going through SetProperty.
        /// </summary>
        private string _Codigo;
        public string Codigo
        {
            get => _Codigo;
            set => SetProperty(ref _Codigo, value);
        }

        private string _Nombre;
        public string Nombre
        {
            get => _Nombre;
            set => SetProperty(ref _Nombre, value);
        }

        /// <summary>
        /// Identifier shared by the copies of one address; new item numbers continue from its highest.
        /// </summary>
        private string _uuid;
        public string uuid
        {
            get => _uuid;
            set => SetProperty(ref _uuid, value);
        }

        /// <summary>
        /// Kind of address (TerceroFuncs.ValidarOtraDireccion sets Residencia when none is given).
        /// </summary>
        private EvvaRex.Modelos.Shared.Enums.TipoDireccionEnum? _TipoDireccion;
        public EvvaRex.Modelos.Shared.Enums.TipoDireccionEnum? TipoDireccion
        {
            get => _TipoDireccion;
            set => SetProperty(ref _TipoDireccion, value);
        }

        /// <summary>
        /// Names of the fields an update writes: the model's FieldsToUpdate list.
        /// </summary>
        [SQLite.IgnoreAttribute]
        public System.Collections.Generic.List<string> CamposEditados => FieldsToUpdate;

        /// <summary>
        /// Municipality of the address (a geographic place); no column of the address names it, so
        /// loading it finds no relation and leaves it empty.
        /// </summary>
        private Merlin_Geo_Ubicaciones _EvvaRex_Municipios;
        [SQLite.IgnoreAttribute]
        public virtual Merlin_Geo_Ubicaciones EvvaRex_Municipios { get => _EvvaRex_Municipios; set => SetProperty(ref _EvvaRex_Municipios, value); }
    }
}
