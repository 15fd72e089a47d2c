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
        /// export invoices (their module, or a sale whose TRM is not 1), sale credit and debit notes; any other sale
        /// invoice is a plain invoice, or a contingency invoice while the send queue holds it in contingency.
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
            var info = (await context.QueryAsync<(decimal NumValorTrm, bool EnContingencia)>(
                @"select enc.NumValorTrm, cast(coalesce(q.EnContingencia, 0) as bit) as EnContingencia
    from Merlin_MovimientoDocumentosFacturacion_Enc as enc with (nolock)
        left outer join EvvaRex_FACE_SendQueue as q with (nolock) on q.StrIdDocumento = enc.StrIdDocumento
    where enc.StrIdDocumento = @StrIdDocumento",
                new { StrIdDocumento = idDocumento })).FirstOrDefault();
            if (info.EnContingencia) return FACE_TipoDocumento.ContingenceInvoice;
            // As FaceFuncs.GetTipoDocumentoFace reads a sale: a TRM other than 1 is a sale in foreign currency, an export.
            return modulo == Modules.FacturaVenta && info.NumValorTrm != 0m && info.NumValorTrm != 1m
                ? FACE_TipoDocumento.InvoiceExport
                : FACE_TipoDocumento.Invoice;
        }
    }
}
