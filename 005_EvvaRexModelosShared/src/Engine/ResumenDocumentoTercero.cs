/*
 * Summary of the third party on a document: contract id and contract number, the user's NIT and
 * name, sector name and address. ResumenDocumento.Tercero holds it. ResumenDocumento also stores
 * its own NumIdContrato, a separate field that can differ from this one if only one of them is
 * set.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Engine
{
    public class ResumenDocumentoTercero : BaseModel
    {
        /// <summary>
        /// Contract id. It is stored apart from NumContratoNumero, and nothing here derives one
        /// from the other.
        /// </summary>
        private decimal _NumIdContrato;
        public decimal NumIdContrato
        {
            get
            {
                return _NumIdContrato;
            }
            set
            {
                SetProperty(ref _NumIdContrato, value);
            }
        }

        private decimal _NumContratoNumero;
        public decimal NumContratoNumero
        {
            get
            {
                return _NumContratoNumero;
            }
            set
            {
                SetProperty(ref _NumContratoNumero, value);
            }
        }

        /// <summary>
        /// Held as a string, so leading zeros and separators stay as given.
        /// </summary>
        private string _StrNitUsuario;
        public string StrNitUsuario
        {
            get
            {
                return _StrNitUsuario;
            }
            set
            {
                SetProperty(ref _StrNitUsuario, value);
            }
        }

        private string _StrNombreUsuario;
        public string StrNombreUsuario
        {
            get
            {
                return _StrNombreUsuario;
            }
            set
            {
                SetProperty(ref _StrNombreUsuario, value);
            }
        }

        private string _StrNombreSector;
        public string StrNombreSector
        {
            get => _StrNombreSector;
            set => SetProperty(ref _StrNombreSector, value);
        }

        private string _StrDireccion;
        public string StrDireccion
        {
            get => _StrDireccion;
            set => SetProperty(ref _StrDireccion, value);
        }
    }
}
