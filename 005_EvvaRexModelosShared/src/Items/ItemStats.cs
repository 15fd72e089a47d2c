/*
 * Holds one aggregate of item billing: a quantity and a billed value, tagged by day, week, month,
 * bimester, quarter and year ids, by group, line and class names, and by a text key. Every
 * property raises change notice through SetProperty. The class neither sums nor checks anything.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Items
{
    public class ItemStats : BaseModel
    {
        /// <summary>
        /// Quantity and billed value are decimals, while StatPoint keeps its value as a double, so
        /// moving a total there needs an explicit cast and may lose digits.
        /// </summary>
        decimal _NumCantidad;
        decimal _NumValorFacturacion;
        /// <summary>
        /// The six period ids are independent ints; nothing checks that one agrees with another,
        /// for example IntIdMes with IntIdTrimestre, or that any falls in a range.
        /// </summary>
        int _IntIdDia;
        int _IntIdBimestre;
        int _IntIdTrimestre;
        int _IntIdSemana;
        int _IntIdMes;
        int _IntIdYear;
        /// <summary>
        /// Grupo, Linea and Clase hold names as text, as in InfoBaseImportarItem, not ids.
        /// </summary>
        string _Grupo;
        string _Linea;
        string _Clase;
        /// <summary>
        /// A text key, unlike StatPoint.Clave, which is an int; turning one into the other needs a
        /// parse.
        /// </summary>
        string _Clave;

        public decimal NumCantidad
        {
            get
            {
                return _NumCantidad;
            }

            set
            {
                SetProperty(ref _NumCantidad, value);
            }
        }

        public decimal NumValorFacturacion
        {
            get
            {
                return _NumValorFacturacion;
            }

            set
            {
                SetProperty(ref _NumValorFacturacion, value);
            }
        }

        public int IntIdDia
        {
            get
            {
                return _IntIdDia;
            }

            set
            {
                SetProperty(ref _IntIdDia, value);
            }
        }

        public int IntIdBimestre
        {
            get
            {
                return _IntIdBimestre;
            }

            set
            {
                SetProperty(ref _IntIdBimestre, value);
            }
        }

        public int IntIdTrimestre
        {
            get
            {
                return _IntIdTrimestre;
            }

            set
            {
                SetProperty(ref _IntIdTrimestre, value);
            }
        }

        public int IntIdSemana
        {
            get
            {
                return _IntIdSemana;
            }

            set
            {
                SetProperty(ref _IntIdSemana, value);
            }
        }

        public int IntIdMes
        {
            get
            {
                return _IntIdMes;
            }

            set
            {
                SetProperty(ref _IntIdMes, value);
            }
        }

        public int IntIdYear
        {
            get
            {
                return _IntIdYear;
            }

            set
            {
                SetProperty(ref _IntIdYear, value);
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

        public string Clave
        {
            get
            {
                return _Clave;
            }

            set
            {
                SetProperty(ref _Clave, value);
            }
        }
    }
}
