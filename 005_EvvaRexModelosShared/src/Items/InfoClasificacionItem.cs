/*
 * Holds the classification of one item: its concept id and description, whether inventory is
 * controlled for it, and the group, line and class, each as an id with a description. The ids are
 * decimals, and every setter goes through SetProperty. Nothing checks that the levels belong to
 * each other.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Items
{
    public class InfoClasificacionItem : BaseModel
    {
        /// <summary>
        /// Concept id as a decimal, the same type that InformeImportarPrecios and InfoTotalizarItem
        /// use for NumIdConcepto.
        /// </summary>
        decimal _NumIdConcepto;
        string _StrDescripcionConcepto;
        /// <summary>
        /// Inventory-control flag of the concept, stored as given.
        /// </summary>
        bool _BitControlInventario;
        decimal _NumIdGrupoProducto;
        /// <summary>
        /// Its name has no level suffix, and the class links it to no particular id; read it only
        /// by how the filler sets it.
        /// </summary>
        string _StrDescripcion;
        decimal _NumIdLineaProducto;
        string _StrDescripcionLinea;
        /// <summary>
        /// The line and class levels each pair a decimal id with a description; since nothing ties
        /// them, a description can be null while its id is set.
        /// </summary>
        decimal _NumIdClaseProducto;
        string _StrDescripcionClase;

        public decimal NumIdConcepto
        {
            get
            {
                return _NumIdConcepto;
            }

            set
            {
                SetProperty(ref _NumIdConcepto, value);
            }
        }

        public string StrDescripcionConcepto
        {
            get
            {
                return _StrDescripcionConcepto;
            }

            set
            {
                SetProperty(ref _StrDescripcionConcepto, value);
            }
        }

        public bool BitControlInventario
        {
            get
            {
                return _BitControlInventario;
            }

            set
            {
                SetProperty(ref _BitControlInventario, value);
            }
        }

        public decimal NumIdGrupoProducto
        {
            get
            {
                return _NumIdGrupoProducto;
            }

            set
            {
                SetProperty(ref _NumIdGrupoProducto, value);
            }
        }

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

        public decimal NumIdLineaProducto
        {
            get
            {
                return _NumIdLineaProducto;
            }

            set
            {
                SetProperty(ref _NumIdLineaProducto, value);
            }
        }

        public string StrDescripcionLinea
        {
            get
            {
                return _StrDescripcionLinea;
            }

            set
            {
                SetProperty(ref _StrDescripcionLinea, value);
            }
        }

        public decimal NumIdClaseProducto
        {
            get
            {
                return _NumIdClaseProducto;
            }

            set
            {
                SetProperty(ref _NumIdClaseProducto, value);
            }
        }

        public string StrDescripcionClase
        {
            get
            {
                return _StrDescripcionClase;
            }

            set
            {
                SetProperty(ref _StrDescripcionClase, value);
            }
        }
    }
}
