/*
 * Presents a person or entity with a name, search text, role flags and a contract id, and
 * implements ISearchable so generic search code can read a key and a display text from it. Key and
 * DisplayField are read-through views of NumIdContrato and StrSearchKey whose setters discard the
 * value, so the search identity can only change through those two properties. The role flags are
 * independent bools, so one row can be, for example, both client and supplier.
 */
using EvvaRex.Common.Interfaces;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_vw_TercerosInfoBasica : BaseModel, ISearchable
    {
        // ISearchable: the key and text of the search (KeyField and SearchField of 041's BusquedaTerceros).
        public object Key { get => NumIdContrato; set { } }
        /// <summary>
        /// Returns StrSearchKey only: StrNombreUsuario and StrSearchKeyPhoneDir are not exposed
        /// through ISearchable, and a call to this setter is silently ignored.
        /// </summary>
        public string DisplayField { get => StrSearchKey; set { } }
        private string _StrNombreUsuario;
        public string StrNombreUsuario
        {
            get { return _StrNombreUsuario; }
            set { SetProperty(ref _StrNombreUsuario, value, "StrNombreUsuario"); }
        }
        private string _StrSearchKeyPhoneDir;
        public string StrSearchKeyPhoneDir
        {
            get { return _StrSearchKeyPhoneDir; }
            set { SetProperty(ref _StrSearchKeyPhoneDir, value, "StrSearchKeyPhoneDir"); }
        }
        private string _StrSearchKey;
        public string StrSearchKey
        {
            get { return _StrSearchKey; }
            set { SetProperty(ref _StrSearchKey, value, "StrSearchKey"); }
        }
        private bool _BitCliente;
        public bool BitCliente
        {
            get { return _BitCliente; }
            set { SetProperty(ref _BitCliente, value, "BitCliente"); }
        }
        private bool _BitProveedor;
        public bool BitProveedor
        {
            get { return _BitProveedor; }
            set { SetProperty(ref _BitProveedor, value, "BitProveedor"); }
        }
        private bool _BitEmpleado;
        public bool BitEmpleado
        {
            get { return _BitEmpleado; }
            set { SetProperty(ref _BitEmpleado, value, "BitEmpleado"); }
        }
        private bool _BitVendedor;
        public bool BitVendedor
        {
            get { return _BitVendedor; }
            set { SetProperty(ref _BitVendedor, value, "BitVendedor"); }
        }
        /// <summary>
        /// Backs Key, whose getter boxes this decimal into a new object on each read, so keys must
        /// be compared with Equals, because == on two object references compares identity.
        /// </summary>
        private decimal _NumIdContrato;
        public decimal NumIdContrato
        {
            get { return _NumIdContrato; }
            set { SetProperty(ref _NumIdContrato, value, "NumIdContrato"); }
        }
        private bool _BitAseguradora;
        public bool BitAseguradora
        {
            get { return _BitAseguradora; }
            set { SetProperty(ref _BitAseguradora, value, "BitAseguradora"); }
        }
        private bool _BitPaciente;
        public bool BitPaciente
        {
            get { return _BitPaciente; }
            set { SetProperty(ref _BitPaciente, value, "BitPaciente"); }
        }
        private string _StrDireccionEstructurada;
        public string StrDireccionEstructurada
        {
            get { return _StrDireccionEstructurada; }
            set { SetProperty(ref _StrDireccionEstructurada, value, "StrDireccionEstructurada"); }
        }
    }
}
