/*
 * Holds a key and value pair, an int key and a double value, both raising change notice through
 * SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Items
{
    public class StatPoint : BaseModel
    {
        int _Clave;
        double _Valor;

        public int Clave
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

        /// <summary>
        /// A double, so decimal totals such as those in ItemStats arrive here only through an
        /// explicit cast.
        /// </summary>
        public double Valor
        {
            get
            {
                return _Valor;
            }

            set
            {
                SetProperty(ref _Valor, value);
            }
        }
    }
}
