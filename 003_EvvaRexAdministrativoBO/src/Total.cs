/*
 * Holds one labelled set of figures: the Etiqueta text plus the Contador, Valor and Cantidad
 * decimals. Every property write, including those made by the constructor, goes through
 * SetProperty inherited from BaseModel.
 */
using EvvaRex.Common.API;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Administrativo.BO
{
    public class Total : BaseModel
    {
        private string _Etiqueta;
        private decimal _Contador;
        private decimal _Valor;
        private decimal _Cantidad;

        /// <summary>
        /// Assigns the label and zeroes all three figures through the properties rather than the
        /// backing fields, so even these first values pass through SetProperty.
        /// </summary>
        public Total(string etiqueta)
        {
            Etiqueta = etiqueta;
            Contador = 0;
            Valor = 0;
            Cantidad = 0;
        }   
        
        public string Etiqueta 
        { 
            get 
            {
                return _Etiqueta;
            }
            set 
            { 
                SetProperty(ref _Etiqueta, value); 
            }
        }

        public decimal Contador
        {
            get
            {
                return _Contador;
            }
            set
            {
                SetProperty(ref _Contador, value);
            }
        }

        public decimal Valor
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
    }
}
