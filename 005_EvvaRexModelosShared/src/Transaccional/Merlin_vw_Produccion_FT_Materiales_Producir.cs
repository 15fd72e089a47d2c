/*
 * Describes one material row used when an item is exploded into its components. It holds the
 * parent and component concept ids, quantities, variable-component options, kit and printing
 * flags, and three groups of unit data (ConsumoEstandar, ConsumoItem and Principal). Each group
 * has a type id, an id, a code, a description and a base conversion. Further flags cover
 * substitution, BitProducido and BitGenerarOPAlvender, and nullable fields hold
 * IntIdFichaTecnicaProduccion, the mix plan, IntIdBodega and the series options when known. Every
 * value goes through the base class's SetProperty and is stored as given; this class computes no
 * quantity or conversion.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_vw_Produccion_FT_Materiales_Producir : BaseModel
    {
        /// <summary>
        /// Declared ahead of its backing field _MaterialSustituido, which C# allows; it reads false
        /// until set.
        /// </summary>
        public bool MaterialSustituido
        {
            get { return _MaterialSustituido; }
            set { SetProperty(ref _MaterialSustituido, value); }
        }

        private bool _MaterialSustituido;

        private decimal _NumIdConceptoPadre;
        public decimal NumIdConceptoPadre
        {
            get => _NumIdConceptoPadre;
            set => SetProperty(ref _NumIdConceptoPadre, value);
        }

        private decimal _NumIdConcepto;
        public decimal NumIdConcepto
        {
            get => _NumIdConcepto;
            set => SetProperty(ref _NumIdConcepto, value);
        }

        /// <summary>
        /// NumCantidad and NumCantidadPrincipal are separate fields with no relation kept between
        /// them, so each must be set on its own.
        /// </summary>
        private decimal _NumCantidad;
        public decimal NumCantidad
        {
            get => _NumCantidad;
            set => SetProperty(ref _NumCantidad, value);
        }

        /// <summary>
        /// Nullable, so an unset selection (null) can be told apart from an explicit 0;
        /// CantidadSeleccionableCompVariable below is not nullable and reads 0 when unset.
        /// </summary>
        private decimal? _NumCantidadCompVableSeleccionado;
        public decimal? NumCantidadCompVableSeleccionado
        {
            get => _NumCantidadCompVableSeleccionado;
            set => SetProperty(ref _NumCantidadCompVableSeleccionado, value);
        }

        private decimal _NumCantidadPrincipal;
        public decimal NumCantidadPrincipal
        {
            get => _NumCantidadPrincipal;
            set => SetProperty(ref _NumCantidadPrincipal, value);
        }

        /// <summary>
        /// BitComponenteVariable, IdTagOpcionesCompVariable and CantidadSeleccionableCompVariable
        /// describe the variable-component case together. Each is a separate field, and nothing
        /// here checks that they agree.
        /// </summary>
        private bool _BitComponenteVariable;
        public bool BitComponenteVariable
        {
            get => _BitComponenteVariable;
            set => SetProperty(ref _BitComponenteVariable, value);
        }

        private int? _IdTagOpcionesCompVariable;
        public int? IdTagOpcionesCompVariable
        {
            get => _IdTagOpcionesCompVariable;
            set => SetProperty(ref _IdTagOpcionesCompVariable, value);
        }

        /// <summary>
        /// ComponenteComoParteDeKit and ImprimirEnComanda are plain flags stored as given, both
        /// false by default.
        /// </summary>
        private bool _ComponenteComoParteDeKit;
        public bool ComponenteComoParteDeKit
        {
            get => _ComponenteComoParteDeKit;
            set => SetProperty(ref _ComponenteComoParteDeKit, value);
        }

        private bool _ImprimirEnComanda;
        public bool ImprimirEnComanda
        {
            get => _ImprimirEnComanda;
            set => SetProperty(ref _ImprimirEnComanda, value);
        }

        /// <summary>
        /// Nullable here, unlike the NumIdConcepto and NumIdConceptoPadre ids, so a row can exist
        /// without an Id.
        /// </summary>
        private decimal? _Id;
        public decimal? Id
        {
            get => _Id;
            set => SetProperty(ref _Id, value);
        }

        private decimal _CantidadSeleccionableCompVariable;
        public decimal CantidadSeleccionableCompVariable
        {
            get => _CantidadSeleccionableCompVariable;
            set => SetProperty(ref _CantidadSeleccionableCompVariable, value);
        }


        /// <summary>
        /// The values of each unit group are stored independently: changing a group's id does not
        /// refresh its code, description or conversion, and the same holds for the ConsumoItem and
        /// Principal groups below.
        /// </summary>
        private int _IntIdTipoUMConsumoEstandar;
        public int IntIdTipoUMConsumoEstandar
        {
            get => _IntIdTipoUMConsumoEstandar;
            set => SetProperty(ref _IntIdTipoUMConsumoEstandar, value);
        }

        private int _IntIdUMConsumoEstandar;
        public int IntIdUMConsumoEstandar
        {
            get => _IntIdUMConsumoEstandar;
            set => SetProperty(ref _IntIdUMConsumoEstandar, value);
        }

        private string _CodigoUmConsumoEstandar;
        public string CodigoUmConsumoEstandar
        {
            get => _CodigoUmConsumoEstandar;
            set => SetProperty(ref _CodigoUmConsumoEstandar, value);
        }

        private string _DescripcionUmConsumoEstandar;
        public string DescripcionUmConsumoEstandar
        {
            get => _DescripcionUmConsumoEstandar;
            set => SetProperty(ref _DescripcionUmConsumoEstandar, value);
        }

        /// <summary>
        /// The ConsumoEstandar group's base conversion; NumConversionBaseUMConsumoItem and
        /// NumConversionBaseUMPrincipal are the matching values of the other groups, and none of
        /// the three is derived from another here.
        /// </summary>
        private decimal _NumConversionBaseUmConsumoEstandar;
        public decimal NumConversionBaseUmConsumoEstandar
        {
            get => _NumConversionBaseUmConsumoEstandar;
            set => SetProperty(ref _NumConversionBaseUmConsumoEstandar, value);
        }

        private int _IntIdTipoUMConsumoItem;
        public int IntIdTipoUMConsumoItem
        {
            get => _IntIdTipoUMConsumoItem;
            set => SetProperty(ref _IntIdTipoUMConsumoItem, value);
        }

        private int _IntIdUmConsumoItem;
        public int IntIdUmConsumoItem
        {
            get => _IntIdUmConsumoItem;
            set => SetProperty(ref _IntIdUmConsumoItem, value);
        }

        private string _CodigoUmConsumoItem;
        public string CodigoUmConsumoItem
        {
            get => _CodigoUmConsumoItem;
            set => SetProperty(ref _CodigoUmConsumoItem, value);
        }

        private string _DescripcionUmConsumoItem;
        public string DescripcionUmConsumoItem
        {
            get => _DescripcionUmConsumoItem;
            set => SetProperty(ref _DescripcionUmConsumoItem, value);
        }

        private decimal _NumConversionBaseUMConsumoItem;
        public decimal NumConversionBaseUMConsumoItem
        {
            get => _NumConversionBaseUMConsumoItem;
            set => SetProperty(ref _NumConversionBaseUMConsumoItem, value);
        }

        private int _IntIdUmPrincipal;
        public int IntIdUmPrincipal
        {
            get => _IntIdUmPrincipal;
            set => SetProperty(ref _IntIdUmPrincipal, value);
        }

        private string _CodigoUmPrincipal;
        public string CodigoUmPrincipal
        {
            get => _CodigoUmPrincipal;
            set => SetProperty(ref _CodigoUmPrincipal, value);
        }

        private string _DescripcionUmPrincipal;
        public string DescripcionUmPrincipal
        {
            get => _DescripcionUmPrincipal;
            set => SetProperty(ref _DescripcionUmPrincipal, value);
        }

        private int _IntIdTipoUMPrincipal;
        public int IntIdTipoUMPrincipal
        {
            get => _IntIdTipoUMPrincipal;
            set => SetProperty(ref _IntIdTipoUMPrincipal, value);
        }

        private decimal _NumConversionBaseUMPrincipal;
        public decimal NumConversionBaseUMPrincipal
        {
            get => _NumConversionBaseUMPrincipal;
            set => SetProperty(ref _NumConversionBaseUMPrincipal, value);
        }

        /// <summary>
        /// BitProducido and BitGenerarOPAlvender are plain stored flags, false by default.
        /// </summary>
        private bool _BitProducido;
        public bool BitProducido
        {
            get => _BitProducido;
            set => SetProperty(ref _BitProducido, value);
        }

        private bool _BitGenerarOPAlvender;
        public bool BitGenerarOPAlvender
        {
            get => _BitGenerarOPAlvender;
            set => SetProperty(ref _BitGenerarOPAlvender, value);
        }

        /// <summary>
        /// A separate stored factor, not computed from the three NumConversionBase values in this
        /// class.
        /// </summary>
        private decimal _FactorConversionUMConsumo;
        public decimal FactorConversionUMConsumo
        {
            get => _FactorConversionUMConsumo;
            set => SetProperty(ref _FactorConversionUMConsumo, value);
        }

        /// <summary>
        /// NombreMaterial and NombreItem are separate names, and neither is filled from the other.
        /// </summary>
        private string _NombreMaterial;
        public string NombreMaterial
        {
            get => _NombreMaterial;
            set => SetProperty(ref _NombreMaterial, value);
        }

        private string _NombreItem;
        public string NombreItem
        {
            get => _NombreItem;
            set => SetProperty(ref _NombreItem, value);
        }

        private decimal _IntNumCodigo;
        public decimal IntNumCodigo
        {
            get => _IntNumCodigo;
            set => SetProperty(ref _IntNumCodigo, value);
        }

        /// <summary>
        /// Stored as a decimal; the class sorts nothing itself, so ordering rows by it is left to
        /// the code that lists them.
        /// </summary>
        private decimal _SecuenciaComponenteFt;
        public decimal SecuenciaComponenteFt
        {
            get => _SecuenciaComponenteFt;
            set => SetProperty(ref _SecuenciaComponenteFt, value);
        }

        /// <summary>
        /// Nullable, so a material row may carry no IntIdFichaTecnicaProduccion.
        /// </summary>
        private int? _IntIdFichaTecnicaProduccion;
        public int? IntIdFichaTecnicaProduccion
        {
            get => _IntIdFichaTecnicaProduccion;
            set => SetProperty(ref _IntIdFichaTecnicaProduccion, value);
        }

        /// <summary>
        /// Component type; "SUM" marks a supplied component whose cost is added to the produced item.
        /// </summary>
        private string _TipoComponente;
        public string TipoComponente
        {
            get => _TipoComponente;
            set => SetProperty(ref _TipoComponente, value);
        }

        /// <summary>
        /// Both series flags are nullable bools, so null stays distinct from false; code that
        /// treats a missing value as false has to use GetValueOrDefault or a null check.
        /// </summary>
        private bool? _TrataSeriesInventario;
        public bool? TrataSeriesInventario
        {
            get => _TrataSeriesInventario;
            set => SetProperty(ref _TrataSeriesInventario, value);
        }

        private bool? _BitSeriesConsecutivas;
        public bool? BitSeriesConsecutivas
        {
            get => _BitSeriesConsecutivas;
            set => SetProperty(ref _BitSeriesConsecutivas, value);
        }

        /// <summary>
        /// Null until the explosion decides; true when the component is produced from variable components.
        /// </summary>
        private bool? _BitProduccionComponentesVariables;
        public bool? BitProduccionComponentesVariables
        {
            get => _BitProduccionComponentesVariables;
            set => SetProperty(ref _BitProduccionComponentesVariables, value);
        }

        /// <summary>
        /// IntIdPlanMezcla and IntIdBodega are nullable ids; null means no value was given for this
        /// material.
        /// </summary>
        private int? _IntIdPlanMezcla;
        public int? IntIdPlanMezcla
        {
            get => _IntIdPlanMezcla;
            set => SetProperty(ref _IntIdPlanMezcla, value);
        }

        private int? _IntIdBodega;
        public int? IntIdBodega
        {
            get => _IntIdBodega;
            set => SetProperty(ref _IntIdBodega, value);
        }

        /// <summary>
        /// Quantity per unit of the parent, worked out from NumCantidad during the explosion.
        /// </summary>
        private decimal _NumCantidadIngreso;
        public decimal NumCantidadIngreso
        {
            get => _NumCantidadIngreso;
            set => SetProperty(ref _NumCantidadIngreso, value);
        }
    }
}
