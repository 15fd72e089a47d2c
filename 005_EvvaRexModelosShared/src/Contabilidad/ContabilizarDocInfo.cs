using EvvaRex.Modelos.Shared.Transaccional;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Contabilidad
{
    /// <summary>
    /// State of posting one document to accounting: its header, the movements to post, the
    /// accounting rows produced and their debit and credit totals.
    /// </summary>
    public class ContabilizarDocInfo
    {
        public Documento Documento { get; set; }
        public List<IMovimientoContable> DetalleContabilizar { get; set; }
        public ObservableCollection<Merlin_LotesContabilizados_Detalle> DetalleContabilizado { get; set; }
        /// <summary>
        /// Days between the document date and its due date.
        /// </summary>
        public int PlazoCartera { get; set; }
        public string IdComprobante { get; set; }
        public decimal TotalValorDebito { get; set; }
        public decimal TotalValorCredito { get; set; }
    }
}
