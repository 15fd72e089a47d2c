/*
 * Holds one billing-concept row as a flat set of properties. It also carries a list of
 * EvvaRex_vw_ABH_SOA_FichatecnicaProduccion rows and one
 * Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables object. Each property keeps its value
 * in a private backing field, and each setter passes that field by reference to SetProperty from
 * BaseModel, so every write goes through the same base-class path. The class does no computing or
 * checking of its own: no value is derived from another, and nothing ties flags such as
 * BitTieneCondiciones_BR to IntIdGrupoCondiciones.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// ISearchable is declared but the body has no explicit interface members. Whatever the
    /// interface requires is therefore met by the public members shown here or by members inherited
    /// from BaseModel.
    /// </summary>
    public class Merlin_vw_BR_ConceptosFacturacion : BaseModel, ISearchable
    {
        private List<EvvaRex_vw_ABH_SOA_FichatecnicaProduccion> _EvvaRex_vw_ABH_SOA_FichatecnicaProduccion;
        /// <summary>
        /// Virtual, so a subclass can override the accessor. The backing field starts as null, so
        /// readers get null until a list is assigned. Adding or removing items on the returned list
        /// changes it in place without calling the setter; only replacing the whole list goes
        /// through SetProperty.
        /// </summary>
        public virtual List<EvvaRex_vw_ABH_SOA_FichatecnicaProduccion> EvvaRex_vw_ABH_SOA_FichatecnicaProduccion
        {
            get { return _EvvaRex_vw_ABH_SOA_FichatecnicaProduccion; }
            set { SetProperty(ref _EvvaRex_vw_ABH_SOA_FichatecnicaProduccion, value); }
        }

        private Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables _Merlin_Movimientos_Produccion_ComponentesVariables;
        /// <summary>
        /// Unlike the list above, this property isn't virtual. It holds a single object reference
        /// and reads null until it is set.
        /// </summary>
        public Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables Merlin_Movimientos_Produccion_ComponentesVariables
        {
            get { return _Merlin_Movimientos_Produccion_ComponentesVariables; }
            set { SetProperty(ref _Merlin_Movimientos_Produccion_ComponentesVariables, value); }
        }

        /// <summary>
        /// Non-nullable decimal, so an instance that was never assigned reads 0 here, not null. A
        /// missing value can't be told apart from a real 0.
        /// </summary>
        private decimal _NumIdConcepto;
        public decimal NumIdConcepto
        {
            get { return _NumIdConcepto; }
            set { SetProperty(ref _NumIdConcepto, value); }
        }

        private string _StrDescripcionConcepto;
        public string StrDescripcionConcepto
        {
            get { return _StrDescripcionConcepto; }
            set { SetProperty(ref _StrDescripcionConcepto, value); }
        }

        private decimal? _NumIdgrupoProducto;
        /// <summary>
        /// Nullable, unlike NumIdGrupoProducto in Merlin_vw_BR_ConceptosFacturacion_Grupos, which
        /// is a plain decimal with different casing. Comparing the two with == uses lifted
        /// equality: null == 5m gives false, and only 5m == 5m gives true.
        /// </summary>
        public decimal? NumIdgrupoProducto
        {
            get { return _NumIdgrupoProducto; }
            set { SetProperty(ref _NumIdgrupoProducto, value); }
        }

        private int? _IntIdUM;
        public int? IntIdUM
        {
            get { return _IntIdUM; }
            set { SetProperty(ref _IntIdUM, value); }
        }

        private string _StrCodigoUM;
        public string StrCodigoUM
        {
            get { return _StrCodigoUM; }
            set { SetProperty(ref _StrCodigoUM, value); }
        }

        /// <summary>
        /// Stored as short, so it can hold -32768 to 32767; nothing here keeps it in any narrower
        /// range.
        /// </summary>
        private short _IntPlazasDecimales;
        public short IntPlazasDecimales
        {
            get { return _IntPlazasDecimales; }
            set { SetProperty(ref _IntPlazasDecimales, value); }
        }

        /// <summary>
        /// Plain int with no enum or range check; whatever number is assigned is kept as it is.
        /// </summary>
        private int _IntTipoEspecialItem;
        public int IntTipoEspecialItem
        {
            get { return _IntTipoEspecialItem; }
            set { SetProperty(ref _IntTipoEspecialItem, value); }
        }

        private bool _BitEsMaterialDeEmpaque;
        public bool BitEsMaterialDeEmpaque
        {
            get { return _BitEsMaterialDeEmpaque; }
            set { SetProperty(ref _BitEsMaterialDeEmpaque, value); }
        }

        private bool _BitPermiteDesctoComercial;
        public bool BitPermiteDesctoComercial
        {
            get { return _BitPermiteDesctoComercial; }
            set { SetProperty(ref _BitPermiteDesctoComercial, value); }
        }

        private bool _BitTieneCondiciones_BR;
        public bool BitTieneCondiciones_BR
        {
            get { return _BitTieneCondiciones_BR; }
            set { SetProperty(ref _BitTieneCondiciones_BR, value); }
        }

        private int? _IntIdGrupoCondiciones;
        public int? IntIdGrupoCondiciones
        {
            get { return _IntIdGrupoCondiciones; }
            set { SetProperty(ref _IntIdGrupoCondiciones, value); }
        }

        private bool _BitSiempreEditar_BR;
        public bool BitSiempreEditar_BR
        {
            get { return _BitSiempreEditar_BR; }
            set { SetProperty(ref _BitSiempreEditar_BR, value); }
        }

        private decimal? _NumIdQuickList;
        public decimal? NumIdQuickList
        {
            get { return _NumIdQuickList; }
            set { SetProperty(ref _NumIdQuickList, value); }
        }

        private bool _BitGenerarOPAlvender;
        public bool BitGenerarOPAlvender
        {
            get { return _BitGenerarOPAlvender; }
            set { SetProperty(ref _BitGenerarOPAlvender, value); }
        }

        private int? _IntIdTiempo;
        public int? IntIdTiempo
        {
            get { return _IntIdTiempo; }
            set { SetProperty(ref _IntIdTiempo, value); }
        }

        private bool _BitCapturaPeso;
        public bool BitCapturaPeso
        {
            get { return _BitCapturaPeso; }
            set { SetProperty(ref _BitCapturaPeso, value); }
        }

        private bool _RequiereRegistroHuesped;
        public bool RequiereRegistroHuesped
        {
            get { return _RequiereRegistroHuesped; }
            set { SetProperty(ref _RequiereRegistroHuesped, value); }
        }

        private bool _Inactivo;
        public bool Inactivo
        {
            get { return _Inactivo; }
            set { SetProperty(ref _Inactivo, value); }
        }

        private string _Ubicacion;
        public string Ubicacion
        {
            get { return _Ubicacion; }
            set { SetProperty(ref _Ubicacion, value); }
        }

        private bool _RequiereLote;
        public bool RequiereLote
        {
            get { return _RequiereLote; }
            set { SetProperty(ref _RequiereLote, value); }
        }

        private bool _BitProducido;
        public bool BitProducido
        {
            get { return _BitProducido; }
            set { SetProperty(ref _BitProducido, value); }
        }

        private int? _CantidadCompVariables;
        public int? CantidadCompVariables
        {
            get { return _CantidadCompVariables; }
            set { SetProperty(ref _CantidadCompVariables, value); }
        }

        /// <summary>
        /// A second nullable condition-group id alongside IntIdGrupoCondiciones. The class keeps
        /// both side by side and never chooses one over the other.
        /// </summary>
        private int? _IntIdGrupoCondicionesDelGrupo;
        public int? IntIdGrupoCondicionesDelGrupo
        {
            get { return _IntIdGrupoCondicionesDelGrupo; }
            set { SetProperty(ref _IntIdGrupoCondicionesDelGrupo, value); }
        }

        private int? _IdTagAdiciones;
        public int? IdTagAdiciones
        {
            get { return _IdTagAdiciones; }
            set { SetProperty(ref _IdTagAdiciones, value); }
        }

        private bool _EsTarifaHospedaje;
        public bool EsTarifaHospedaje
        {
            get { return _EsTarifaHospedaje; }
            set { SetProperty(ref _EsTarifaHospedaje, value); }
        }

        private bool _BitDescuentoComercialManual;
        public bool BitDescuentoComercialManual
        {
            get { return _BitDescuentoComercialManual; }
            set { SetProperty(ref _BitDescuentoComercialManual, value); }
        }

        /// <summary>
        /// Plain settable string. The class never builds it from StrDescripcionConcepto or any
        /// other field, so it holds only what a caller assigns.
        /// </summary>
        private string _SearchKey;
        public string SearchKey
        {
            get { return _SearchKey; }
            set { SetProperty(ref _SearchKey, value); }
        }


    }
}
