/*
 * Data model for a guest registration: a room id, check-in date, expected and actual check-out
 * dates, the party ids for commercial terms and billing, a concept id, a quantity, a schedule id,
 * and creation and change audit fields. It also holds two collections, of Merlin_BR_Mesas and
 * EvvaRex_Hotel_RegistroHuesped_Detalle. Both are marked SQLite.Ignore, so they are in-memory
 * only. Three more stored properties are declared after the collections. Only the collections are
 * ignored by the mapping, so these three are mapped like the rest.
 */
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_Hotel_RegistroHuesped : BaseModel
    {
        private decimal _IdRegistroHuesped;
        private int _IntIdHabitacion;
        private DateTime _CheckInFecha;
        /// <summary>
        /// CheckOutFechaEsperada is required, but the actual CheckOutFecha is nullable. A null
        /// CheckOutFecha leaves a registration with only its planned departure.
        /// </summary>
        private DateTime _CheckOutFechaEsperada;
        private DateTime? _CheckOutFecha;
        /// <summary>
        /// Optional. Unlike NumIdTerceroFactura, which is a plain decimal, it can be null.
        /// </summary>
        private decimal? _NumIdTerceroCondicionesComerciales;
        private decimal _NumIdConcepto;
        private decimal _NumCantidad;
        /// <summary>
        /// Idhorario is a plain int, so it is 0 until assigned.
        /// </summary>
        private int _Idhorario;
        private decimal _NumIdTerceroFactura;
        private string _StrUsuarioCrea;
        /// <summary>
        /// The creation user and date are required, while the modification user can be null and the
        /// modification date is nullable. A row never edited has no modification values.
        /// </summary>
        private DateTime _DatfechaCrea;
        private string _StrUsuarioModifica;
        private DateTime? _DatFechaModifica;
        /// <summary>
        /// CheckOutFechaSolicitud is a nullable date kept apart from CheckOutFecha. Setting one
        /// does not set the other.
        /// </summary>
        private DateTime? _CheckOutFechaSolicitud;

        public EvvaRex_Hotel_RegistroHuesped()
        {
            // Both detail collections start empty on every new instance. Because they are ignored
            // by the mapping, a loaded row also keeps these empty lists until the caller fills
            // them.
            Merlin_BR_Mesas = new ObservableCollection<Merlin_BR_Mesas>();
            EvvaRex_Hotel_RegistroHuesped_Detalle = new ObservableCollection<EvvaRex_Hotel_RegistroHuesped_Detalle>();
        }
        public decimal IdRegistroHuesped { get => _IdRegistroHuesped; set => SetProperty(ref _IdRegistroHuesped, value); }
        public int IntIdHabitacion { get => _IntIdHabitacion; set => SetProperty(ref _IntIdHabitacion, value); }
        public DateTime CheckInFecha { get => _CheckInFecha; set => SetProperty(ref _CheckInFecha, value); }
        public DateTime CheckOutFechaEsperada { get => _CheckOutFechaEsperada; set => SetProperty(ref _CheckOutFechaEsperada, value); }
        public DateTime? CheckOutFecha { get => _CheckOutFecha; set => SetProperty(ref _CheckOutFecha, value); }
        public decimal? NumIdTerceroCondicionesComerciales { get => _NumIdTerceroCondicionesComerciales; set => SetProperty(ref _NumIdTerceroCondicionesComerciales, value); }
        public decimal NumIdConcepto { get => _NumIdConcepto; set => SetProperty(ref _NumIdConcepto, value); }
        public decimal NumCantidad { get => _NumCantidad; set => SetProperty(ref _NumCantidad, value); }
        public int Idhorario { get => _Idhorario; set => SetProperty(ref _Idhorario, value); }
        public decimal NumIdTerceroFactura { get => _NumIdTerceroFactura; set => SetProperty(ref _NumIdTerceroFactura, value); }
        public string StrUsuarioCrea { get => _StrUsuarioCrea; set => SetProperty(ref _StrUsuarioCrea, value); }
        public DateTime DatfechaCrea { get => _DatfechaCrea; set => SetProperty(ref _DatfechaCrea, value); }
        public string StrUsuarioModifica { get => _StrUsuarioModifica; set => SetProperty(ref _StrUsuarioModifica, value); }
        public DateTime? DatFechaModifica { get => _DatFechaModifica; set => SetProperty(ref _DatFechaModifica, value); }
        public DateTime? CheckOutFechaSolicitud { get => _CheckOutFechaSolicitud; set => SetProperty(ref _CheckOutFechaSolicitud, value); }

        private ObservableCollection<Merlin_BR_Mesas> _Merlin_BR_Mesas;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_BR_Mesas> Merlin_BR_Mesas
        {
            get => _Merlin_BR_Mesas;
            set => SetProperty(ref _Merlin_BR_Mesas, value);
        }

        private ObservableCollection<EvvaRex_Hotel_RegistroHuesped_Detalle> _EvvaRex_Hotel_RegistroHuesped_Detalle;
        [SQLite.Ignore]
        public virtual ObservableCollection<EvvaRex_Hotel_RegistroHuesped_Detalle> EvvaRex_Hotel_RegistroHuesped_Detalle
        {
            get => _EvvaRex_Hotel_RegistroHuesped_Detalle;
            set => SetProperty(ref _EvvaRex_Hotel_RegistroHuesped_Detalle, value);

        }
        /// <summary>
        /// Nullable, so it stays null unless set.
        /// </summary>
        private decimal? _NumIdTerceroFacturaEmpresa;
        public decimal? NumIdTerceroFacturaEmpresa { get => _NumIdTerceroFacturaEmpresa; set => SetProperty(ref _NumIdTerceroFacturaEmpresa, value); }
        /// <summary>
        /// A nullable bool, so it has three states: true, false, or null when unset.
        /// </summary>
        private bool? _BitCuentaMaestra;
        public bool? BitCuentaMaestra { get => _BitCuentaMaestra; set => SetProperty(ref _BitCuentaMaestra, value); }
        /// <summary>
        /// A free-form string with no format rule in this class.
        /// </summary>
        private string _StrIdDocumentoCheckIn;
        public string StrIdDocumentoCheckIn { get => _StrIdDocumentoCheckIn; set => SetProperty(ref _StrIdDocumentoCheckIn, value); }
    }
}
