/*
 * Holds one line of a price-change proposal for an item in a price list: old and new cost, tax
 * parameters, profit margin, a suggested price and the current price. Every value is stored as set
 * through SetProperty. The suggested price is not computed here, so it changes only when assigned.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Items
{
    public class InfoCambioPrecio : BaseModel
    {
        decimal _IdItem;
        string _NombreItem;
        string _NombreLista;
        /// <summary>
        /// The two costs are stored side by side; the class neither compares them nor rejects equal
        /// values.
        /// </summary>
        decimal _CostoAnterior;
        decimal _CostoActual;
        /// <summary>
        /// Percentage taxes and fixed taxes are held apart, one as a rate and one as an amount,
        /// because a rate scales with the price while a fixed amount does not.
        /// </summary>
        decimal _TasaImpuestosPorcentuales;
        decimal _ValorImpuestosFijos;
        /// <summary>
        /// A margin held as a percentage; the class does not state whether it applies to cost or to
        /// price.
        /// </summary>
        decimal _PorcentajeUtilidad;
        decimal _PrecioSugerido;
        decimal _PrecioActual;
        bool _ImpuestoIncluido;

        public decimal IdItem
        {
            get
            {
                return _IdItem;
            }

            set
            {
                SetProperty(ref _IdItem, value);
            }
        }

        public string NombreItem
        {
            get
            {
                return _NombreItem;
            }

            set
            {
                SetProperty(ref _NombreItem, value);
            }
        }

        public string NombreLista
        {
            get
            {
                return _NombreLista;
            }

            set
            {
                SetProperty(ref _NombreLista, value);
            }
        }

        public decimal CostoAnterior
        {
            get
            {
                return _CostoAnterior;
            }

            set
            {
                SetProperty(ref _CostoAnterior, value);
            }
        }

        public decimal CostoActual
        {
            get
            {
                return _CostoActual;
            }

            set
            {
                SetProperty(ref _CostoActual, value);
            }
        }

        public decimal TasaImpuestosPorcentuales
        {
            get
            {
                return _TasaImpuestosPorcentuales;
            }

            set
            {
                SetProperty(ref _TasaImpuestosPorcentuales, value);
            }
        }

        public decimal ValorImpuestosFijos
        {
            get
            {
                return _ValorImpuestosFijos;
            }

            set
            {
                SetProperty(ref _ValorImpuestosFijos, value);
            }
        }

        public decimal PorcentajeUtilidad
        {
            get
            {
                return _PorcentajeUtilidad;
            }

            set
            {
                SetProperty(ref _PorcentajeUtilidad, value);
            }
        }

        /// <summary>
        /// Stored value only; a change to cost, taxes or margin leaves it as it was until it is set
        /// again.
        /// </summary>
        public decimal PrecioSugerido
        {
            get
            {
                return _PrecioSugerido;
            }

            set
            {
                SetProperty(ref _PrecioSugerido, value);
            }
        }

        public decimal PrecioActual
        {
            get
            {
                return _PrecioActual;
            }

            set
            {
                SetProperty(ref _PrecioActual, value);
            }
        }

        /// <summary>
        /// Whether the prices include tax; the flag is only stored here.
        /// </summary>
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
    }
}
