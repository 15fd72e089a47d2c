/*
 * Holds one drawable symbol. It combines stored columns, routed through SetProperty from
 * BaseModel, with the ISimbolo members used while drawing. Id and PropiedadesSimbolo are aliases
 * over NumIdSimbolo and StrPropiedadesSimbolo, so either name reads and writes the same field.
 * Dibujado, Superficie, Pieza, UniqueId and NombrePathAsociado are plain auto-properties that skip
 * SetProperty. Clone returns a shallow copy, so a clone still shares the reference-typed members
 * of the source. The constructor creates two of the navigation collections empty.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;


namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Simbolos : BaseModel, ISimbolo
    {
        /// <summary>
        /// Verdadero cuando el objeto ha sido dibujado sobre una superficie
        /// </summary>
        public bool Dibujado { get; set; }

        /// <summary>
        /// Id del simbolo
        /// </summary>
        public short Id
        {
            // Narrowing alias: the value stays a short, and any write goes through NumIdSimbolo's
            // setter and so through SetProperty.
            get { return this.NumIdSimbolo; }
            set { this.NumIdSimbolo = value; }

        }

        /// <summary>
        /// Referencia a la superficie sobre la que esta definido el objeto
        /// </summary>
        public ISuperficie Superficie { get; set; }

        /// <summary>
        /// Referencia a la pieza a la que esta asociado
        /// </summary>
        public IPieza Pieza { get; set; }

        /// <summary>
        /// id unico de objeto, no es persistido
        /// </summary>
        public decimal UniqueId { get; set; }

        /// <summary>
        /// Propiedades del simbolo
        /// </summary>
        public string PropiedadesSimbolo
        {
            // Alias for StrPropiedadesSimbolo only. TxtPropiedades is a separate field that this
            // property neither reads nor updates.
            get { return this.StrPropiedadesSimbolo; }
            set { this.StrPropiedadesSimbolo = value; }
        }

        /// <summary>
        /// Nombre del path asociado
        /// </summary>
        public string NombrePathAsociado { get; set; }
        /// <summary>
        /// Retorna un clon de este objeto
        /// </summary>
        public ISimbolo Clone()
        {
            // MemberwiseClone copies fields one by one. Value fields such as NumIdSimbolo,
            // UniqueId and Dibujado are duplicated, but the clone shares the same Superficie,
            // Pieza, Merlin_Simbolos_Enc and collection instances. Adding to
            // Merlin_ConceptosFacturacion on the clone therefore also changes the source, so
            // replace those collections first if the copy must be independent.
            return (ISimbolo)base.MemberwiseClone();
        }
        /// <summary>
        /// Only two collections are created here. Merlin_Simbolos_Enc starts null.
        /// </summary>
        public Merlin_Simbolos()
        {
            
            this.Merlin_ConceptosFacturacion = new ObservableCollection<Merlin_ConceptosFacturacion>();
            this.EvvaRex_Gramas_Movimiento = new ObservableCollection<EvvaRex_Gramas_Movimiento>();
        }
        private int _NumIdGrupoSimbolos;
        /// <summary>
        /// The symbol id is a short, so values run from -32768 to 32767. The Id alias carries the
        /// same limit.
        /// </summary>
        private short _NumIdSimbolo;
        private string _StrNombre;
        /// <summary>
        /// Also a short, while CantidadPorPieza is an int. Assigning a count above 32767 needs an
        /// explicit cast and will wrap around instead of being rejected.
        /// </summary>
        private short _NumCantidadObjetos;
        private string _TxtPropiedades;
        private bool _BitPreservarColor;
        private string _StrPropiedadesSimbolo;
        /// <summary>
        /// FillColor, Path and DibujarEn are stored as raw strings, and this class never parses or
        /// validates them.
        /// </summary>
        private string _FillColor;
        private string _Path;
        private string _DibujarEn;
        private int _CantidadPorPieza;
        private bool _EfectuarLimpiezaAntesDeAgregar;
        private bool _IndicaTrabajoPorRealizar;

        public int NumIdGrupoSimbolos
        {
            get { return this._NumIdGrupoSimbolos; }
            set { SetProperty(ref this._NumIdGrupoSimbolos, value); }
        }
    
        public short NumIdSimbolo
        {
            get { return this._NumIdSimbolo; }
            set { SetProperty(ref this._NumIdSimbolo, value); }
        }
    
        public string StrNombre
        {
            get { return this._StrNombre; }
            set { SetProperty(ref this._StrNombre, value); }
        }
    
        public short NumCantidadObjetos
        {
            get { return this._NumCantidadObjetos; }
            set { SetProperty(ref this._NumCantidadObjetos, value); }
        }
    
        public string TxtPropiedades
        {
            get { return this._TxtPropiedades; }
            set { SetProperty(ref this._TxtPropiedades, value); }
        }
    
        public bool BitPreservarColor
        {
            get { return this._BitPreservarColor; }
            set { SetProperty(ref this._BitPreservarColor, value); }
        }
    
        public string StrPropiedadesSimbolo
        {
            get { return this._StrPropiedadesSimbolo; }
            set { SetProperty(ref this._StrPropiedadesSimbolo, value); }
        }
    
        public string FillColor
        {
            get { return this._FillColor; }
            set { SetProperty(ref this._FillColor, value); }
        }
    
        public string Path
        {
            get { return this._Path; }
            set { SetProperty(ref this._Path, value); }
        }
    
        public string DibujarEn
        {
            get { return this._DibujarEn; }
            set { SetProperty(ref this._DibujarEn, value); }
        }
    
        public int CantidadPorPieza
        {
            get { return this._CantidadPorPieza; }
            set { SetProperty(ref this._CantidadPorPieza, value); }
        }
    
        public bool EfectuarLimpiezaAntesDeAgregar
        {
            get { return this._EfectuarLimpiezaAntesDeAgregar; }
            set { SetProperty(ref this._EfectuarLimpiezaAntesDeAgregar, value); }
        }
    
        public bool IndicaTrabajoPorRealizar
        {
            get { return this._IndicaTrabajoPorRealizar; }
            set { SetProperty(ref this._IndicaTrabajoPorRealizar, value); }
        }

        /// <summary>
        /// Navigation members marked IgnoreAttribute. SQLite-net does not store them, so they have
        /// to be filled after loading.
        /// </summary>
        private ObservableCollection<Merlin_ConceptosFacturacion> _Merlin_ConceptosFacturacion;
        [SQLite.IgnoreAttribute]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion> Merlin_ConceptosFacturacion
        {
            get { return this._Merlin_ConceptosFacturacion; }
            set { SetProperty(ref this._Merlin_ConceptosFacturacion, value); }
        }
    
        private Merlin_Simbolos_Enc _Merlin_Simbolos_Enc;
        [SQLite.IgnoreAttribute]
        public virtual Merlin_Simbolos_Enc Merlin_Simbolos_Enc
        {
            get { return this._Merlin_Simbolos_Enc; }
            set { SetProperty(ref this._Merlin_Simbolos_Enc, value); }
        }
    
        private ObservableCollection<EvvaRex_Gramas_Movimiento> _EvvaRex_Gramas_Movimiento;
        [SQLite.IgnoreAttribute]
        public virtual ObservableCollection<EvvaRex_Gramas_Movimiento> EvvaRex_Gramas_Movimiento
        {
            get { return this._EvvaRex_Gramas_Movimiento; }
            set { SetProperty(ref this._EvvaRex_Gramas_Movimiento, value); }
        }
    }
}
