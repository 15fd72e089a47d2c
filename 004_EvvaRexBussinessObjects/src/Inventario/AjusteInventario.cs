/*
 * Holds the working state of an inventory adjustment as plain data. AjusteInventario carries the
 * progress object, the physical-inventory header, the snapshot lines, the count lines, the run
 * mode and the engine document. AjusteInventarioInstantanea extends a snapshot row with cost
 * totals, an adjustment type, unit costs and three per-count quantities. Neither class computes
 * anything itself: every setter passes its backing field to the inherited SetProperty, so any
 * behaviour on assignment comes from that base method. Callers fill the objects and read them
 * back, and nothing here enforces an order of calls.
 */
using DocumentFormat.OpenXml.Bibliography;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using System.Collections.Generic;

namespace EvvaRex.BussinessObjects.Inventario
{
    /// <summary>
    /// The parameterless constructor leaves every reference property null and Modo at its default,
    /// so callers must assign the header and both lists before reading them.
    /// </summary>
    public class AjusteInventario : BaseModel
    {
        #region Attributes 
        private ProgresoTarea _Progreso;
        private Merlin_Inv_InventarioFisico_Enc
            _Inventario;
        /// <summary>
        /// Snapshot rows and count rows are kept as separate lists, and nothing in this class links
        /// an entry in one to an entry in the other.
        /// </summary>
        private List<AjusteInventarioInstantanea> _Instantanea;
        private List<AjusteInventarioModel> _Conteo;
        /// <summary>
        /// Until a caller assigns VistaPrevia, this holds ModoAjuste.Ajuste, because that member
        /// has the value 0, which is the enum default.
        /// </summary>
        private AjusteInventario.ModoAjuste _Modo;
        private Engine.EngineDocument _Documento;
        #endregion

        #region Properties
        /// <summary>Get or Set Property <see cref="ProgresoTarea"/></summary>
        public ProgresoTarea Progreso
        {
            get
            {
                return _Progreso;
            }
            set
            {
                // Every property follows this pattern: the backing field is passed by reference,
                // so SetProperty from BaseModel decides whether and how the new value is stored.
                base.SetProperty(ref _Progreso, value);
            }
        }
        /// <summary>Get or Set Property <see cref="Merlin_Inv_InventarioFisico_Enc"/></summary>
        public Merlin_Inv_InventarioFisico_Enc Inventario
        {
            get
            {
                return _Inventario;
            }
            set
            {
                base.SetProperty(ref _Inventario, value);
            }
        }
        /// <summary>Get or Set Property <see cref="List{AjusteInventarioInstantanea}"/></summary>
        public List<AjusteInventarioInstantanea> Instantanea
        {
            get
            {
                return _Instantanea;
            }
            set
            {
                base.SetProperty(ref _Instantanea, value);
            }
        }
        /// <summary>Get or Set Property <see cref="List{AjusteInventarioModel}"/></summary>
        public List<AjusteInventarioModel> Conteo
        {
            get
            {
                return _Conteo;
            }
            set
            {
                base.SetProperty(ref _Conteo, value);
            }
        }
        /// <summary>Get or Set Property <see cref="AjusteInventario.ModoAjuste"/></summary>
        public AjusteInventario.ModoAjuste Modo
        {
            get
            {
                return _Modo;
            }
            set
            {
                base.SetProperty(ref _Modo, value);
            }
        }
        /// <summary>Get or Set Property <see cref="Engine.EngineDocument"/></summary>
        public Engine.EngineDocument Documento
        {
            get
            {
                return _Documento;
            }
            set
            {
                base.SetProperty(ref _Documento, value);
            }
        }
        #endregion

        #region Constructors
        /// <summary>Initializes a new instance of the <see cref="AjusteInventario"/> class.</summary>
        public AjusteInventario()
        {

        }
        #endregion

        #region Enums
        /// <summary>
        /// Only two modes exist, and their declaration order fixes Ajuste at 0 and VistaPrevia at
        /// 1. Reordering them would change what a stored or cast integer means.
        /// </summary>
        public enum ModoAjuste
        {
            Ajuste,
            VistaPrevia
        }
        #endregion
    }

