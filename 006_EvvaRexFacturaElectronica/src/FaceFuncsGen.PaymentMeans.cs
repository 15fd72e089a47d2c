/*
 * Builds the UBL parts of an electronic invoice that deal with payment, allowances, totals,
 * currency conversion, tax subtotals and order references, all as methods of one static partial
 * class working on an IFaceDoc. Currency conversion passes a ConversionContext by ref:
 * ConvertirMonedaExtranjera multiplies each detail line and its taxes by the document's TRM value
 * and absorbs rounding differences into the line. GetTotales then sums the converted lines and
 * converts the remaining header amounts, and AjustarDiferenciasConvertirMonedaExtranjera records
 * any leftover as AjusteAlPeso. GetTotalesFacturaVenta turns those totals into FACE_Totals.
 * Allowance IDs come from a counter kept on the document itself.
 */
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.FacturaElectronica.DianExtensions.PuntoVenta;
using EvvaRex.FacturaElectronica.Enums;
using EvvaRex.FacturaElectronica.Helpers;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using UblSharp;
using UblSharp.CommonAggregateComponents;
using UblSharp.UnqualifiedDataTypes;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncsGen
    {
        #region PaymentMeans


        /// <summary>
        /// Credit transactions give exactly one entry, carrying the header due date. Other
        /// transactions give one entry per cash movement, with its code taken from the tag of its
        /// payment means in the FACE payment-form group. A movement without that tag adds
        /// inconsistencies instead of an entry, so the list can be shorter than MovCaja or empty.
        /// </summary>
        public static async Task<List<PaymentMeansType>> GetPaymentMeans(this IFaceDoc doc)
        {
            List<PaymentMeansType> payments;
            if (doc.DocInfo.ConceptoTrans.BitTransaccionCredito)
            {
                payments = new List<PaymentMeansType>
                {
                    new PaymentMeansType
                    {
                        ID = "2",
                        PaymentMeansCode = "ZZZ",
                        PaymentDueDate = doc.DocInfo.EncabezadoDoc.DatFechaVencimiento
                    }
                };
            }
            else
            {
                payments = new List<PaymentMeansType>();
                foreach (var movCaja in doc.DocInfo.MovCaja)
                {
                    // Each lookup is awaited before the next one starts, so movements are
                    // processed one at a time and in order.
                    var paymentTag = await TagExtensions.GetTagByGroup(TipoEntidadEtiquetable.MediosPago, movCaja.IntIdmedioPago, EvvaRexTagsGroups.TagsMediosPagoFaceFormaPago, doc.Context);
                    if (paymentTag == null)
                    {
                        doc.EstadoValidar.AddInconsistencia("", $"{Errores.FACE_MedioDePagoSinEtiquetar} ({movCaja.IntIdmedioPago.ToString().Trim()})");

                        // A stub carrying only the payment means id runs the tag-group validation,
                        // which writes its findings into the same EstadoValidar as the message
                        // above.
                        await new Merlin_MediosPago { IntIdmedioPago = movCaja.IntIdmedioPago }.ValidarEtiquetas(doc.Context, new List<EvvaRexTagsGroups>() { EvvaRexTagsGroups.TagsMediosPagoFaceFormaPago }, doc.EstadoValidar);
                    }
                    else
                        payments.Add(
                            new PaymentMeansType
                            {
                                ID = "1",
                                PaymentMeansCode = paymentTag?.Codigo.Trim()
                            });
                }
            }

            return payments;
        }
        /// <summary>
        /// Only credit transactions get terms. Otherwise the result is null, not an empty list.
        /// </summary>
        public static List<PaymentTermsType> GetPaymentTerms(this IFaceDoc doc)
        {
            List<PaymentTermsType> payments = null;
            if (doc.DocInfo.ConceptoTrans.BitTransaccionCredito)
            {
                // Both dates are nullable and read through Value, so either being null throws. The
                // duration is the whole span between the two IncioDelDia results. With both at
                // midnight, a document on the 1st due on the 31st gives 30 days, and a due date
                // before the document date gives a negative value.
                TimeSpan daySpan =
                    doc.DocInfo.EncabezadoDoc.DatFechaVencimiento.Value.IncioDelDia() -
                    doc.DocInfo.EncabezadoDoc.DatFechaDocumento.Value.IncioDelDia();

                payments = new List<PaymentTermsType>
                {
                    new PaymentTermsType
                    {
                        ReferenceEventCode = "2",
                        SettlementPeriod = new PeriodType()
                        {
                            DurationMeasure = new MeasureType()
                            {
                                unitCode = "DAY",
                                Value = Convert.ToDecimal(daySpan.TotalDays)
                            }
                        }
                    }
                };
            }

            return payments;
        }
        public static List<PaymentType> GetPrepaid(this IFaceDoc doc)
        {
            List<PaymentType> prepaid = null;
            return prepaid;
        }
        #endregion

        #region AllowanceChargeType

        public static List<AllowanceChargeType> GetAllowanceCharge(this IFaceDoc doc)
        {
            var AllowanceCharges = new List<AllowanceChargeType>();

            return AllowanceCharges;
        }

        static void GetAllowanceChargeRetenciones(ref AllowanceChargeItemContext c)
        {
            c.doc.EstadoValidar.AddInconsistencia("", $"Pag:69  FACE_InvoiceLineHelper.GetAllowanceChargeRetenciones(); No implementado ", TipoInconsistencia.NoBloqueanteDocumento);
        }


        /// <summary>
        /// Adds a discount allowance only when the line's commercial discount is above zero. The ID
        /// pre-increments doc.AllowanceLineNumber, so the first allowance on a document is "1" and
        /// numbering continues across lines. The multiplier factor is the stored percentage divided
        /// by 100, and a null discount base becomes 0.
        /// </summary>
        static void GetAllowanceChargeDescuentosItems(ref AllowanceChargeItemContext c)
        {
            int divisible = 100;
            if (c.det.NumValorDescuentoComercial > 0)
            {
                c.chargeTypes.Add(new AllowanceChargeType
                {
                    ID = new IdentifierType() { Value = (++c.doc.AllowanceLineNumber) + "" },
                    ChargeIndicator = new IndicatorType() { Value = false },
                    AllowanceChargeReason = new List<TextType> { EvvaRex.Recursos.Lenguaje.Labels.GENERAL_DescuentoComercial },
                    MultiplierFactorNumeric = c.det.NumPorcentajeDescuento / divisible,
                    Amount = new AmountType() { currencyID = c.doc.Currency, Value = c.det.NumValorDescuentoComercial },
                    BaseAmount = new AmountType() { currencyID = c.doc.Currency, Value = c.det.NumBaseDescuentoComercial ?? 0 }
                });
            }
        }



        #endregion

        internal static PuntoVentaType GetPuntoVenta()
        {
            return new PuntoVentaType()
            {
                InformacionCajaVenta = new InformacionCajaVentaType()
            };
        }

        /// <summary>
        /// Same as GetTotalesFacturaVenta except that the payable amount leaves out AjusteAlPeso,
        /// even though PayableRoundingAmount still carries it. With ValorTotal 1000, retentions 50
        /// and adjustment 2, a sales invoice pays 1052 and this variant pays 1050.
        /// </summary>
        private static FACE_Totals GetTotalesPropinaTaxType(ref TotalesDocContext c)
        {
            var f = GetTotalesFacturaVenta(ref c);

            f.PayableAmount = c.doc.Totales.ValorTotal + c.doc.Totales.ValorRetenciones;
            return f;
        }

        /// <summary>
        /// With items 1000, freight 100, discounts 50 and taxes 190, LineExtension is 1050 and
        /// TaxInclusive is 1240. Retentions are added back to ValorTotal. When ValorTotal came from
        /// GetValorTotalDocumentoEnPesos, PayableAmount therefore equals TaxInclusive plus
        /// AjusteAlPeso.
        /// </summary>
        private static FACE_Totals GetTotalesFacturaVenta(ref TotalesDocContext c)
        {
            return new FACE_Totals
            {
                LineExtensionAmount = c.doc.Totales.ValorItems + c.doc.Totales.Fletes - c.doc.Totales.ValorDescuentosComerciales,
                TaxExclusiveAmount = c.doc.Totales.BaseImpuestos,
                TaxInclusiveAmount = c.doc.Totales.ValorItems + c.doc.Totales.ValorImpuestos + c.doc.Totales.Fletes - c.doc.Totales.ValorDescuentosComerciales,
                AllowanceTotalAmount = 0,
                ChargeTotalAmount = 0,
                PrePaidAmount = 0,
                PayableRoundingAmount = c.doc.Totales.AjusteAlPeso,
                PayableAmount = c.doc.Totales.ValorTotal + c.doc.Totales.ValorRetenciones + c.doc.Totales.AjusteAlPeso
            };
        }

        /// <summary>
        /// Order matters here. Items and taxes are summed from detail lines that must already be
        /// converted, because ValorImpuestos reads the ValorTotalImpuestos that ConvertirDetalle
        /// sets. Freight, discounts and retentions are multiplied by the TRM value in place, so a
        /// second call would convert them twice. ValorTotal is computed last because it uses all
        /// the others.
        /// </summary>
        private static void GetTotales(ref ConversionContext c)
        {
            c.encabezado.IntIdmoneda = c.encabezado.IntIdMonedaLocal;
            c.totales.ValorItems = GetValoresItemsDetalle(ref c);
            c.totales.Fletes = ParteEnteraAplicarTRM(c.totales.Fletes, ref c);
            c.totales.ValorDescuentosComerciales = ParteEnteraAplicarTRM(c.totales.ValorDescuentosComerciales, ref c);
            c.totales.ValorImpuestos = GetValoresImpuestosDetalle(ref c);
            c.totales.ValorRetenciones = ParteEnteraAplicarTRM(c.totales.ValorRetenciones, ref c);
            c.totales.ValorTotal = GetValorTotalDocumentoEnPesos(ref c);
        }

        static decimal GetValoresItemsDetalle(ref ConversionContext c)
        {
            return c.detalle.Sum(s => s.NumValor);
        }

        static decimal GetValoresImpuestosDetalle(ref ConversionContext c)
        {
            return c.detalle.Sum(s => s.ValorTotalImpuestos);
        }

        static decimal GetValorTotalDocumentoEnPesos(ref ConversionContext c)
        {
            // Items 1000 plus freight 100 plus taxes 190, minus discounts 50 and retentions 30,
            // gives 1210.
            return c.totales.ValorItems + c.totales.Fletes + c.totales.ValorImpuestos - c.totales.ValorDescuentosComerciales - c.totales.ValorRetenciones;
        }

        /// <summary>
        /// BaseImpuestos is reset to zero and, in this method, only gathers the rounding
        /// differences pushed into lines by ConvertirDetalle. ValorImpuestos is summed over every
        /// tax row of the document, not just rows matched to a detail line.
        /// </summary>
        private static void ConvertirMonedaExtranjera(ref ConversionContext c)
        {
            c.totales.BaseImpuestos = 0;
            foreach (var det in c.detalle)
            {
                // The expected converted total of the line and its taxes is taken before NumValor
                // is overwritten below. Computing it afterwards would apply the TRM twice.
                decimal valorDetalle = ParteEnteraAplicarTRM(det.NumValor + GetValorImpuestoByNumIdTransaccion(det.NumIdTransaccion, ref c), ref c);
                var imps = GetImpuestosByNumIdTransaccion(det.NumIdTransaccion, ref c);
                det.NumValor = ParteEnteraAplicarTRM(det.NumValor, ref c);
                det.Aiu_U = ParteEnteraAplicarTRM(det.Aiu_U, ref c);
                // A quantity of zero makes this division throw.
                det.NumValorFacturacion = Math.Round(det.NumValor / det.NumCantidad, c.decimalPlaces);
                ConvertirDetalle(det, imps, valorDetalle, ref c);
            }
            c.totales.ValorItems = c.detalle.Sum(x => x.NumValor);
            c.totales.ValorImpuestos = c.doc.DocInfo.Impuestos.Sum(x => x.NumValorImpuesto);
        }

        /// <summary>
        /// Sums every tax row of the transaction, giving 0 when none match.
        /// </summary>
        private static decimal GetValorImpuestoByNumIdTransaccion(decimal numIdtransaccion, ref ConversionContext c)
        {
            return c.doc.DocInfo.Impuestos.Where(x => x.NumIdTransaccion == numIdtransaccion).Sum(x => x.NumValorImpuesto);
        }

        private static List<Merlin_Movimientos_Impuestos> GetImpuestosByNumIdTransaccion(decimal numIdtransaccion, ref ConversionContext c)
        {
            return c.doc.DocInfo.Impuestos.Where(x => x.NumIdTransaccion == numIdtransaccion).ToList();
        }

        /// <summary>
        /// After each tax is converted, the line value absorbs whatever keeps line plus taxes equal
        /// to the expected rounded total. If the expected total is 34, taxes come to 4 and the
        /// converted line to 31, then diff is -1. The line becomes 30 and BaseImpuestos drops by 1.
        /// </summary>
        static void ConvertirDetalle(Merlin_Movimientos det, List<Merlin_Movimientos_Impuestos> imps, decimal valorEsperado, ref ConversionContext c)
        {
            foreach (var imp in imps)
            {
                CalcularImpuestos(imp, ref c, det, valorEsperado);
            }

            var impsSum = imps.Sum(s => s.NumValorImpuesto);
            var detSum = det.NumValor;
            var diff = valorEsperado - (impsSum + detSum);

            if (diff != 0)
            {
                det.NumValor += diff;
                c.totales.BaseImpuestos += diff;
            }
            det.ValorTotalImpuestos = impsSum;
        }


        /// <summary>
        /// Fixed-value tax types take one branch and all others go to ProcesarImpuesto, which also
        /// receives the expected line total.
        /// </summary>
        static void CalcularImpuestos(Merlin_Movimientos_Impuestos imp, ref ConversionContext c, Merlin_Movimientos det, decimal valorEsperado)
        {
            // The tax concept is matched to an item by its concept id, and then to a tax
            // type. If either lookup finds nothing, the next access throws.
            var itemImp = c.doc.DocInfo.InfoComun.Items.Where(x => x.NumIdConcepto == imp.NumIdConcepto_Impuesto).FirstOrDefault();
            var tipoImpuesto = c.doc.DocInfo.TiposDeImpuestos.Where(x => x.IntIdTipoImpuesto == itemImp.IntIdTipoImpuesto).FirstOrDefault();

            if (tipoImpuesto.BitTieneValorFijo)
                ProcesarValorFijo();
            else
                ProcesarImpuesto(imp, ref c, det, itemImp, valorEsperado);
        }

        internal static void ProcesarValorFijo()
        {
            throw new NotImplementedException("FaceFuncsGen.ConvertirMonedaExtranjera.ConvertirDetalle.CalcularImpuestos.ProcesarImpuesto.ProcesarValorFijo()");
        }

        /// <summary>
        /// Converts every cash movement amount in place, so calling it again converts again.
        /// </summary>
        private static void ParteEnteraAplicarTRM(ref ConversionContext c)
        {
            foreach (var item in c.doc.DocInfo.MovCaja)
            {
                item.NumValor = ParteEnteraAplicarTRM(item.NumValor, ref c);
            }
        }


        /// <summary>
        /// Whatever the components fail to explain in ValorTotal becomes AjusteAlPeso. For example,
        /// a total of 1000 against components netting 998 gives 2. A zero difference leaves any
        /// earlier AjusteAlPeso unchanged rather than clearing it.
        /// </summary>
        static void AjustarDiferenciasConvertirMonedaExtranjera(ref ConversionContext c)
        {
            decimal diff = c.totales.ValorTotal - c.totales.ValorItems - c.totales.Fletes - c.totales.ValorImpuestos + c.totales.ValorDescuentosComerciales + c.totales.ValorRetenciones;

            if (diff != 0)
            {
                c.totales.AjusteAlPeso = diff;
            }
        }

        /// <summary>
        /// Math.Round here uses its default to-even midpoint rounding. With 0 decimal places, 2.5
        /// at TRM 1 gives 2, while 2.5 at TRM 3 gives 7.5, which rounds to 8.
        /// </summary>
        static decimal ParteEnteraAplicarTRM(decimal parm, ref ConversionContext c)
        {
            return Math.Round(parm * c.doc.DocInfo.EncabezadoDoc.NumValorTrm, c.decimalPlaces);
        }

        /// <summary>
        /// Builds a tagging form task for the given currency, passing its tag entity id and entity
        /// type as string parameters.
        /// </summary>
        internal static MerlinTaskInfo GetMondenaActualTask(Merlin_Monedas moneda)
        {
            return new EvvaRex.Modelos.Shared.Base.MerlinTaskInfo(EvvaRex.Recursos.Lenguaje.Labels.TAGS_Titulo, EvvaRex.Modelos.Shared.Base.TaskInfoType.Formulario)
            {
                TaskId = "ADMINISTRATIVO_Etiquetar",
                Parameters = new List<string> { moneda.TagIdEntidad.ToString(), moneda.TagTipoEntidad.ToString() },
            };
        }

        #region TaxType

        /// <summary>
        /// Fixed-value tax types produce a per-unit subtotal and all others a percentage subtotal.
        /// </summary>
        private static TaxSubtotalType GetTaxSubtotalType(Merlin_ConceptosFacturacionTipoImpuesto tipoImpuesto, RubroImpuesto item, ref TaxContext c)
        {
            TaxSubtotalType taxt = tipoImpuesto.BitTieneValorFijo ? GetTaxSubtotalTypeTipoImpuestoFijo(item, tipoImpuesto, ref c) : GetTaxSubtotalTypeTipoImpuestoPorcentaje(item, tipoImpuesto, ref c);
            return taxt;
        }

        /// <summary>
        /// Each call records a non-blocking inconsistency. The subtotal has no taxable amount or
        /// percent: PerUnitAmount carries item.Porcentaje, and the base measure is one unit of the
        /// item's unit-of-measure tag code, which must be present.
        /// </summary>
        static TaxSubtotalType GetTaxSubtotalTypeTipoImpuestoFijo(RubroImpuesto item, Merlin_ConceptosFacturacionTipoImpuesto tipoImpuesto, ref TaxContext c)
        {
            c.doc.EstadoValidar.AddInconsistencia("", $"FACE_TaxHelper.BaseUnitMeasure():  Con valor fijo 1 ", TipoInconsistencia.NoBloqueanteDocumento);
            var tax = new TaxSubtotalType();
            tax.TaxAmount = new AmountType { Value = item.ValorImpuesto, currencyID = c.currencyCode };
            tax.PerUnitAmount = new AmountType { Value = item.Porcentaje, currencyID = c.currencyCode };
            tax.TaxCategory = new TaxCategoryType()
            {
                TaxScheme = new TaxSchemeType
                {
                    ID = item.RubroCUFE,
                    Name = GetTaxSchemeName(item, tipoImpuesto),
                }
            };
            tax.BaseUnitMeasure = new MeasureType
            {
                unitCode = item.TagUnidadMedida.Codigo,
                Value = 1,
            };
            return tax;
        }

        static TaxSubtotalType GetTaxSubtotalTypeTipoImpuestoPorcentaje(RubroImpuesto item, Merlin_ConceptosFacturacionTipoImpuesto tipoImpuesto, ref TaxContext c)
        {
            var tax = new TaxSubtotalType();
            // The base and tax amounts share the context's currency code.
            tax.TaxableAmount = new AmountType { Value = item.BaseImpuesto, currencyID = c.currencyCode };
            tax.TaxAmount = new AmountType { Value = item.ValorImpuesto, currencyID = c.currencyCode };
            tax.TaxCategory = new TaxCategoryType()
            {
                Percent = new PercentType { Value = decimal.Round(item.Porcentaje, 2) },
                TaxScheme = new TaxSchemeType
                {
                    ID = item.RubroCUFE,
                    Name = GetTaxSchemeName(item, tipoImpuesto),
                }
            };
            return tax;
        }
        #endregion

        internal static OrderReferenceType GetOrderReference()
        {
            return null;
        }

        /// <summary>
        /// Blank, empty or null purchase references give no order reference. Otherwise the
        /// reference carries the purchase reference text and the document date as its issue date.
        /// </summary>
        static OrderReferenceType GetOrderReferenceCompras(ref OrderReferenceContext c)
        {
            if (c.doc.DocInfo.EncabezadoDoc.StrDocReferenciaCompras.IsNullOrEmptyOrWhiteSpace())
                return null;

            return new OrderReferenceType()
            {
                ID = new IdentifierType()
                {
                    Value = c.doc.DocInfo.EncabezadoDoc.StrDocReferenciaCompras
                },
                IssueDate = c.doc.DocInfo.EncabezadoDoc.DatFechaDocumento
            };
        }
    }
}
