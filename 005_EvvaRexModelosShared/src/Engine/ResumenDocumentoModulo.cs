/*
 * Summary of the module a document belongs to: numeric id, code, description, short name, the name
 * of the document manager's movement table, the control mode, and flags for affecting inventory,
 * applying to purchases and handling purchase remittances. ResumenDocumento.Modulo holds it. It
 * only reports these settings, and no code here acts on the flags.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Engine
{
    public class ResumenDocumentoModulo : BaseModel
    {
        /// <summary>
        /// A plain int, whereas ResumenDocumento.IntIdModulo uses the Modules enum.
        /// </summary>
        private int _IntIdModulo;
        public int IntIdModulo
        {
            get
            {
                return _IntIdModulo;
            }
            set
            {
                SetProperty(ref _IntIdModulo, value);
            }
        }

        private string _StrCodigo;
        public string StrCodigo
        {
            get
            {
                return _StrCodigo;
            }
            set
            {
                SetProperty(ref _StrCodigo, value);
            }
        }

        private string _StrDescripcion;
        public string StrDescripcion
        {
            get
            {
                return _StrDescripcion;
            }
            set
            {
                SetProperty(ref _StrDescripcion, value);
            }
        }

        /// <summary>
        /// A table name held as a string. This class does not check it against any schema.
        /// </summary>
        private string _DocMgr_TablaMovimiento;
        public string DocMgr_TablaMovimiento
        {
            get
            {
                return _DocMgr_TablaMovimiento;
            }
            set
            {
                SetProperty(ref _DocMgr_TablaMovimiento, value);
            }
        }

        private string _NombreCorto;
        public string NombreCorto
        {
            get
            {
                return _NombreCorto;
            }
            set
            {
                SetProperty(ref _NombreCorto, value);
            }
        }

        private string _StrModoControlDocumental;
        public string StrModoControlDocumental
        {
            get
            {
                return _StrModoControlDocumental;
            }
            set
            {
                SetProperty(ref _StrModoControlDocumental, value);
            }
        }

        /// <summary>
        /// All three flags default to false, so a summary filled without them reads as not
        /// affecting inventory or purchases.
        /// </summary>
        private bool _BitAfectaInventario;
        public bool BitAfectaInventario
        {
            get
            {
                return _BitAfectaInventario;
            }
            set
            {
                SetProperty(ref _BitAfectaInventario, value);
            }
        }

        private bool _BitAplicaCompras;
        public bool BitAplicaCompras
        {
            get
            {
                return _BitAplicaCompras;
            }
            set
            {
                SetProperty(ref _BitAplicaCompras, value);
            }
        }

        private bool _BitRemisionesCompras;
        public bool BitRemisionesCompras
        {
            get
            {
                return _BitRemisionesCompras;
            }
            set
            {
                SetProperty(ref _BitRemisionesCompras, value);
            }
        }


    }
}
