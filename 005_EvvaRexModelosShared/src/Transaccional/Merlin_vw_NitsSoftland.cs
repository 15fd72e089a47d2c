/*
 * Holds one flat record of 27 values behind public properties that have no logic of their own: 26
 * are strings and one is an int. Each getter returns its private backing field. Each setter passes
 * that field by reference, the incoming value and the property's own name to SetProperty, which is
 * inherited from BaseModel, so all change handling is left to the base class. There is no
 * constructor, validation or conversion. A new instance starts with every string null and the int
 * at 0, and values stay exactly as assigned.
 */
using EvvaRex.Modelos.Shared.Base;
namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_vw_NitsSoftland : BaseModel
    {
        /// <summary>
        /// Backing fields are written only through the reference handed to SetProperty in each
        /// setter, and nothing else in the class assigns them. Reading a field and reading its
        /// property therefore return the same value.
        /// </summary>
        private string _GBLIdentificadorUnoTerceros;
        private string _GBLSucursalTerceros;
        private string _GBLRazonSocialTerceros;
        private string _GBLDireccionTerceros;
        private string _GBLCiudadTerceros;
        private string _GBLTelefono1Terceros;
        private string _GBLTelefono2Terceros;
        private string _GBLFaxTerceros;
        private string _GBLEMailTerceros;
        private string _GBLContactoTerceros;
        private string _GBLPaisTerceros;
        private string _GBLFechaIngresoTerceros;
        private string _GBLRepresentanteLegalTerceros;
        private string _GBLFechaRetiroTerceros;
        private string _GBLIdentificadorClienteTerceros;
        private string _GBLIdentificadorAcreedorTerceros;
        private string _GBLIdentificadorProveedorTerceros;
        private string _GBLIdentificadorEmpleadoTerceros;
        private string _GBLIdentificadorDeudorTerceros;
        /// <summary>
        /// This is the only non-string field. As an int it cannot be null, so an instance whose
        /// value was never set reads 0, and code cannot tell that apart from an explicit 0.
        /// </summary>
        private int _GBLPersonaNaturalTerceros;
        private string _GBLAutorretenedorTerceros;
        private string _GBLRegimenTributarioTerceros;
        private string _GCODMUNICIPIOTERCERO;
        private string _GCODDEPARTAMENTOTERCERO;
        private string _GBLDEPARTAMENTOTERCERO;
        private string _GBLAutorretenedorCREETerceros;
        private string _GLBCodActEconomTerceros;
    
    
        /// <summary>
        /// Every property below follows this setter pattern. The setter never assigns the field
        /// itself, so the stored value changes only through what SetProperty does with the
        /// reference. nameof keeps the passed name equal to the property name if the property is
        /// renamed.
        /// </summary>
        public string GBLIdentificadorUnoTerceros
        {
            get { return this._GBLIdentificadorUnoTerceros; }
            set { this.SetProperty(ref this._GBLIdentificadorUnoTerceros, value, nameof(GBLIdentificadorUnoTerceros)); }
        }
        
        public string GBLSucursalTerceros
        {
            get { return this._GBLSucursalTerceros; }
            set { this.SetProperty(ref this._GBLSucursalTerceros, value, nameof(GBLSucursalTerceros)); }
        }
        
        public string GBLRazonSocialTerceros
        {
            get { return this._GBLRazonSocialTerceros; }
            set { this.SetProperty(ref this._GBLRazonSocialTerceros, value, nameof(GBLRazonSocialTerceros)); }
        }
        
        public string GBLDireccionTerceros
        {
            get { return this._GBLDireccionTerceros; }
            set { this.SetProperty(ref this._GBLDireccionTerceros, value, nameof(GBLDireccionTerceros)); }
        }
        
        public string GBLCiudadTerceros
        {
            get { return this._GBLCiudadTerceros; }
            set { this.SetProperty(ref this._GBLCiudadTerceros, value, nameof(GBLCiudadTerceros)); }
        }
        
        public string GBLTelefono1Terceros
        {
            get { return this._GBLTelefono1Terceros; }
            set { this.SetProperty(ref this._GBLTelefono1Terceros, value, nameof(GBLTelefono1Terceros)); }
        }
        
        public string GBLTelefono2Terceros
        {
            get { return this._GBLTelefono2Terceros; }
            set { this.SetProperty(ref this._GBLTelefono2Terceros, value, nameof(GBLTelefono2Terceros)); }
        }
        
        public string GBLFaxTerceros
        {
            get { return this._GBLFaxTerceros; }
            set { this.SetProperty(ref this._GBLFaxTerceros, value, nameof(GBLFaxTerceros)); }
        }
        
        public string GBLEMailTerceros
        {
            get { return this._GBLEMailTerceros; }
            set { this.SetProperty(ref this._GBLEMailTerceros, value, nameof(GBLEMailTerceros)); }
        }
        
        public string GBLContactoTerceros
        {
            get { return this._GBLContactoTerceros; }
            set { this.SetProperty(ref this._GBLContactoTerceros, value, nameof(GBLContactoTerceros)); }
        }
        
        public string GBLPaisTerceros
        {
            get { return this._GBLPaisTerceros; }
            set { this.SetProperty(ref this._GBLPaisTerceros, value, nameof(GBLPaisTerceros)); }
        }
        
        /// <summary>
        /// This date-named value, like GBLFechaRetiroTerceros below, is typed string. No parsing,
        /// range check or format rule is applied, any text is stored exactly as given, and any date
        /// handling falls to the caller.
        /// </summary>
        public string GBLFechaIngresoTerceros
        {
            get { return this._GBLFechaIngresoTerceros; }
            set { this.SetProperty(ref this._GBLFechaIngresoTerceros, value, nameof(GBLFechaIngresoTerceros)); }
        }
        
        public string GBLRepresentanteLegalTerceros
        {
            get { return this._GBLRepresentanteLegalTerceros; }
            set { this.SetProperty(ref this._GBLRepresentanteLegalTerceros, value, nameof(GBLRepresentanteLegalTerceros)); }
        }
        
        public string GBLFechaRetiroTerceros
        {
            get { return this._GBLFechaRetiroTerceros; }
            set { this.SetProperty(ref this._GBLFechaRetiroTerceros, value, nameof(GBLFechaRetiroTerceros)); }
        }
        
        public string GBLIdentificadorClienteTerceros
        {
            get { return this._GBLIdentificadorClienteTerceros; }
            set { this.SetProperty(ref this._GBLIdentificadorClienteTerceros, value, nameof(GBLIdentificadorClienteTerceros)); }
        }
        
        public string GBLIdentificadorAcreedorTerceros
        {
            get { return this._GBLIdentificadorAcreedorTerceros; }
            set { this.SetProperty(ref this._GBLIdentificadorAcreedorTerceros, value, nameof(GBLIdentificadorAcreedorTerceros)); }
        }
        
        public string GBLIdentificadorProveedorTerceros
        {
            get { return this._GBLIdentificadorProveedorTerceros; }
            set { this.SetProperty(ref this._GBLIdentificadorProveedorTerceros, value, nameof(GBLIdentificadorProveedorTerceros)); }
        }
        
        public string GBLIdentificadorEmpleadoTerceros
        {
            get { return this._GBLIdentificadorEmpleadoTerceros; }
            set { this.SetProperty(ref this._GBLIdentificadorEmpleadoTerceros, value, nameof(GBLIdentificadorEmpleadoTerceros)); }
        }
        
        public string GBLIdentificadorDeudorTerceros
        {
            get { return this._GBLIdentificadorDeudorTerceros; }
            set { this.SetProperty(ref this._GBLIdentificadorDeudorTerceros, value, nameof(GBLIdentificadorDeudorTerceros)); }
        }
        
        /// <summary>
        /// Values such as -1 or 2 are accepted as they are, because the setter applies no check
        /// before calling SetProperty.
        /// </summary>
        public int GBLPersonaNaturalTerceros
        {
            get { return this._GBLPersonaNaturalTerceros; }
            set { this.SetProperty(ref this._GBLPersonaNaturalTerceros, value, nameof(GBLPersonaNaturalTerceros)); }
        }
        
        public string GBLAutorretenedorTerceros
        {
            get { return this._GBLAutorretenedorTerceros; }
            set { this.SetProperty(ref this._GBLAutorretenedorTerceros, value, nameof(GBLAutorretenedorTerceros)); }
        }
        
        public string GBLRegimenTributarioTerceros
        {
            get { return this._GBLRegimenTributarioTerceros; }
            set { this.SetProperty(ref this._GBLRegimenTributarioTerceros, value, nameof(GBLRegimenTributarioTerceros)); }
        }
        
        /// <summary>
        /// These three location members use upper-case names, unlike the mixed-case ones above.
        /// Anything that maps data onto properties by name must use these exact spellings, because
        /// the name given to SetProperty is the identifier itself.
        /// </summary>
        public string GCODMUNICIPIOTERCERO
        {
            get { return this._GCODMUNICIPIOTERCERO; }
            set { this.SetProperty(ref this._GCODMUNICIPIOTERCERO, value, nameof(GCODMUNICIPIOTERCERO)); }
        }
        
        public string GCODDEPARTAMENTOTERCERO
        {
            get { return this._GCODDEPARTAMENTOTERCERO; }
            set { this.SetProperty(ref this._GCODDEPARTAMENTOTERCERO, value, nameof(GCODDEPARTAMENTOTERCERO)); }
        }
        
        public string GBLDEPARTAMENTOTERCERO
        {
            get { return this._GBLDEPARTAMENTOTERCERO; }
            set { this.SetProperty(ref this._GBLDEPARTAMENTOTERCERO, value, nameof(GBLDEPARTAMENTOTERCERO)); }
        }
        
        public string GBLAutorretenedorCREETerceros
        {
            get { return this._GBLAutorretenedorCREETerceros; }
            set { this.SetProperty(ref this._GBLAutorretenedorCREETerceros, value, nameof(GBLAutorretenedorCREETerceros)); }
        }
        
        /// <summary>
        /// This name begins with GLB rather than GBL like its neighbours, so matching by name must
        /// use it as spelled. Renaming it also changes the string passed to SetProperty through
        /// nameof.
        /// </summary>
        public string GLBCodActEconomTerceros
        {
            get { return this._GLBCodActEconomTerceros; }
            set { this.SetProperty(ref this._GLBCodActEconomTerceros, value, nameof(GLBCodActEconomTerceros)); }
        }
    }
}