    /// <summary>
    /// Inherits from Merlin_Inv_InventarioFisico_Instantanea, so an instance can be used wherever
    /// that entity type is expected while carrying extra adjustment values. Its setters reach
    /// SetProperty through that inheritance chain.
    /// </summary>
    public class AjusteInventarioInstantanea : Merlin_Inv_InventarioFisico_Instantanea
    {
        #region Attributes 
        /// <summary>
        /// The cost fields are non-nullable decimals that start at 0m, so an unset cost cannot be
        /// told apart from a real zero cost.
        /// </summary>
        private decimal _NumCostoTFisico;
        private decimal _NumCostoTTeorico;
        /// <summary>
        /// Starts at the zero value of TipoAjusteInventario until a caller sets it.
        /// </summary>
        private TipoAjusteInventario _TipoAjuste;
        private decimal _NumCostoUnitarioAjuste;
        private decimal _NumCostoUnitarioAjusteQ;
        /// <summary>
        /// This is a plain flag set from outside; the class never compares Conteo1, Conteo2 and
        /// Conteo3 to derive it.
        /// </summary>
        private bool _DiferenciaEnConteos;
        /// <summary>
        /// Unlike the cost fields, the counts are nullable, so null stays distinct from a count of
        /// 0. For example, Conteo1 = 10 with Conteo2 = null means only the first count has a value.
        /// </summary>
        private decimal? _Conteo1;
        private decimal? _Conteo2;
        private decimal? _Conteo3;
        #endregion

        #region Properties
        /// <summary>Get or Set Property <see cref="decimal"/></summary>
        public decimal NumCostoTFisico
        {
            get
            {
                return _NumCostoTFisico;
            }
            set
            {
                base.SetProperty(ref _NumCostoTFisico, value);
            }
        }
        /// <summary>Get or Set Property <see cref="decimal"/></summary>
        public decimal NumCostoTTeorico
        {
            get
            {
                return _NumCostoTTeorico;
            }
            set
            {
                base.SetProperty(ref _NumCostoTTeorico, value);
            }
        }

        /// <summary>Get or Set Property <see cref="TipoAjusteInventario"/></summary>
        public TipoAjusteInventario TipoAjuste
        {
            get
            {
                return _TipoAjuste;
            }
            set
            {
                base.SetProperty(ref _TipoAjuste, value);
            }
        }
        /// <summary>Get or Set Property <see cref="decimal"/></summary>
        public decimal NumCostoUnitarioAjuste
        {
            get
            {
                return _NumCostoUnitarioAjuste;
            }
            set
            {
                base.SetProperty(ref _NumCostoUnitarioAjuste, value);
            }
        }
        /// <summary>Get or Set Property <see cref="decimal"/></summary>
        public decimal NumCostoUnitarioAjusteQ
        {
            get
            {
                return _NumCostoUnitarioAjusteQ;
            }
            set
            {
                base.SetProperty(ref _NumCostoUnitarioAjusteQ, value);
            }
        }
        /// <summary>Get or Set Property <see cref="bool"/></summary>
        public bool DiferenciaEnConteos
        {
            get
            {
                return _DiferenciaEnConteos;
            }
            set
            {
                base.SetProperty(ref _DiferenciaEnConteos, value);
            }
        }

        /// <summary>Get or Set Property <see cref="decimal?"/></summary>
        public decimal? Conteo1
        {
            get
            {
                return _Conteo1;
            }
            set
            {
                base.SetProperty(ref _Conteo1, value);
            }
        }
        /// <summary>Get or Set Property <see cref="decimal?"/></summary>
        public decimal? Conteo2
        {
            get
            {
                return _Conteo2;
            }
            set
            {
                base.SetProperty(ref _Conteo2, value);
            }
        }
        /// <summary>Get or Set Property <see cref="decimal?"/></summary>
        public decimal? Conteo3
        {
            get
            {
                return _Conteo3;
            }
            set
            {
                base.SetProperty(ref _Conteo3, value);
            }
        }
        #endregion


        #region Constructors
        /// <summary>Initializes a new instance of the <see cref="AjusteInventarioInstantanea"/> class.</summary>
        public AjusteInventarioInstantanea()
        {

        }
        #endregion
    }
}
