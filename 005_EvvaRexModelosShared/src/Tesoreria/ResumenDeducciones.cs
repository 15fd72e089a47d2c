/*
 * Carries one summary row of amounts for a document and transaction: base value, tax,
 * discounts/deductions and a proportional withholding. IntTipoEspecialItem and IntTipoRegistro
 * give its kind; there is no logic.
 */
using EvvaRex.Modelos.Shared.Helpers;

namespace EvvaRex.Modelos.Shared.Tesoreria
{
    public class ResumenDeducciones
    {
        public string StrIdDocumento { get; set; }
        public decimal NumIdTransaccion { get; set; }
        public decimal NumIdConcepto { get; set; }
        public decimal NumValor { get; set; }
        public decimal NumValorImpuesto { get; set; }
        public decimal NumValorDescuentosDeducciones { get; set; }
        public decimal NumValReteProporcional { get; set; }
        public int IntTipoEspecialItem { get; set; }

        /// <summary>
        /// Set separately from IntTipoRegistro; nothing here keeps the two consistent.
        /// </summary>
        public bool BitEsRetencion { get; set; }

        /// <summary>
        /// 0 = Resumen de Retención Básica en la Fuente
        /// 1 = Resumen de Impuestos de Documento Compra/Venta
        /// </summary>
        public int IntTipoRegistro { get; set; }
    }
}
