/*
 * Holds one item row read for import: its classification by name, codes, description, tax, brand,
 * unit of measure, four prices, quantity, cost and two flags. All values are kept as given, and
 * each setter goes through BaseModel.SetProperty; the class does no parsing, lookup or validation.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Items
{
    public class InfoBaseImportarItem : BaseModel
    {
        /// <summary>
        /// Text key of the row in the import; the class does not check that it is unique across
        /// rows.
        /// </summary>
        string _ImportKey;
        /// <summary>
        /// Clase, Linea and Grupo hold names as text, unlike InfoClasificacionItem, which carries
        /// numeric ids beside descriptions; nothing here turns these names into ids.
        /// </summary>
        string _Clase;
        string _Linea;
        string _Grupo;
        /// <summary>
        /// CodigoBarras, Referencia and CodigoUnico are three separate text codes; none is required
        /// or cross-checked here.
        /// </summary>
        string _CodigoBarras;
        string _Referencia;
        string _CodigoUnico;
        string _Descripcion;
        /// <summary>
        /// The tax kind is an int code and the rate a separate decimal; the class does not tie a
        /// rate to a kind, so each is set on its own.
        /// </summary>
        int _TipoImpuesto;
        decimal _TasaImpuesto;
        /// <summary>
        /// Marca and UnidadDeMedida are also names held as text.
        /// </summary>
        string _Marca;
        string _UnidadDeMedida;
        /// <summary>
        /// Precio1 to Precio4 are independent decimals, with no order or relation enforced among
        /// them; Precio2 is backed by the field _precio2.
        /// </summary>
        decimal _Precio1;
        decimal _precio2;
        decimal _Precio3;
        decimal _Precio4;
        /// <summary>
        /// Cantidad and Costo are stored as given, so a negative or zero value is accepted.
        /// </summary>
        decimal _Cantidad;
        decimal _Costo;
        /// <summary>
        /// Whether the prices already include tax; the class only stores the flag and leaves the
        /// prices unchanged.
        /// </summary>
        bool _ImpuestoIncluido;
        /// <summary>
        /// Stored per row; InfoClasificacionItem has its own BitControlInventario, and the two are
        /// not linked here.
        /// </summary>
        bool _Inventariable;

        public string ImportKey
        {
            get
            {
                return _ImportKey;
            }

            set
            {
                SetProperty(ref _ImportKey, value);
            }
        }

        public string Clase
        {
            get
            {
                return _Clase;
            }

            set
            {
                SetProperty(ref _Clase, value);
            }
        }

        public string Linea
        {
            get
            {
                return _Linea;
            }

            set
            {
                SetProperty(ref _Linea, value);
            }
        }

        public string Grupo
        {
            get
            {
                return _Grupo;
            }

            set
            {
                SetProperty(ref _Grupo, value);
            }
        }

        public string CodigoBarras
        {
            get
            {
                return _CodigoBarras;
            }

            set
            {
                SetProperty(ref _CodigoBarras, value);
            }
        }

        public string Referencia
        {
            get
            {
                return _Referencia;
            }

            set
            {
                SetProperty(ref _Referencia, value);
            }
        }

        public string CodigoUnico
        {
            get
            {
                return _CodigoUnico;
            }

            set
            {
                SetProperty(ref _CodigoUnico, value);
            }
        }

        public string Descripcion
        {
            get
            {
                return _Descripcion;
            }

            set
            {
                SetProperty(ref _Descripcion, value);
            }
        }

        public int TipoImpuesto
        {
            get
            {
                return _TipoImpuesto;
            }

            set
            {
                SetProperty(ref _TipoImpuesto, value);
            }
        }

        public decimal TasaImpuesto
        {
            get
            {
                return _TasaImpuesto;
            }

            set
            {
                SetProperty(ref _TasaImpuesto, value);
            }
        }

        public string Marca
        {
            get
            {
                return _Marca;
            }

            set
            {
                SetProperty(ref _Marca, value);
            }
        }

        public string UnidadDeMedida
        {
            get
            {
                return _UnidadDeMedida;
            }

            set
            {
                SetProperty(ref _UnidadDeMedida, value);
            }
        }

        public decimal Precio1
        {
            get
            {
                return _Precio1;
            }

            set
            {
                SetProperty(ref _Precio1, value);
            }
        }

        public decimal Precio2
        {
            get
            {
                return _precio2;
            }

            set
            {
                SetProperty(ref _precio2, value);
            }
        }

        public decimal Precio3
        {
            get
            {
                return _Precio3;
            }

            set
            {
                SetProperty(ref _Precio3, value);
            }
        }

        public decimal Precio4
        {
            get
            {
                return _Precio4;
            }

            set
            {
                SetProperty(ref _Precio4, value);
            }
        }

        public decimal Cantidad
        {
            get
            {
                return _Cantidad;
            }

            set
            {
                SetProperty(ref _Cantidad, value);
            }
        }

        public decimal Costo
        {
            get
            {
                return _Costo;
            }

            set
            {
                SetProperty(ref _Costo, value);
            }
        }

        public bool ImpuestoIncluido
        {
            get
            {
                return _ImpuestoIncluido;
            }

            set
            {
                SetProperty(ref _ImpuestoIncluido, value);
            }
        }

        public bool Inventariable
        {
            get
            {
                return _Inventariable;
            }

            set
            {
                SetProperty(ref _Inventariable, value);
            }
        }
    }
}
