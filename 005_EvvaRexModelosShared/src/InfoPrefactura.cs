/*
 * Holds a pre-invoice's amounts, location, third party, credentials and error as a
 * change-notifying model built on BaseModel. The constructor hooks the model's own PropertyChanged
 * event. Each notification raised through SetProperty then recomputes ValorAPagar as ValorFactura
 * plus ValorPropina. InfoMesa and IdDocumentoFactura are plain auto-properties that bypass this.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared
{
    public class InfoPrefactura : BaseModel
    {
        public InfoPrefactura()
        {
            // Subscribing here, before any property is set, means the first notified change
            // already updates the total. Until then ValorAPagar keeps its default of 0.
            PropertyChanged += InfoPrefactura_PropertyChanged;
        }

        private void InfoPrefactura_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            
                // This runs for whichever property the notification names, including unrelated
                // ones such as Error. For example, ValorFactura 100 and ValorPropina 10 give 110,
                // and ValorDescuento is not part of the sum.
                ValorAPagar = ValorFactura + ValorPropina;
            
        }

        private decimal _ValorFactura;
        public decimal ValorFactura
        {
            get
            {
                return _ValorFactura;
            }
            set
            {
                SetProperty(ref _ValorFactura, value);
            }
        }

        private decimal _ValorPropina;
        public decimal ValorPropina
        {
            get
            {
                return _ValorPropina;
            }
            set
            {
                SetProperty(ref _ValorPropina, value);
            }
        }

        /// <summary>
        /// This is stored and notified like the other amounts but left out of ValorAPagar, so
        /// setting it never changes the amount to pay.
        /// </summary>
        private decimal _ValorDescuento;
        public decimal ValorDescuento
        {
            get
            {
                return _ValorDescuento;
            }
            set
            {
                SetProperty(ref _ValorDescuento, value);
            }
        }

        private decimal _ValorAPagar;
        /// <summary>
        /// This can be set from outside, but any later notified change overwrites it with
        /// ValorFactura plus ValorPropina.
        /// </summary>
        public decimal ValorAPagar
        {
            get
            {
                return _ValorAPagar;
            }
            set
            {
                SetProperty(ref _ValorAPagar, value);
            }
        }

        /// <summary>
        /// Assigning this goes around SetProperty, so it raises no notification here and leaves
        /// ValorAPagar as it is.
        /// </summary>
        public DatosUbicacionParaFacturar InfoMesa { get; set; }


        private SearchResultsB _InfoTercero;
        public SearchResultsB InfoTercero
        {
            get
            {
                return _InfoTercero;
            }
            set
            {
                SetProperty(ref _InfoTercero, value);
            }
        }

        public string IdDocumentoFactura { get; set; }

        private int _IdUbicacion;
        public int IdUbicacion
        {
            get => _IdUbicacion;
            set => SetProperty(ref _IdUbicacion, value);
        }

        private decimal _IdTercero;
        public decimal IdTercero
        {
            get => _IdTercero;
            set => SetProperty(ref _IdTercero, value);
        }

        private string _Credenciales;
        public string Credenciales
        {
            get => _Credenciales;
            set => SetProperty(ref _Credenciales, value);
        }

        private string _Error;
        public string Error
        {
            get => _Error;
            set => SetProperty(ref _Error, value);
        }

        /// <summary>
        /// The invoice the pre-invoice is built on (its header as a document model).
        /// </summary>
        public Api.DocModel DocFactura { get; set; }

        /// <summary>
        /// Whether building the pre-invoice failed; Error then says why.
        /// </summary>
        public new bool HasError { get; set; }
    }
}
