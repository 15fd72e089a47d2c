using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// In-memory data of a document header that is not a column of its row: the base document
    /// (a remission or order from the bar, restaurant or POS) from which the document was made, or
    /// the purchase invoice it was imported from.
    /// </summary>
    public class MovimientoAuxiliar : BaseModel
    {
        private string _StrIdDocumentoBase;

        public string StrIdDocumentoBase { get => _StrIdDocumentoBase; set => SetProperty(ref _StrIdDocumentoBase, value); }

        /// <summary>
        /// The imported purchase invoice report (InformeRecepcionFactECompra) as JSON, when the
        /// document was made from one.
        /// </summary>
        public string Importacion { get; set; }
    }
}
