/*
 * Holds one subtotal line with two ordering numbers, a description, a decimal value and two string
 * values; every property writes through the inherited SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Printing
{
    public class Subtotal : BaseModel
    {
        /// <summary>
        /// Orden and OrdenLogico are separate ints; nothing here derives one from the other or
        /// checks for duplicates.
        /// </summary>
        int _Orden;
        public int Orden 
        {
            get
            {
                return _Orden;
            }
            set
            {
                SetProperty(ref _Orden, value);
            }
        }

        int _OrdenLogico;

        public int OrdenLogico
        {
            get
            {
                return _OrdenLogico;
            }
            set
            {
                SetProperty(ref _OrdenLogico, value);
            }
        }

        string _Descripcion;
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

        /// <summary>
        /// The only numeric value in the class.
        /// </summary>
        decimal _ValorMonTran;
        public decimal ValorMonTran 
        { 
            get
            {
                return _ValorMonTran;
            }
            set
            {
                SetProperty(ref _ValorMonTran, value);
            }
        }

        /// <summary>
        /// Held as a string, unlike the decimal ValorMonTran; no conversion between them happens
        /// here.
        /// </summary>
        string _ValorMonLocal;
        public string ValorMonLocal { get
            {
                return _ValorMonLocal;
            }
            set
            {
                SetProperty(ref _ValorMonLocal, value);
            }
        }

        /// <summary>
        /// Another free string, independent of both values above.
        /// </summary>
        string _ValorTexto;
        public string ValorTexto { get
            {
                return _ValorTexto;
            }
            set
            {
                SetProperty(ref _ValorTexto, value);
            }
        }
    }    
}
