/*
 * A bindable set of five money totals for a location: total, invoiced, pending invoicing, in cash
 * and pending collection. Each total is stored on its own through SetProperty, and the class
 * computes none of them. Any relation between them, such as total equals invoiced plus pending,
 * holds only if the caller sets the values that way.
 */
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Abh
{
    public class ResumenUbicacion : BaseModel
    {
        private decimal _ValorTotal;
        public decimal ValorTotal
        {
            get { return _ValorTotal; }
            set { SetProperty(ref _ValorTotal, value); }
        }
        private decimal _ValorFacturado;
        public decimal ValorFacturado
        {
            get { return _ValorFacturado; }
            set { SetProperty(ref _ValorFacturado, value); }
        }
        private decimal _ValorPorFacturar;
        public decimal ValorPorFacturar
        {
            get { return _ValorPorFacturar; }
            set { SetProperty(ref _ValorPorFacturar, value); }
        }
        private decimal _ValorEnCaja;
        public decimal ValorEnCaja
        {
            get { return _ValorEnCaja; }
            set { SetProperty(ref _ValorEnCaja,value); }
        }
        private decimal _ValorPorRecaudar;

        public decimal ValorPorRecaudar
        {
            get { return _ValorPorRecaudar; }
            set { SetProperty(ref _ValorPorRecaudar, value); }
        }
    }
}
