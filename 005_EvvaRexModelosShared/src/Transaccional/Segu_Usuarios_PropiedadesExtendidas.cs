/*
 * Extends a user record with display data (user name, full name, image link, photo bytes), the
 * simple and complex access codes, IP restriction settings, two timeouts, and the NumIdUsuario and
 * NumIdTercero ids. It also has client-side links to a contract and to the user's group
 * memberships. Properties are backing-field pairs whose setters pass the field by reference to
 * SetProperty from BaseModel. Members marked SQLite.Ignore are left out of the sqlite-net table
 * mapping, and the constructor starts the membership list empty.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Segu_Usuarios_PropiedadesExtendidas : BaseModel
    {
        public Segu_Usuarios_PropiedadesExtendidas()
        {
            // Creating the segu_usuarios_grupo collection here means a new instance can be
            // iterated or added to without a null check. Merlin_Contratos has no such default and
            // stays null until assigned.
            segu_usuarios_grupo = new ObservableCollection<segu_usuarios_grupo>();
        }

        private string _ConfirmaCodigoAccesoSimple;
        /// <summary>
        /// Confirmación de código de acceso para el acceso simple
        /// </summary>
        public string ConfirmaCodigoAccesoSimple
        {
            get => _ConfirmaCodigoAccesoSimple;
            set => SetProperty(ref _ConfirmaCodigoAccesoSimple, value);
        }

        string _StrUsuario;
        public string StrUsuario { get => _StrUsuario; set => SetProperty(ref _StrUsuario, value); }

        string _StrLinkImage;
        public string StrLinkImage { get => _StrLinkImage; set => SetProperty(ref _StrLinkImage, value); }

        string _StrNombreCompleto;
        public string StrNombreCompleto { get => _StrNombreCompleto; set => SetProperty(ref _StrNombreCompleto, value); }


        /// <summary>
        /// NumIdTercero is nullable, so a user need not have one. NumIdUsuario defaults to 0 when
        /// not assigned.
        /// </summary>
        decimal? _NumIdTercero;
        public decimal? NumIdTercero { get => _NumIdTercero; set => SetProperty(ref _NumIdTercero, value); }

        decimal _NumIdUsuario;
        public decimal NumIdUsuario { get => _NumIdUsuario; set => SetProperty(ref _NumIdUsuario, value); }

        string _StrCodigoAccesoSimple;
        public string StrCodigoAccesoSimple { get => _StrCodigoAccesoSimple; set => SetProperty(ref _StrCodigoAccesoSimple, value); }


        //solo para clientes - SQLite
        private Merlin_Contratos _Merlin_Contratos;
        [SQLite.Ignore]
        public virtual Merlin_Contratos Merlin_Contratos { get => _Merlin_Contratos; set => SetProperty(ref _Merlin_Contratos, value); }


        private ObservableCollection<segu_usuarios_grupo> _segu_usuarios_grupo;
        [SQLite.Ignore]
        public virtual ObservableCollection<segu_usuarios_grupo> segu_usuarios_grupo
        {
            get => _segu_usuarios_grupo;
            set => SetProperty(ref _segu_usuarios_grupo, value);
        }

        /// <summary>
        /// UsrAplicaRestriccionIp and UsrRestriccionesIp are stored separately. The class neither
        /// parses the restriction string nor keeps it in step with the switch.
        /// </summary>
        private bool _UsrAplicaRestriccionIp;
        public bool UsrAplicaRestriccionIp { get => _UsrAplicaRestriccionIp; set => SetProperty(ref _UsrAplicaRestriccionIp, value); }
        private string _UsrRestriccionesIp;
        public string UsrRestriccionesIp { get => _UsrRestriccionesIp; set => SetProperty(ref _UsrRestriccionesIp, value); }
        private string _IpTelefono;
        public string IpTelefono { get => _IpTelefono; set => SetProperty(ref _IpTelefono, value); }
        /// <summary>
        /// TimeOutInicial and TimeOutFacturacion are plain ints with no unit or range enforced
        /// here, and both are 0 when unassigned.
        /// </summary>
        private int _TimeOutInicial;
        public int TimeOutInicial { get => _TimeOutInicial; set => SetProperty(ref _TimeOutInicial, value); }
        private int _TimeOutFacturacion;
        public int TimeOutFacturacion { get => _TimeOutFacturacion; set => SetProperty(ref _TimeOutFacturacion, value); }
        private string _StrUsuarioCreacion;
        public string StrUsuarioCreacion { get => _StrUsuarioCreacion; set => SetProperty(ref _StrUsuarioCreacion, value); }
        private string _StrCodigoAccesoComplejo;
        public string StrCodigoAccesoComplejo { get => _StrCodigoAccesoComplejo; set => SetProperty(ref _StrCodigoAccesoComplejo, value); }
        private byte[] _StrFotoUsuario;
        public byte[] StrFotoUsuario { get => _StrFotoUsuario; set => SetProperty(ref _StrFotoUsuario, value); }
        /// <summary>
        /// The photo as the viewer shows it, made from StrFotoUsuario; not stored.
        /// </summary>
        [SQLite.Ignore]
        public string StrFotoUsuarioVisor { get => _StrFotoUsuarioVisor; set => SetProperty(ref _StrFotoUsuarioVisor, value); }
        private string _StrFotoUsuarioVisor;
    }
}
