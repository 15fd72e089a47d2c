/*
 * Turns a document's totals into UBL monetary-total elements. The static GetLegalMonetaryTotal
 * reads doc.Totales into a FACE_Totals and logs three inconsistencies on the document's validation
 * state. The two instance methods call it on the document given to the constructor, keep the
 * result in Totals, and wrap each amount in an AmountType tagged with the document's currency.
 */
using EvvaRex.Modelos.Shared.Base;
using UblSharp;
using UblSharp.CommonAggregateComponents;
using UblSharp.UnqualifiedDataTypes;
using EvvaRex.Modelos.Shared;

namespace EvvaRex.FacturaElectronica.Helpers
{
    public class FACE_LegalMonetaryHelper
    {
        public FACE_LegalMonetaryHelper(IFaceDoc doc) 
        {
            Documento = doc;
        }

        /// <summary>
        /// Set only by the constructor; the instance methods read its Totales, Currency and
        /// EstadoValidar through it.
        /// </summary>
        IFaceDoc Documento { get; set; }

        /// <summary>
        /// Overwritten by each instance call, so it holds the totals from whichever instance method
        /// ran last.
        /// </summary>
        FACE_Totals Totals { get; set; }
        public static FACE_Totals GetLegalMonetaryTotal(IFaceDoc doc)
        {
            // These run on every call, so each instance method call appends the three
            // inconsistencies again; calling both methods on one helper adds six.
            doc.EstadoValidar.AddInconsistencia("", "Falta incluir descuentos AllowanceTotalAmount", TipoInconsistencia.Adextual, GrupoInconsistencias.ValidacionDataEntrada, null, null);
            doc.EstadoValidar.AddInconsistencia("", "Falta incluir descuentos ChargeTotalAmount", TipoInconsistencia.Adextual, GrupoInconsistencias.ValidacionDataEntrada, null, null);
            doc.EstadoValidar.AddInconsistencia("", "Falta incluir descuentos PrePaidAmount", TipoInconsistencia.Adextual, GrupoInconsistencias.ValidacionDataEntrada, null, null);

            // Tax-inclusive and payable amounts both take ValorTotal, and allowance, charge,
            // prepaid and rounding are fixed at zero: items 100, tax base 100, total 119 gives
            // payable 119.
            FACE_Totals totals = new FACE_Totals()
            {
                LineExtensionAmount = doc.Totales.ValorItems,
                TaxExclusiveAmount = doc.Totales.BaseImpuestos,
                TaxInclusiveAmount = doc.Totales.ValorTotal,
                AllowanceTotalAmount = 0,
                ChargeTotalAmount = 0,
                PrePaidAmount = 0,
                PayableRoundingAmount = 0,
                PayableAmount = doc.Totales.ValorTotal
            };

            return totals;
        }
        /// <summary>
        /// Same amounts as GetLegalMonetaryTotal(), but PayableRoundingAmount is left unset in the
        /// result.
        /// </summary>
        public MonetaryTotalType GetRequestedMonetaryTotal()
        {
            Totals = GetLegalMonetaryTotal(Documento);
            MonetaryTotalType c = new MonetaryTotalType()
            {
                LineExtensionAmount = new AmountType { Value = Totals.LineExtensionAmount, currencyID = (string)Documento.Currency },
                TaxExclusiveAmount = new AmountType { Value = Totals.TaxExclusiveAmount, currencyID = (string)Documento.Currency },
                TaxInclusiveAmount = new AmountType { Value = Totals.TaxInclusiveAmount, currencyID = (string)Documento.Currency },
                AllowanceTotalAmount = new AmountType { Value = Totals.AllowanceTotalAmount, currencyID = (string)Documento.Currency },
                ChargeTotalAmount = new AmountType { Value = Totals.ChargeTotalAmount, currencyID = (string)Documento.Currency },
                PrepaidAmount = new AmountType { Value = Totals.PrePaidAmount, currencyID = (string)Documento.Currency },
                PayableAmount = new AmountType { Value = Totals.PayableAmount, currencyID = (string)Documento.Currency }
            };
            return c;
        }
        public MonetaryTotalType GetLegalMonetaryTotal()
        {
            Totals = GetLegalMonetaryTotal(Documento);
            MonetaryTotalType c = new MonetaryTotalType()
            {
                LineExtensionAmount = new AmountType { Value = Totals.LineExtensionAmount, currencyID = (string)Documento.Currency },
                TaxExclusiveAmount = new AmountType { Value = Totals.TaxExclusiveAmount, currencyID = (string)Documento.Currency },
                TaxInclusiveAmount = new AmountType { Value = Totals.TaxInclusiveAmount, currencyID = (string)Documento.Currency },
                AllowanceTotalAmount = new AmountType { Value = Totals.AllowanceTotalAmount, currencyID = (string)Documento.Currency },
                ChargeTotalAmount = new AmountType { Value = Totals.ChargeTotalAmount, currencyID = (string)Documento.Currency },
                PrepaidAmount = new AmountType { Value = Totals.PrePaidAmount, currencyID = (string)Documento.Currency },
                PayableRoundingAmount = new AmountType { Value = Totals.PayableRoundingAmount, currencyID = (string)Documento.Currency },
                PayableAmount = new AmountType { Value = Totals.PayableAmount, currencyID = (string)Documento.Currency }
            };
            return c;
        }
    }
}
