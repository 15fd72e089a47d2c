/*
 * Model for one detail line, holding two Merlin_ConceptosFacturacion references and a set of
 * decimal amounts and period counts, each written through BaseModel's SetProperty. Nothing here
 * derives one amount from another, so values such as CantidadLiquidar or PeriodosAlquilerLiquidar
 * hold whatever the caller computed and stored.
 */
namespace EvvaRex.Modelos.Shared.Demanda
{
    using Shared.Base;
    using EvvaRex.Modelos.Shared.Transaccional;
    public class InfoLiquidarAlquiler : BaseModel
    {
        /// <summary>
        /// Both item references start null until assigned.
        /// </summary>
        Merlin_ConceptosFacturacion _ItemAlquiler;
        public Merlin_ConceptosFacturacion ItemAlquiler
        {
            get { return _ItemAlquiler; }
            set { SetProperty(ref _ItemAlquiler,value); }
        }

        Merlin_ConceptosFacturacion _ItemActivoFijo;
        public Merlin_ConceptosFacturacion ItemActivoFijo
        {
            get { return _ItemActivoFijo; }
            set { SetProperty(ref _ItemActivoFijo,value); }
        }

        /// <summary>
        /// All decimal fields default to 0 until set. No setter clamps or validates, so negative
        /// values and amounts above CantidadAlquilada are stored as given.
        /// </summary>
        decimal _CantidadAlquilada;
        public decimal CantidadAlquilada
        {
            get { return _CantidadAlquilada; }
            set { SetProperty(ref _CantidadAlquilada,value); }
        }

        decimal _PeridosAlquiler;
        public decimal PeridosAlquiler
        {
            get { return _PeridosAlquiler; }
            set { SetProperty(ref _PeridosAlquiler,value); }
        }

        decimal _CantidadLiquidadaAnterior;
        public decimal CantidadLiquidadaAnterior
        {
            get { return _CantidadLiquidadaAnterior; }
            set { SetProperty(ref _CantidadLiquidadaAnterior,value); }
        }

        decimal _CantidadLiquidar;
        public decimal CantidadLiquidar
        {
            get { return _CantidadLiquidar; }
            set { SetProperty(ref _CantidadLiquidar,value); }
        }

        decimal _PeriodosAlquilerLiquidar;
        public decimal PeriodosAlquilerLiquidar
        {
            get { return _PeriodosAlquilerLiquidar; }
            set { SetProperty(ref _PeriodosAlquilerLiquidar,value); }
        }

        /// <summary>
        /// Each Anterior field sits beside its current counterpart as a separate value; neither is
        /// updated when the other changes.
        /// </summary>
        decimal _CantidadAveriasAnterior;
        public decimal CantidadAveriasAnterior
        {
            get { return _CantidadAveriasAnterior; }
            set { SetProperty(ref _CantidadAveriasAnterior, value); }
        }

        decimal _CantidadAverias;
        public decimal CantidadAverias
        {
            get { return _CantidadAverias; }
            set { SetProperty(ref _CantidadAverias,value); }
        }

        /// <summary>
        /// Stored independently of the quantities above; nothing here multiplies it with them or
        /// checks it against them.
        /// </summary>
        decimal _NumValorFacturacionDigitado;
        public decimal NumValorFacturacionDigitado
        {
            get { return _NumValorFacturacionDigitado; }
            set { SetProperty(ref _NumValorFacturacionDigitado,value); }
        }
    }
}
