/*
 * Builds the UBL allowance entries for an electronic document from its detail lines.
 * GetAllowanceCharge replaces AllowanceCharges with a new list and then fills it through
 * Descuentos, which adds one discount entry per distinct discount percentage with summed amounts
 * in the document currency. Retenciones builds entries of the same shape from lines whose concept
 * is flagged as a withholding, and uses the concept description as the reason.
 */
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Collections.Generic;
using System.Linq;
using UblSharp.UnqualifiedDataTypes;
using UblSharp.CommonAggregateComponents;

namespace EvvaRex.FacturaElectronica.Helpers
{
    public class FACE_AllowanceHelper
    {
        public FACE_AllowanceHelper(IFaceDoc doc)
        {
            Documento = doc;
        }

        public IFaceDoc Documento { get; set; }
        /// <summary>
        /// Rebuilt on each GetAllowanceCharge call, so entries from an earlier call are discarded
        /// rather than accumulated.
        /// </summary>
        public List<AllowanceChargeType> AllowanceCharges { get; set; }

        public List<AllowanceChargeType> GetAllowanceCharge()
        {
            AllowanceCharges = new List<AllowanceChargeType>();
            Descuentos();
            return AllowanceCharges;
        }

        private void Retenciones()
        {
            var retenciones = Documento.DocInfo.Items
                                               .Where(x => x.BitEsretencion == true)
                                               .ToList();

            // Keeps detail lines whose concept id matches any withholding item; each kept line
            // yields exactly one entry, even when several items share its concept.
            var movimientosRetenes = Documento.DocInfo.Detalle
                                                      .Where(x => retenciones.Select(s => s.NumIdConcepto)
                                                                             .Contains(x.NumIdConcepto))
                                                      .ToList();
            foreach (var movRete in movimientosRetenes)
            {
                // First picks the first withholding item for the concept when several share it; at
                // least one exists because the line was selected by that id.
                var costoAmortizacion = retenciones.Where(x => x.NumIdConcepto == movRete.NumIdConcepto).First();

                // Marked as an allowance (ChargeIndicator false); the line's billing value goes in
                // the factor, its value in Amount and its quantity in BaseAmount.
                var allowanceCharge = new AllowanceChargeType
                {
                    ChargeIndicator = false,
                    AllowanceChargeReason = new List<TextType> { costoAmortizacion.StrDescripcionConcepto.Trim() },
                    MultiplierFactorNumeric = movRete.NumValorFacturacion,
                    Amount = new AmountType { Value = movRete.NumValor, currencyID = Documento.Currency },
                    BaseAmount = new AmountType { Value = movRete.NumCantidad, currencyID = Documento.Currency }
                };
                AllowanceCharges.Add(allowanceCharge);
            }
        }

        private void Descuentos()
        {
            // Only lines with a positive commercial discount count; with none, no discount entry
            // is added and the list stays empty.
            var descuentosItems = Documento.DocInfo.Detalle.Where(x => x.NumValorDescuentoComercial > 0).ToList();

            // Lines are grouped by discount percentage, so one entry goes out per distinct rate. A
            // null percentage takes the rate from the group's discount and base amounts.
            var descuentos = descuentosItems.GroupBy(g => g.NumPorcentajeDescuento)
                                    .Select(g => new DescuentosStruct
                                    {
                                        Tasa = g.Key ?? g.Sum(s => s.NumValorDescuentoComercial) * 100 / g.Sum(s => s.NumValorDescuentoComercial + s.NumValor),
                                        ValorDescuento = g.Sum(s => s.NumValorDescuentoComercial),
                                        BaseDescuento = g.Sum(s => s.NumValorDescuentoComercial + s.NumValor)
                                    }).ToList();

            // Each group becomes one allowance with the localized commercial-discount label and
            // reason code 11. Example with null percentages: discounts 10 and 5 on values 90 and
            // 45 give ValorDescuento 15, BaseDescuento 150 and Tasa 15*100/150 = 10.
            foreach (var item in descuentos)
            {
                AllowanceCharges.Add(
                    new AllowanceChargeType
                    {
                        ChargeIndicator = false,
                        AllowanceChargeReason = new List<TextType> { Labels.GENERAL_DescuentoComercial.ToString() },
                        MultiplierFactorNumeric = item.Tasa,
                        Amount = new AmountType { Value = item.ValorDescuento, currencyID = Documento.Currency },
                        BaseAmount = new AmountType { Value = item.BaseDescuento, currencyID = Documento.Currency },
                        AllowanceChargeReasonCode = "11"
                    });
            }
        }

        /// <summary>
        /// Carries one group's rate, summed discount and base from the grouping query to the loop
        /// that emits entries.
        /// </summary>
        private class DescuentosStruct
        {
            public decimal Tasa { get; set; }
            public decimal ValorDescuento { get; set; }
            public decimal BaseDescuento { get; set; }
        }
    }
}
