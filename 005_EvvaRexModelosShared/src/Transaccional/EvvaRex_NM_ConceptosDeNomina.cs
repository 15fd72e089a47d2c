/*
 * Holds one payroll concept as a row for sqlite-net. It has plain columns: the Devengado and
 * Deduccion flags, the applicability flags, the employer and employee percentages, ValorBase and
 * the int keys IdCategoria and IdReglaCalculo. Navigation properties carry the Ignore attribute,
 * so sqlite-net neither writes nor reads them and they hold only what code assigns. Every setter
 * hands its backing field and the new value to BaseModel.SetProperty, so any change handling for
 * the concept happens there. EvvaRex_NM_Nomina later reads Devengado and Deduccion from the
 * concept attached to each line to split that line's Valor.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_NM_ConceptosDeNomina : BaseModel
    {
        /// <summary>
        /// Creating all eight child lists here lets code Add to any of them on a new concept
        /// without a null check. Only the three single references (category, concept type and
        /// calculation rule) stay null until assigned. A setter can still replace a list with null,
        /// and a row read through sqlite-net comes back with these lists empty until code fills
        /// them.
        /// </summary>
        public EvvaRex_NM_ConceptosDeNomina()
        {
            this.EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato = new ObservableCollection<EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato>();
            this.EvvaRex_NM_Contratos_Conceptos = new ObservableCollection<EvvaRex_NM_Contratos_Conceptos>();
            this.EvvaRex_NM_Novedades = new ObservableCollection<EvvaRex_NM_Novedades>();
            this.EvvaRex_NM_AusentismoProgramado = new ObservableCollection<EvvaRex_NM_AusentismoProgramado>();
            this.EvvaRex_NM_OtrasDeducciones = new ObservableCollection<EvvaRex_NM_OtrasDeducciones>();
            this.EvvaRex_NM_Nomina = new ObservableCollection<EvvaRex_NM_Nomina>();
            this.EvvaRex_NM_CuentasCargoConcepto = new ObservableCollection<EvvaRex_NM_CuentasCargoConcepto>();
            this.EvvaRex_NM_TablaRangosPorItem = new ObservableCollection<EvvaRex_NM_TablaRangosPorItem>();
        }
    
    
        /// <summary>
        /// Child rows in EvvaRex_NM_Contratos_Conceptos, EvvaRex_NM_Nomina and
        /// EvvaRex_NM_CuentasCargoConcepto point here through an int IdConcepto, although their own
        /// Ids are decimal. Changing the type of this Id means changing all three of those fields
        /// with it.
        /// </summary>
        private int _Id;
        public int Id
        {
            get { return _Id; }
            set { this.SetProperty(ref _Id, value); }
        }
    
    
        /// <summary>
        /// A plain int that defaults to 0; no navigation property in this class resolves it to
        /// another object.
        /// </summary>
        private int _IdNominaElectronica;
        public int IdNominaElectronica
        {
            get { return _IdNominaElectronica; }
            set { this.SetProperty(ref _IdNominaElectronica, value); }
        }
    
        private string _Nombre;
        public string Nombre
        {
            get { return _Nombre; }
            set { this.SetProperty(ref _Nombre, value); }
        }
    
        private string _Descripcion;
        public string Descripcion
        {
            get { return _Descripcion; }
            set { this.SetProperty(ref _Descripcion, value); }
        }
    
        /// <summary>
        /// Devengado and Deduccion are separate flags, and nothing here keeps them exclusive. With
        /// both true, EvvaRex_NM_Nomina reports a line's Valor under both ValorDevengos and
        /// ValorDeducciones. With both false, that Valor appears under neither.
        /// </summary>
        private bool _Devengado;
        public bool Devengado
        {
            get { return _Devengado; }
            set { this.SetProperty(ref _Devengado, value); }
        }
    
        private bool _Deduccion;
        public bool Deduccion
        {
            get { return _Deduccion; }
            set { this.SetProperty(ref _Deduccion, value); }
        }
    
        /// <summary>
        /// AporteEmpleador and the two percentages are stored independently, and both decimals
        /// default to 0. No code in this class checks that a percentage is set when the flag is
        /// true, or that the percentages are zero when it is false.
        /// </summary>
        private bool _AporteEmpleador;
        public bool AporteEmpleador
        {
            get { return _AporteEmpleador; }
            set { this.SetProperty(ref _AporteEmpleador, value); }
        }
    
        private decimal _PorcentajeEmpleador;
        public decimal PorcentajeEmpleador
        {
            get { return _PorcentajeEmpleador; }
            set { this.SetProperty(ref _PorcentajeEmpleador, value); }
        }
    
        private decimal _PorcentajeEmpleado;
        public decimal PorcentajeEmpleado
        {
            get { return _PorcentajeEmpleado; }
            set { this.SetProperty(ref _PorcentajeEmpleado, value); }
        }
    
        /// <summary>
        /// The applicability flags from here down to AplicableFueraDelTurno are independent
        /// booleans, all false on a new instance. This class accepts any combination, including
        /// both members of a pair set at once, such as AplicableEnHorarioDiurno with
        /// AplicableEnHorarioNocturno, or AplicableEnElTurno with AplicableFueraDelTurno.
        /// </summary>
        private bool _AplicableEnHorarioDiurno;
        public bool AplicableEnHorarioDiurno
        {
            get { return _AplicableEnHorarioDiurno; }
            set { this.SetProperty(ref _AplicableEnHorarioDiurno, value); }
        }
    
        private bool _AplicableEnHorarioNocturno;
        public bool AplicableEnHorarioNocturno
        {
            get { return _AplicableEnHorarioNocturno; }
            set { this.SetProperty(ref _AplicableEnHorarioNocturno, value); }
        }
    
        private bool _AplicableEnFestivo;
        public bool AplicableEnFestivo
        {
            get { return _AplicableEnFestivo; }
            set { this.SetProperty(ref _AplicableEnFestivo, value); }
        }
    
        private bool _AplicaHorasOrdinarias;
        public bool AplicaHorasOrdinarias
        {
            get { return _AplicaHorasOrdinarias; }
            set { this.SetProperty(ref _AplicaHorasOrdinarias, value); }
        }
    
        private bool _AplicaHorasExtras;
        public bool AplicaHorasExtras
        {
            get { return _AplicaHorasExtras; }
            set { this.SetProperty(ref _AplicaHorasExtras, value); }
        }
    
        private bool _AplicaRecargos;
        public bool AplicaRecargos
        {
            get { return _AplicaRecargos; }
            set { this.SetProperty(ref _AplicaRecargos, value); }
        }
    
        private bool _AplicableEnElTurno;
        public bool AplicableEnElTurno
        {
            get { return _AplicableEnElTurno; }
            set { this.SetProperty(ref _AplicableEnElTurno, value); }
        }
    
        private bool _AplicableFueraDelTurno;
        public bool AplicableFueraDelTurno
        {
            get { return _AplicableFueraDelTurno; }
            set { this.SetProperty(ref _AplicableFueraDelTurno, value); }
        }
    
        /// <summary>
        /// A bool defaults to false, so a concept built in code stays inactive until Activo is set.
        /// Each contract link in EvvaRex_NM_Contratos_Conceptos also carries its own Activo flag,
        /// separate from this one.
        /// </summary>
        private bool _Activo;
        public bool Activo
        {
            get { return _Activo; }
            set { this.SetProperty(ref _Activo, value); }
        }
    
        /// <summary>
        /// Setting IdCategoria does not change the EvvaRex_NM_ConceptosDeNominaCategorias
        /// reference, nor the other way round. Code that moves a concept to another category has to
        /// update both by hand, along with the concept lists held by the old and new category
        /// objects.
        /// </summary>
        private int _IdCategoria;
        public int IdCategoria
        {
            get { return _IdCategoria; }
            set { this.SetProperty(ref _IdCategoria, value); }
        }
    
        private bool _ConceptoSistema;
        public bool ConceptoSistema
        {
            get { return _ConceptoSistema; }
            set { this.SetProperty(ref _ConceptoSistema, value); }
        }
    
        private bool _AplicableControlDeAcceso;
        public bool AplicableControlDeAcceso
        {
            get { return _AplicableControlDeAcceso; }
            set { this.SetProperty(ref _AplicableControlDeAcceso, value); }
        }
    
        /// <summary>
        /// Decimal with default 0; nothing in this class derives it or checks its sign.
        /// </summary>
        private decimal _ValorBase;
        public decimal ValorBase
        {
            get { return _ValorBase; }
            set { this.SetProperty(ref _ValorBase, value); }
        }
    
        private bool _AplicaAusentismo;
        public bool AplicaAusentismo
        {
            get { return _AplicaAusentismo; }
            set { this.SetProperty(ref _AplicaAusentismo, value); }
        }
    
        /// <summary>
        /// Like IdCategoria, this key and the EvvaRex_NM_ReglasCalculoNomina reference are not kept
        /// in step by any code here. Updating one leaves the other as it was.
        /// </summary>
        private int _IdReglaCalculo;
        public int IdReglaCalculo
        {
            get { return _IdReglaCalculo; }
            set { this.SetProperty(ref _IdReglaCalculo, value); }
        }
    
        private bool _GeneraAusentismoProgramado;
        public bool GeneraAusentismoProgramado
        {
            get { return _GeneraAusentismoProgramado; }
            set { this.SetProperty(ref _GeneraAusentismoProgramado, value); }
        }
    
        private bool _RequiereUnidadDeMedida;
        public bool RequiereUnidadDeMedida
        {
            get { return _RequiereUnidadDeMedida; }
            set { this.SetProperty(ref _RequiereUnidadDeMedida, value); }
        }
    
        private bool _BaseSeguridadSocial;
        public bool BaseSeguridadSocial
        {
            get { return _BaseSeguridadSocial; }
            set { this.SetProperty(ref _BaseSeguridadSocial, value); }
        }
    
        /// <summary>
        /// Null on a new instance. EvvaRex_NM_CuentasCargoConcepto keeps a separate CuentaDestino
        /// for each pair of cargo and concept, and nothing in this class chooses between that
        /// account and this one.
        /// </summary>
        private string _CuentaContableDestino;
        public string CuentaContableDestino
        {
            get { return _CuentaContableDestino; }
            set { this.SetProperty(ref _CuentaContableDestino, value); }
        }
    
        /// <summary>
        /// Each collection below is an ObservableCollection, so Add and Remove raise
        /// CollectionChanged for any bound view. The Ignore attribute keeps sqlite-net from mapping
        /// the collection to a column.
        /// </summary>
        private ObservableCollection<EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato> _EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato;
        [SQLite.IgnoreAttribute()]
        public virtual ObservableCollection<EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato> EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato
        {
            get { return _EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato; }
            set { this.SetProperty(ref _EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato, value); }
        }
    
        /// <summary>
        /// Not created by the constructor, so it stays null until code assigns it. Code reading it
        /// must allow for that, as EvvaRex_NM_Nomina does with its own concept reference.
        /// </summary>
        private EvvaRex_NM_ConceptosDeNominaCategorias _EvvaRex_NM_ConceptosDeNominaCategorias;
        [SQLite.IgnoreAttribute()]
        public virtual EvvaRex_NM_ConceptosDeNominaCategorias EvvaRex_NM_ConceptosDeNominaCategorias
        {
            get { return _EvvaRex_NM_ConceptosDeNominaCategorias; }
            set { this.SetProperty(ref _EvvaRex_NM_ConceptosDeNominaCategorias, value); }
        }
    
        /// <summary>
        /// Unlike the category and the calculation rule, this reference has no int key column in
        /// this class. Whatever it holds therefore exists only in memory.
        /// </summary>
        private EvvaRex_NM_TiposDeConceptos _EvvaRex_NM_TiposDeConceptos;
        [SQLite.IgnoreAttribute()]
        public virtual EvvaRex_NM_TiposDeConceptos EvvaRex_NM_TiposDeConceptos
        {
            get { return _EvvaRex_NM_TiposDeConceptos; }
            set { this.SetProperty(ref _EvvaRex_NM_TiposDeConceptos, value); }
        }
    
        private ObservableCollection<EvvaRex_NM_Contratos_Conceptos> _EvvaRex_NM_Contratos_Conceptos;
        [SQLite.IgnoreAttribute()]
        public virtual ObservableCollection<EvvaRex_NM_Contratos_Conceptos> EvvaRex_NM_Contratos_Conceptos
        {
            get { return _EvvaRex_NM_Contratos_Conceptos; }
            set { this.SetProperty(ref _EvvaRex_NM_Contratos_Conceptos, value); }
        }
    
        private ObservableCollection<EvvaRex_NM_Novedades> _EvvaRex_NM_Novedades;
        [SQLite.IgnoreAttribute()]
        public virtual ObservableCollection<EvvaRex_NM_Novedades> EvvaRex_NM_Novedades
        {
            get { return _EvvaRex_NM_Novedades; }
            set { this.SetProperty(ref _EvvaRex_NM_Novedades, value); }
        }
    
        private EvvaRex_NM_ReglasCalculoNomina _EvvaRex_NM_ReglasCalculoNomina;
        [SQLite.IgnoreAttribute()]
        public virtual EvvaRex_NM_ReglasCalculoNomina EvvaRex_NM_ReglasCalculoNomina
        {
            get { return _EvvaRex_NM_ReglasCalculoNomina; }
            set { this.SetProperty(ref _EvvaRex_NM_ReglasCalculoNomina, value); }
        }
    
        private ObservableCollection<EvvaRex_NM_AusentismoProgramado> _EvvaRex_NM_AusentismoProgramado;
        [SQLite.IgnoreAttribute()]
        public virtual ObservableCollection<EvvaRex_NM_AusentismoProgramado> EvvaRex_NM_AusentismoProgramado
        {
            get { return _EvvaRex_NM_AusentismoProgramado; }
            set { this.SetProperty(ref _EvvaRex_NM_AusentismoProgramado, value); }
        }
    
        private ObservableCollection<EvvaRex_NM_OtrasDeducciones> _EvvaRex_NM_OtrasDeducciones;
        [SQLite.IgnoreAttribute()]
        public virtual ObservableCollection<EvvaRex_NM_OtrasDeducciones> EvvaRex_NM_OtrasDeducciones
        {
            get { return _EvvaRex_NM_OtrasDeducciones; }
            set { this.SetProperty(ref _EvvaRex_NM_OtrasDeducciones, value); }
        }
    
        /// <summary>
        /// Adding a line to this list does not set that line's EvvaRex_NM_ConceptosDeNomina or
        /// IdConcepto. Both sides have to be assigned separately.
        /// </summary>
        private ObservableCollection<EvvaRex_NM_Nomina> _EvvaRex_NM_Nomina;
        [SQLite.IgnoreAttribute()]
        public virtual ObservableCollection<EvvaRex_NM_Nomina> EvvaRex_NM_Nomina
        {
            get { return _EvvaRex_NM_Nomina; }
            set { this.SetProperty(ref _EvvaRex_NM_Nomina, value); }
        }
    
        private ObservableCollection<EvvaRex_NM_CuentasCargoConcepto> _EvvaRex_NM_CuentasCargoConcepto;
        [SQLite.IgnoreAttribute()]
        public virtual ObservableCollection<EvvaRex_NM_CuentasCargoConcepto> EvvaRex_NM_CuentasCargoConcepto
        {
            get { return _EvvaRex_NM_CuentasCargoConcepto; }
            set { this.SetProperty(ref _EvvaRex_NM_CuentasCargoConcepto, value); }
        }
    
        private ObservableCollection<EvvaRex_NM_TablaRangosPorItem> _EvvaRex_NM_TablaRangosPorItem;
        [SQLite.IgnoreAttribute()]
        public virtual ObservableCollection<EvvaRex_NM_TablaRangosPorItem> EvvaRex_NM_TablaRangosPorItem
        {
            get { return _EvvaRex_NM_TablaRangosPorItem; }
            set { this.SetProperty(ref _EvvaRex_NM_TablaRangosPorItem, value); }
        }

        // the concept may be saved without a destination account (NominaFuncs lists those without one)
        private bool _CuentaContableDestinoEsOpcional;
        public bool CuentaContableDestinoEsOpcional { get => _CuentaContableDestinoEsOpcional; set => SetProperty(ref _CuentaContableDestinoEsOpcional, value); }

        // minutes the payroll run works out for the concept (NominaFuncs.CalcularConceptos/.ReglasCalculo), copied to the payroll line; not a column
        private decimal _MinutosCalculados;
        [SQLite.IgnoreAttribute()]
        public decimal MinutosCalculados { get => _MinutosCalculados; set => SetProperty(ref _MinutosCalculados, value); }
    }
}
