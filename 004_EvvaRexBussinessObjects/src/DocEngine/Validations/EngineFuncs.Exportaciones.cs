using System.Collections.Generic;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.BussinessObjects.ReportsBO;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Printing.FastReport;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// A new document of the definition.
        /// </summary>
        static Task<EngineDocument> GetDocNuevoAsync(EngineDocDefinition docDef, DapperContext context)
            => CreateDocument(docDef.Config, context);

        /// <summary>
        /// The stored document with this id, loaded with its data for editing.
        /// </summary>
        static Task<EngineDocument> GetDocDefinitionConDataPorIdAsync(string idDoc, DapperContext context)
            => LoadDocument(idDoc, ModoProcesamiento.Editar, context);

        /// <summary>
        /// DIAN operation type of a saved invoice (tag group FACE_TipoOperacionFactura): code "09" (AIU) when the
        /// document shows AIU; otherwise "10" (standard) when no type is chosen yet, a chosen one being kept.
        /// A code with no tag leaves the document untagged.
        /// </summary>
        public static async Task AsignarTipoOperacionInvoice(EngineDocument doc)
        {
            if (doc.Header.StrIdDocumento.IsNullOrEmptyOrWhiteSpace())
                return;
            if (!doc.MostrarAIU && await doc.Header.IsGroupTagged(EvvaRexTagsGroups.FACETipoOperacionFactura_33, doc.Context))
                return;
            var tag = await EvvaRexTagsGroups.FACE_TipoOperacionFactura.GetTagByCodeAsync(doc.MostrarAIU ? "09" : "10", doc.Context);
            if (tag != null)
                await doc.Header.SetTag(EvvaRexTagsGroups.FACE_TipoOperacionFactura, (EvvaRexTags)tag.IdTag, doc.Context);
        }

        static ReportHolder NuevoHolderReportes() => new("Imprimir", PrintProccessMode.MostrarUsuario) { Reports = [] };

        /// <summary>
        /// The commercial invoices of the export: every document that references one of the remissions,
        /// printed in its own format.
        /// </summary>
        static async Task<ReportHolder> GetReportesInvoiceExportaciones(List<string> remisiones, DapperContext context)
        {
            var holder = NuevoHolderReportes();
            foreach (var remision in remisiones)
                foreach (var factura in await GetDocsQueReferencianAsync(remision, context))
                    holder.AddDocumentReport(ReportFuncs.GetProgramaticReportInfo().AddDocIdParameter(factura.DocumentoQueReferencia),
                        "Factura " + Funcs.GetDocNumberWithPrefix(factura.DocumentoQueReferencia));
            return holder;
        }

        /// <summary>
        /// The remissions of the guide, each printed in its own format.
        /// </summary>
        static Task<ReportHolder> GetReporteRemisionesAsync(List<string> remisiones, DapperContext context)
        {
            var holder = NuevoHolderReportes();
            foreach (var remision in remisiones)
                holder.AddDocumentReport(ReportFuncs.GetProgramaticReportInfo().AddDocIdParameter(remision),
                    "Remisión " + Funcs.GetDocNumberWithPrefix(remision));
            return Task.FromResult(holder);
        }

        /// <summary>
        /// The list of remissions of the guide in the report file given (bulk or container list).
        /// </summary>
        static Task<ReportHolder> GetReporteListaRemisionesAsync(string idReporte, EngineDocument doc, DapperContext context)
        {
            var holder = NuevoHolderReportes();
            holder.AddGenericReportByFileId(idReporte, "Lista de remisiones").AddDocIdParameter(doc.Header.StrIdDocumento);
            return Task.FromResult(holder);
        }

        /// <summary>
        /// The customer's phytosanitary certificate report for the guide.
        /// </summary>
        static async Task<ReportHolder> GetReporteControlFitosanitarioAsync(EngineDocument doc, DapperContext context)
        {
            var holder = NuevoHolderReportes();
            (await holder.AddGenericReport(ReportesEmpresa.DDA_CERTIFICADO_FITO_SANITARIO, doc.Header.NumIdContrato, context))
                .AddDocIdParameter(doc.Header.StrIdDocumento);
            return holder;
        }

        /// <summary>
        /// Consumption tax by percentage: the same calculation as any percentage tax, on the line's tax.
        /// </summary>
        private static async Task CalculoImpoconsumoPorcentaje(InfoCalculoImpuesto info, IImpuestos impuesto)
        {
            if (info.Detalle.ModoDescuento == ModoDescuento.SinDescuentos)
                await CalculoPorcentajeSinDescuentos(info, impuesto);
            else
                await CalculoPorcentajeConDescuentos(info, impuesto);
        }

        /// <summary>
        /// Consumption tax by fixed value per unit; the fixed amount counts in the line's fixed-value total and,
        /// when included in the price, comes out of the base of the later taxes.
        /// </summary>
        private static async Task CalculoImpoconsumoFijo(InfoCalculoImpuesto info, IImpuestos impuesto)
        {
            if (info.Detalle.ModoDescuento == ModoDescuento.SinDescuentos)
                await CalculoValorFijoSinDescuentos(info, impuesto);
            else
                await CalculoValorFijoConDescuentos(info, impuesto);
            info.TotalImpuestoValorFijo += impuesto.NumValorImpuesto;
            await AjustarBaseDespuesDeAplicarImpoconsumo(info);
        }
    }
}
