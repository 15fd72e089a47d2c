/*
 * Describes a payment method as a bindable record mapped by sqlite-net, with extra members for
 * image capture, shortcut navigation and tagging. Stored columns include the id, description,
 * boolean Bit* flags, bank and denomination texts, ordering, document and default-box ids and the
 * active flag; each member marked [Ignore] is left out of the table and lives only in memory. The
 * constructor pre-fills the three movement collections so they start empty rather than null.
 * Tagging members answer from this object's own data, while TagGrupos builds a fixed list of three
 * groups.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Imagenes;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_MediosPago : BaseModel, ICaptureImages, IEntity, IShortCut, IEtiquetable
    {

        /// <summary>
        /// Only the three movement collections are created here; Images, Etiquetas, Tags and
        /// FiltroGrupo start null, and Groups fills itself on first read.
        /// </summary>
        public Merlin_MediosPago()
        {
            Merlin_Movimientos = new ObservableCollection<Merlin_Movimientos>();
            Merlin_Movimientos_Caja = new ObservableCollection<Merlin_Movimientos_Caja>();
            Merlin_Movimientos_Caja_CteX_Det =
                new ObservableCollection<Merlin_Movimientos_Caja_CteX_Det>();
        }


        /// <summary>
        /// This and the next four properties are [Ignore], so their values exist only in memory and
        /// are not saved with the row; IntIdCaja is separate from the stored IdCajaPredeterminada.
        /// </summary>
        private int _IntIdCaja;
        [IgnoreAttribute]
        public int IntIdCaja
        {
            get
            {
                return _IntIdCaja;
            }
            set
            {
                SetProperty(ref _IntIdCaja, value);
            }
        }


        private decimal _NumValor;
        [IgnoreAttribute]
        public decimal NumValor
        {
            get
            {
                return _NumValor;
            }
            set
            {
                SetProperty(ref _NumValor, value);
            }
        }

        private string _strDetalle;
        [IgnoreAttribute]
        public string StrDetalle
        {
            get
            {
                return _strDetalle;
            }
            set
            {
                SetProperty(ref _strDetalle, value);
            }
        }


        private string _StrIdCr_Db;
        [IgnoreAttribute]
        public string StrIdCr_Db
        {
            get
            {
                return _StrIdCr_Db;
            }
            set
            {
                SetProperty(ref _StrIdCr_Db, value);
            }
        }


        private string _StrIdMedioPago;
        [IgnoreAttribute]
        public string StrIdMedioPago
        {
            get
            {
                return _StrIdMedioPago;
            }
            set
            {
                SetProperty(ref _StrIdMedioPago, value);
            }
        }

        /// <summary>
        /// Same value as DescripcionEntidad; both read StrDescripcionMedioPago on each access, so
        /// they follow it without storage of their own.
        /// </summary>
        public string Descripcion => StrDescripcionMedioPago;
        /// <summary>
        /// No initial value, so Images is null until assigned, unlike Groups.
        /// </summary>
        private ObservableCollection<ImageInfo> _Images;
        /// <summary>
        /// Define las imagenes editables del formulario
        /// </summary>
        [Ignore]
        public ObservableCollection<ImageInfo> Images
        {
            get
            {
                return _Images;
            }
            set
            {
                SetProperty(ref _Images, value);
            }
        }

        private ObservableCollection<GrupoDeImagenes> _Groups;
        /// <summary>
        /// Define las imagenes editables del formulario
        /// </summary>
        [Ignore]
        public ObservableCollection<GrupoDeImagenes> Groups
        {
            // Lazily built: the first read stores one group described as Icono listing
            // ImagenesEstandar.Icon, and later reads return that same instance; with no setter,
            // the group list can change only through the returned collection.
            get { return _Groups ??= new ObservableCollection<GrupoDeImagenes>(new List<GrupoDeImagenes>{
                    new GrupoDeImagenes{Descripcion = "Icono", Imagenes = new List<ImagenesEstandar> {ImagenesEstandar.Icon } }
                }); }
        }

        private string _ShortCut;
        /// <summary>
        /// ShortCut para navegar dentro del sistema el nickname es @
        /// </summary>
        public string ShortCut
        {
            get => _ShortCut;
            set => SetProperty(ref _ShortCut, value);
        }


        private int _IntIdmedioPago;

        /// <summary>
        /// Key of the payment method; TagIdEntidad boxes this value and KeyName spells its name as
        /// a literal, so renaming the property requires changing that string too.
        /// </summary>
        public int IntIdmedioPago
        {
            get => _IntIdmedioPago;
            set => SetProperty(ref _IntIdmedioPago, value);
        }


        private string _StrDescripcionMedioPago;

        public string StrDescripcionMedioPago
        {
            get => _StrDescripcionMedioPago;
            set => SetProperty(ref _StrDescripcionMedioPago, value);
        }


        private bool _BitDebito;

        /// <summary>
        /// The Bit* flags are independent booleans, all false on a new instance; nothing here keeps
        /// them mutually exclusive, so BitDebito and BitCredito can both be true.
        /// </summary>
        public bool BitDebito
        {
            get => _BitDebito;
            set => SetProperty(ref _BitDebito, value);
        }


        private bool _BitCredito;

        public bool BitCredito
        {
            get => _BitCredito;
            set => SetProperty(ref _BitCredito, value);
        }


        private bool _BitEfectivo;

        public bool BitEfectivo
        {
            get => _BitEfectivo;
            set => SetProperty(ref _BitEfectivo, value);
        }


        private bool _BitCheque;

        public bool BitCheque
        {
            get => _BitCheque;
            set => SetProperty(ref _BitCheque, value);
        }


        private bool _BitConsignacion;

        public bool BitConsignacion
        {
            get => _BitConsignacion;
            set => SetProperty(ref _BitConsignacion, value);
        }


        private bool _BitCapturaBanco;

        public bool BitCapturaBanco
        {
            get => _BitCapturaBanco;
            set => SetProperty(ref _BitCapturaBanco, value);
        }


        private string _StrCodigoBanco;

        public string StrCodigoBanco
        {
            get => _StrCodigoBanco;
            set => SetProperty(ref _StrCodigoBanco, value);
        }


        private string _StrCuentaBancariaDestino;

        public string StrCuentaBancariaDestino
        {
            get => _StrCuentaBancariaDestino;
            set => SetProperty(ref _StrCuentaBancariaDestino, value);
        }


        private bool _BitCapturaDetalle;

        public bool BitCapturaDetalle
        {
            get => _BitCapturaDetalle;
            set => SetProperty(ref _BitCapturaDetalle, value);
        }


        private bool _BitTieneDenominaciones;

        public bool BitTieneDenominaciones
        {
            get => _BitTieneDenominaciones;
            set => SetProperty(ref _BitTieneDenominaciones, value);
        }


        private string _StrDeNominaciones;

        /// <summary>
        /// Plain text that this class does not parse, and nothing here checks it against
        /// BitTieneDenominaciones.
        /// </summary>
        public string StrDeNominaciones
        {
            get => _StrDeNominaciones;
            set => SetProperty(ref _StrDeNominaciones, value);
        }


        private bool _BitPredeterminadoTraslados;

        public bool BitPredeterminadoTraslados
        {
            get => _BitPredeterminadoTraslados;
            set => SetProperty(ref _BitPredeterminadoTraslados, value);
        }


        private int _IntOrdenPos;

        public int IntOrdenPos
        {
            get => _IntOrdenPos;
            set => SetProperty(ref _IntOrdenPos, value);
        }


        private int? _IntIdDocumento;

        public int? IntIdDocumento
        {
            get => _IntIdDocumento;
            set => SetProperty(ref _IntIdDocumento, value);
        }


        private string _ImageSet;

        public string ImageSet
        {
            get => _ImageSet;
            set => SetProperty(ref _ImageSet, value);
        }


        /// <summary>
        /// Defaults to false, so a new instance is inactive until Activo is set.
        /// </summary>
        private bool _Activo;

        public bool Activo
        {
            get => _Activo;
            set => SetProperty(ref _Activo, value);
        }


        /// <summary>
        /// Nullable: null means no default box id is stored; kept separate from the in-memory
        /// IntIdCaja above.
        /// </summary>
        private int? _IdCajaPredeterminada;

        public int? IdCajaPredeterminada
        {
            get => _IdCajaPredeterminada;
            set => SetProperty(ref _IdCajaPredeterminada, value);
        }


        /// <summary>
        /// Created in the constructor, but nothing in the setter rejects null, so code that
        /// replaces a collection can leave it null.
        /// </summary>
        private ObservableCollection<Merlin_Movimientos> _Merlin_Movimientos;
        [IgnoreAttribute]
        public virtual ObservableCollection<Merlin_Movimientos> Merlin_Movimientos
        {
            get => _Merlin_Movimientos;
            set => SetProperty(ref _Merlin_Movimientos, value);
        }


        private ObservableCollection<Merlin_Movimientos_Caja> _Merlin_Movimientos_Caja;
        [IgnoreAttribute]
        public virtual ObservableCollection<Merlin_Movimientos_Caja> Merlin_Movimientos_Caja
        {
            get => _Merlin_Movimientos_Caja;
            set => SetProperty(ref _Merlin_Movimientos_Caja, value);
        }


        private ObservableCollection<Merlin_Movimientos_Caja_CteX_Det> _Merlin_Movimientos_Caja_CteX_Det;
        [IgnoreAttribute]
        public virtual ObservableCollection<Merlin_Movimientos_Caja_CteX_Det> Merlin_Movimientos_Caja_CteX_Det
        {
            get => _Merlin_Movimientos_Caja_CteX_Det;
            set => SetProperty(ref _Merlin_Movimientos_Caja_CteX_Det, value);
        }

        /// <summary>
        /// Boxes IntIdmedioPago on each read, so consumers get an object and see id changes on the
        /// next read.
        /// </summary>
        [Ignore]
        public object TagIdEntidad => IntIdmedioPago;

        [Ignore]
        public List<EvvaRexTagsGroups> FiltroGrupo { get; set; }

        /// <summary>
        /// Literal that matches the type name; renaming the class requires updating this string by
        /// hand.
        /// </summary>
        [Ignore]
        public string ClassName => "Merlin_MediosPago";

        [Ignore]
        public string KeyName => "IntIdmedioPago";

        /// <summary>
        /// Casts the enum member to int, so the value is that member's underlying number.
        /// </summary>
        [Ignore]
        public int TagTipoEntidad => (int)TipoEntidadEtiquetable.Merlin_MediosPago;

        [Ignore]
        public string DescripcionEntidad => StrDescripcionMedioPago;

        [Ignore]
        public string Titulo => "Medio de Pago";

        [Ignore]
        public bool LockQueryTags { get; set; }
        [Ignore]
        public List<EvvaRex_Tags> Tags { get; set; }

        private ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas> _Etiquetas;
        [Ignore]
        public ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas> Etiquetas
        {
            get => _Etiquetas;
            set => SetProperty(ref _Etiquetas, value);
        }

        /// <summary>
        /// Expression-bodied, so each read builds a new collection with three new groups, and edits
        /// made to a returned collection are lost on the next read. All three set CanUserAddNew to
        /// false and pair an expected count with a Multiplicidad operator: group 15 expects 1 with
        /// "=", and group 46 expects 0 with "+".
        /// </summary>
        [Ignore]
        public ObservableCollection<EvvaRex_GrupoTag> TagGrupos =>
            new ObservableCollection<EvvaRex_GrupoTag>()
            {
                new EvvaRex_GrupoTag()
                {
                    IdGrupoTag = 15,
                        CanUserAddNew = false,
                    NombreGrupoTag = "FACE Medios de pago",
                    CantidadEsperada = 1,
                    Multiplicidad = "="
                },
                new EvvaRex_GrupoTag()
                {
                    IdGrupoTag = 46,
                        CanUserAddNew = false,
                    NombreGrupoTag = "Medios de pago Decreto 682 2020 Dia sin iva",
                    CantidadEsperada = 0,
                    Multiplicidad = "+"
                },
                new EvvaRex_GrupoTag()
                {
                    IdGrupoTag = 60,
                        CanUserAddNew = false,
                    NombreGrupoTag = "Medios de Pago Nómina Electrónica",
                    CantidadEsperada = 1,
                    Multiplicidad = "<="
                }
            };
    }
}
