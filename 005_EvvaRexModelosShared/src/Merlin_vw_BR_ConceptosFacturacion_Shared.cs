/*
 * Describes one billing concept with its description, optional group and unit ids, a
 * decimal-places count, a special-item type, and many bool flags covering discounts, editing,
 * production, weighing, lots, guest records and lodging rates. It also links to a List of
 * EvvaRex_vw_ABH_SOA_FichatecnicaProduccion entries and to a single
 * Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables_Shared object. Unlike
 * EvvaRex_Hotel_RegistroHuesped_Shared, no constructor creates the list, so it is null until
 * assigned. Ids such as NumIdgrupoProducto, IntIdGrupoCondiciones and IdTagAdiciones are nullable,
 * while the matching ids on the group, condition and tag classes are not. Every property is
 * written through SetProperty.
 */
#nullable disable
using System.Collections.Generic;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared
{
    public class Merlin_vw_BR_ConceptosFacturacion_Shared : BaseModel
    {
        private decimal _numIdConcepto;
        public decimal NumIdConcepto
        {
            get => _numIdConcepto;
            set => SetProperty(ref _numIdConcepto, value);
        }

        private string _strDescripcionConcepto;
        public string StrDescripcionConcepto
        {
            get => _strDescripcionConcepto;
            set => SetProperty(ref _strDescripcionConcepto, value);
        }

        /// <summary>
        /// When this is null, comparing it with
        /// Merlin_vw_BR_ConceptosFacturacion_Grupos_Shared.NumIdGrupoProducto is false for every
        /// group, so a concept without a group matches none.
        /// </summary>
        private decimal? _numIdgrupoProducto;
        public decimal? NumIdgrupoProducto
        {
            get => _numIdgrupoProducto;
            set => SetProperty(ref _numIdgrupoProducto, value);
        }

        /// <summary>
        /// A nullable int id, while StrCodigoUM is a string; the two fields are separate and either
        /// can be null on its own.
        /// </summary>
        private int? _intIdUM;
        public int? IntIdUM
        {
            get => _intIdUM;
            set => SetProperty(ref _intIdUM, value);
        }

        private string _strCodigoUM;
        public string StrCodigoUM
        {
            get => _strCodigoUM;
            set => SetProperty(ref _strCodigoUM, value);
        }

        /// <summary>
        /// A short, so values range from -32768 to 32767; it defaults to 0 when unset.
        /// </summary>
        private short _intPlazasDecimales;
        public short IntPlazasDecimales
        {
            get => _intPlazasDecimales;
            set => SetProperty(ref _intPlazasDecimales, value);
        }

        private int _intTipoEspecialItem;
        public int IntTipoEspecialItem
        {
            get => _intTipoEspecialItem;
            set => SetProperty(ref _intTipoEspecialItem, value);
        }

        private bool _bitEsMaterialDeEmpaque;
        public bool BitEsMaterialDeEmpaque
        {
            get => _bitEsMaterialDeEmpaque;
            set => SetProperty(ref _bitEsMaterialDeEmpaque, value);
        }

        private bool _bitPermiteDesctoComercial;
        public bool BitPermiteDesctoComercial
        {
            get => _bitPermiteDesctoComercial;
            set => SetProperty(ref _bitPermiteDesctoComercial, value);
        }

        private bool _bitTieneCondiciones_BR;
        public bool BitTieneCondiciones_BR
        {
            get => _bitTieneCondiciones_BR;
            set => SetProperty(ref _bitTieneCondiciones_BR, value);
        }

        /// <summary>
        /// Nullable, while Merlin_vw_BR_Condiciones_Shared.IntIdGrupoCondiciones is a plain int, so
        /// a null here equals no condition's group id.
        /// </summary>
        private int? _intIdGrupoCondiciones;
        public int? IntIdGrupoCondiciones
        {
            get => _intIdGrupoCondiciones;
            set => SetProperty(ref _intIdGrupoCondiciones, value);
        }

        private bool _bitSiempreEditar_BR;
        public bool BitSiempreEditar_BR
        {
            get => _bitSiempreEditar_BR;
            set => SetProperty(ref _bitSiempreEditar_BR, value);
        }

        private decimal? _numIdQuickList;
        public decimal? NumIdQuickList
        {
            get => _numIdQuickList;
            set => SetProperty(ref _numIdQuickList, value);
        }

        private bool _bitGenerarOPAlvender;
        public bool BitGenerarOPAlvender
        {
            get => _bitGenerarOPAlvender;
            set => SetProperty(ref _bitGenerarOPAlvender, value);
        }

        private int? _intIdTiempo;
        public int? IntIdTiempo
        {
            get => _intIdTiempo;
            set => SetProperty(ref _intIdTiempo, value);
        }

        private bool _bitCapturaPeso;
        public bool BitCapturaPeso
        {
            get => _bitCapturaPeso;
            set => SetProperty(ref _bitCapturaPeso, value);
        }

        private bool _requiereRegistroHuesped;
        public bool RequiereRegistroHuesped
        {
            get => _requiereRegistroHuesped;
            set => SetProperty(ref _requiereRegistroHuesped, value);
        }

        private bool _inactivo;
        public bool Inactivo
        {
            get => _inactivo;
            set => SetProperty(ref _inactivo, value);
        }

        private string _ubicacion;
        public string Ubicacion
        {
            get => _ubicacion;
            set => SetProperty(ref _ubicacion, value);
        }

        private bool _requiereLote;
        public bool RequiereLote
        {
            get => _requiereLote;
            set => SetProperty(ref _requiereLote, value);
        }

        private bool _bitProducido;
        public bool BitProducido
        {
            get => _bitProducido;
            set => SetProperty(ref _bitProducido, value);
        }

        private int? _cantidadCompVariables;
        public int? CantidadCompVariables
        {
            get => _cantidadCompVariables;
            set => SetProperty(ref _cantidadCompVariables, value);
        }

        /// <summary>
        /// A second nullable condition-group id stored next to IntIdGrupoCondiciones; the two are
        /// kept separately and nothing here chooses between them.
        /// </summary>
        private int? _intIdGrupoCondicionesDelGrupo;
        public int? IntIdGrupoCondicionesDelGrupo
        {
            get => _intIdGrupoCondicionesDelGrupo;
            set => SetProperty(ref _intIdGrupoCondicionesDelGrupo, value);
        }

        /// <summary>
        /// Nullable, while EvvaRex_Tags.IdTag is a plain int, so null means no tag id is set rather
        /// than tag 0.
        /// </summary>
        private int? _idTagAdiciones;
        public int? IdTagAdiciones
        {
            get => _idTagAdiciones;
            set => SetProperty(ref _idTagAdiciones, value);
        }

        /// <summary>
        /// Defaults to false when an object is created without setting it, as every bool flag in
        /// this class does.
        /// </summary>
        private bool _esTarifaHospedaje;
        public bool EsTarifaHospedaje
        {
            get => _esTarifaHospedaje;
            set => SetProperty(ref _esTarifaHospedaje, value);
        }

        private bool _BitDescuentoComercialManual;
        public bool BitDescuentoComercialManual
        {
            get => _BitDescuentoComercialManual;
            set => SetProperty(ref _BitDescuentoComercialManual, value);
        }


        /// <summary>
        /// A List rather than an ICollection, and nothing here creates it, so it must be assigned
        /// before entries are added or the add throws a NullReferenceException.
        /// </summary>
        private List<EvvaRex_vw_ABH_SOA_FichatecnicaProduccion> _EvvaRex_vw_ABH_SOA_FichatecnicaProduccion;
        public virtual List<EvvaRex_vw_ABH_SOA_FichatecnicaProduccion> EvvaRex_vw_ABH_SOA_FichatecnicaProduccion
        {
            get => _EvvaRex_vw_ABH_SOA_FichatecnicaProduccion;
            set => SetProperty(ref _EvvaRex_vw_ABH_SOA_FichatecnicaProduccion, value);
        }

        /// <summary>
        /// A single object, not a collection, so at most one such entry is linked to a concept at a
        /// time; it is null until assigned.
        /// </summary>
        private Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables_Shared _Merlin_Movimientos_Produccion_ComponentesVariables;
        public Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables_Shared Merlin_Movimientos_Produccion_ComponentesVariables
        {
            get => _Merlin_Movimientos_Produccion_ComponentesVariables;
            set => SetProperty(ref _Merlin_Movimientos_Produccion_ComponentesVariables, value);
        }
    }
}
