using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// The electronic document type of a document by its module: support documents and their adjustments,
        /// export invoices, sale credit and debit notes; any other sale invoice is a plain invoice, or a
        /// contingency invoice while the send queue holds it in contingency.
        /// </summary>
        public static async Task<FACE_TipoDocumento> GetInvoiceType(string idDocumento, Modules modulo, DapperContext context)
        {
            switch (modulo)
            {
                case Modules.DocumentoSoporteAdquisiciones: return FACE_TipoDocumento.DocumentoSoporte;
                case Modules.AjusteDocSuptoIndividual:
                case Modules.AjusteDocSuptoMasivo: return FACE_TipoDocumento.DocumentoSoporteNotaAjuste;
                case Modules.FacturaDeExportacion: return FACE_TipoDocumento.InvoiceExport;
                case Modules.NotaCreditoVenta:
                case Modules.NotaCreditoDeExportacion:
                case Modules.NotaCreditoSalud:
                case Modules.NotaCreditoTransporte:
                case Modules.NotaCreditoVentaCapita: return FACE_TipoDocumento.CreditNote;
                case Modules.NotaDebitoVenta:
                case Modules.NotaDebitoTransporte:
                case Modules.NotaDebitoVentaCapita: return FACE_TipoDocumento.DebitNote;
            }
            var enContingencia = (await context.QueryAsync<bool>(
                "select EnContingencia from EvvaRex_FACE_SendQueue with (nolock) where StrIdDocumento = @StrIdDocumento",
                new { StrIdDocumento = idDocumento })).FirstOrDefault();
            return enContingencia ? FACE_TipoDocumento.ContingenceInvoice : FACE_TipoDocumento.Invoice;
        }
    }
}
