/*
 * Labeled accumulator with three decimal figures: Contador, Valor and Cantidad.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Demanda {
    public class Total : BaseModel {

        /// <summary>
        /// The only constructor: it requires the label and sets all three figures to zero through
        /// their setters, so a new Total never starts from any other value.
        /// </summary>
        public Total(string etiqueta)  {
            Etiqueta = etiqueta;
            Contador = decimal.Zero;
            Valor = decimal.Zero;
            Cantidad = decimal.Zero;
        }

        /// <summary>
        /// Changing Etiqueta later does not reset the figures.
        /// </summary>
        string _Etiqueta;
        public string Etiqueta {
            get { return _Etiqueta; }
            set {
                SetProperty(ref _Etiqueta, value);
            }
        }

        decimal _Contador;
        public decimal Contador {
            get { return _Contador; }
            set {
                SetProperty(ref _Contador, value);
            }
        }

        decimal _Valor;
        public decimal Valor {
            get { return _Valor; }
            set {
                SetProperty(ref _Valor, value);
            }
        }

        decimal _Cantidad;
        public decimal Cantidad {
            get { return _Cantidad; }
            set {
                SetProperty(ref _Cantidad, value);
            }
        }

    }
}
