/*
 * A bindable pre-invoice summary that keeps ValorAPagar derived from the amounts it holds. The
 * constructor subscribes the instance to its own PropertyChanged, and each notification recomputes
 * ValorAPagar as invoice value plus tip minus advances. It also carries the location's invoicing
 * data, the customer search result, the invoice document id and the allowed POS documents.
 */
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Pos;
using System.Collections.Generic;
using System.ComponentModel;

namespace EvvaRex.Modelos.Shared.Abh
{
    public class InfoPrefactura : BaseModel
    {
        public InfoPrefactura()
        {
            // The subscription is made in the only constructor, so every instance recomputes;
            // without it ValorAPagar would stay at whatever was last assigned.
            PropertyChanged += InfoPrefactura_PropertyChanged;
        }
        private void InfoPrefactura_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // For example, ValorFactura 100000, ValorPropina 10000 and ValorAnticipos 30000 give
            // 80000. ValorDescuento is not part of the sum, yet a change to it or to InfoTercero
            // still reruns this line.
            ValorAPagar = ValorFactura+ ValorPropina - ValorAnticipos;
        }

        private decimal _ValorFactura;
        public decimal ValorFactura {
            get { return _ValorFactura; }
            set { SetProperty(ref _ValorFactura, value); }
        }

        private decimal _ValorPropina;
        public decimal ValorPropina
        {
            get { return _ValorPropina; }
            set { SetProperty(ref _ValorPropina, value); }
        }

        private decimal _ValorDescuento;
        public decimal ValorDescuento {
            get { return _ValorDescuento; }
            set { SetProperty(ref _ValorDescuento, value); }
        }

        private decimal _ValorAnticipos;
        public decimal ValorAnticipos { get => _ValorAnticipos; set => SetProperty(ref _ValorAnticipos , value); }

        private decimal _ValorAPagar;
        public decimal ValorAPagar
        {
            get { return _ValorAPagar; }
            set { SetProperty(ref _ValorAPagar, value); }
        }
        /// <summary>
        /// InfoMesa, IdDocumentoFactura and DocumentosPosPermitidos are auto-properties that raise
        /// no notification, so setting them does not trigger the recalculation.
        /// </summary>
        public DatosUbicacionParaFacturar InfoMesa { get; set; }

        private SearchResults _InfoTercero;
        public SearchResults InfoTercero
        {
            get { return _InfoTercero; }
            set { SetProperty(ref _InfoTercero, value); }
        }
        public string IdDocumentoFactura { get; set; }
        public List<DocumentosPos> DocumentosPosPermitidos { get; set; }
    }
}
