/*
 * Resolves UBL currency data for a document from its transaction currencies and their tags in the
 * TipoMoneda group. GetCurrencyCode returns the trimmed tag code of the header's currency, and
 * GetExchangeRate builds a rate from the header currency to the local currency only when the two
 * differ. A currency with no tag is reported as an inconsistency on Documento.EstadoValidar, and
 * the method then returns null instead of a value.
 */
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Recursos.Lenguaje;
using System.Linq;
using System.Threading.Tasks;
using UblSharp.UnqualifiedDataTypes;
using UblSharp.CommonAggregateComponents;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.FacturaElectronica.Helpers
{
    public class FACE_CurrencyHelper
    {
        public FACE_CurrencyHelper(IFaceDoc doc)
        {
            Documento = doc;
        }

        public IFaceDoc Documento { get; set; }
        private EvvaRex_Tags MonedaTrans { get; set; }

        public async Task<CodeType> GetCurrencyCode()
        {
            CodeType code = null;
            // First throws if no transaction currency matches the header's currency id.
            var monedaTrans = Documento.DocInfo.MonedaTransaccion.Where(x => x.IntIdMoneda == Documento.DocInfo.EncabezadoDoc.IntIdmoneda)
                                                                 .First();
            var tagMonTrans = await GetTagMonTrans(monedaTrans);
            if (tagMonTrans == null)
                Documento.EstadoValidar.AddInconsistencia("", $"{Errores.FACE_MonedaSinEtiquetar} ({monedaTrans.StrNombreMoneda})");
            else
                code = new CodeType { Value = tagMonTrans.Codigo.Trim() };
            return code;
        }

        private async Task<EvvaRex_Tags> GetTagMonTrans(Merlin_Monedas monedaTrans)
        {
            // MonedaTrans is returned when already set; otherwise the tag is fetched through a
            // Dapper context built from the document's Entity Framework context.
            var tagMonTrans = MonedaTrans ?? await monedaTrans.GetTagByGroup(EvvaRexTagsGroups.TipoMoneda, EvvaRex.Tools.Dapper.ConnectionHelper.DapperContextFromEfFactory.Invoke(Documento.Context));
            return tagMonTrans;
        }

        public async Task<ExchangeRateType> GetExchangeRate()
        {
            ExchangeRateType exchangeRate = null;
            var monedaTrans = Documento.DocInfo.MonedaTransaccion.Where(x => x.IntIdMoneda == Documento.DocInfo.EncabezadoDoc.IntIdmoneda)
                                                                 .First();
            var monedaLocal = Documento.DocInfo.MonedaTransaccion.Where(x => x.IntIdMoneda == Documento.DocInfo.EncabezadoDoc.IntIdMonedaLocal)
                                                                 .First();

            // With the same currency on both sides no exchange rate is built, so null is returned
            // without any tag check.
            if (monedaTrans.IntIdMoneda != monedaLocal.IntIdMoneda)
            {
                // Errors go into a local state first so both missing tags can be reported, then
                // joined onto the document in one call.
                var estado = new EstadoProceso();
                var tagMonTrans = await GetTagMonTrans(monedaTrans);
                // Unlike the transaction currency, the local tag lookup receives Documento.Context
                // directly.
                var tagMonLocal = await monedaLocal.GetTagByGroup(EvvaRexTagsGroups.TipoMoneda, Documento.Context);
                if (tagMonTrans == null)
                    estado.AddInconsistencia("", $"{Errores.FACE_MonedaSinEtiquetar} ({monedaTrans.StrNombreMoneda})");
                if (tagMonLocal == null)
                    estado.AddInconsistencia("", $"{Errores.FACE_MonedaSinEtiquetar} ({monedaLocal.StrNombreMoneda})");

                // Only when both tags exist is the rate built: both base rates are 1 and
                // CalculationRate is the header's TRM value, dated with FechaDocumentoUtf.
                if (estado.TieneInconsistencias)
                    Documento.EstadoValidar.JoinSimple(estado);
                else
                    exchangeRate = new ExchangeRateType
                    {
                        SourceCurrencyCode = tagMonTrans.Codigo.Trim(),
                        SourceCurrencyBaseRate = 1,
                        TargetCurrencyCode = tagMonLocal.Codigo.Trim(),
                        TargetCurrencyBaseRate = 1,
                        CalculationRate = Documento.DocInfo.EncabezadoDoc.NumValorTrm,
                        Date = Documento.FechaDocumentoUtf
                    };
            }
            return exchangeRate;
        }
    }

}
