/*
 * Builds the UBL line lists for credit notes and debit notes from the detail movements of the
 * wrapped document. Each public method keeps only the movements whose concept belongs to a
 * non-withholding item, numbers them from 1, and turns each one into a line with quantity,
 * amounts, unit price, taxes, allowance/charges and an item segment. Taxes for a line are gathered
 * by transaction id into one TaxTotal. Each tax record becomes a fixed-value or a percentage
 * subtotal, depending on its tax type. All lookups read the shared Documento, so it must be set,
 * with DocInfo filled, before any method runs.
 */
using EvvaRex.FacturaElectronica.Enums;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UblSharp.CommonAggregateComponents;
using UblSharp.UnqualifiedDataTypes;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.FacturaElectronica.Helpers
{
    public class FACE_NotesLineHelper
    {
        #region constructor

        public FACE_NotesLineHelper(IFaceDoc doc)
        {
            Documento = doc;
        }

        #endregion constructor

        #region properties

        public IFaceDoc Documento { get; set; }

        #endregion properties

        #region MethodsAsync

        // CreditNote notes
        public async Task<List<CreditNoteLineType>> GetCreditNoteDetail()
        {
            // A movement is kept only if its concept id matches an item flagged as not a
            // withholding. For example, with items 10 (normal) and 20 (withholding) and movements
            // for concepts 10, 20 and 10, two lines are produced with IDs "1" and "2".
            var items = Documento.DocInfo.Detalle.Where(x => Documento.DocInfo.Items.Where(z => z.BitEsretencion == false).Select(s => s.NumIdConcepto).Contains(x.NumIdConcepto)).ToList();
            List<CreditNoteLineType> detalle = new List<CreditNoteLineType>();
            // Line IDs are sequential in detail order, because each line is awaited before the
            // counter advances.
            int lineId = 1;
            foreach (var item in items)
            {
                detalle.Add(await GetLine(item, lineId));
                lineId++;
            }

            return detalle;
        }

        // DebitnNote notes
        public async Task<List<DebitNoteLineType>> GetDebitNoteDetail()
        {
            // Same filter as the credit note path, so both note types carry the same line set for
            // a document.
            var items = Documento.DocInfo.Detalle.Where(x => Documento.DocInfo.Items.Where(z => z.BitEsretencion == false).Select(s => s.NumIdConcepto).Contains(x.NumIdConcepto)).ToList();
            List<DebitNoteLineType> detalle = new List<DebitNoteLineType>();
            int lineId = 1;
            foreach (var item in items)
            {
                detalle.Add(await GetDebitLine(item, lineId));
                lineId++;
            }

            return detalle;
        }

        private async Task<DebitNoteLineType> GetDebitLine(Merlin_Movimientos line, int lineId)
        {
            // The unit code is null when the unit tag lookup gives null. The same code is reused
            // for the quantity and for the price base quantity.
            string unidadDeMedida = (await FACE_CalcsHelper.GetTagUM(Documento, line))?.Codigo;
            // BaseQuantity is fixed at 1, so PriceAmount is the price of one unit, while
            // LineExtensionAmount carries the movement's total value. StrObservacionConcepto must
            // be non-null because it is trimmed.
            DebitNoteLineType lineType = new DebitNoteLineType()
            {
                ID = lineId.ToString().Trim(),
                Note = new List<TextType>() { line.StrObservacionConcepto.Trim() },
                DebitedQuantity = new QuantityType { Value = line.NumCantidad, unitCode = unidadDeMedida },
                LineExtensionAmount = new AmountType { Value = line.NumValor, currencyID = Documento.Currency },
                TaxTotal = await GetLineTaxTotal(line),
                AllowanceCharge = GetLineAllowanceCharge(line),
                Item = GetItemSegment(line),
                Price = new PriceType
                {
                    PriceAmount = new AmountType { Value = line.NumValorFacturacion, currencyID = Documento.Currency },
                    BaseQuantity = new QuantityType { unitCode = unidadDeMedida, Value = 1 }
                }
            };
            return lineType;
        }

        // Segmmentos del detalle
        private async Task<CreditNoteLineType> GetLine(Merlin_Movimientos line, int lineId)
        {
            string unidadDeMedida = (await FACE_CalcsHelper.GetTagUM(Documento, line))?.Codigo;
            // Mirrors the debit line, with CreditedQuantity in place of DebitedQuantity. Note,
            // PriceAmount and LineExtensionAmount come from the same movement fields.
            CreditNoteLineType lineType = new CreditNoteLineType()
            {
                ID = lineId.ToString().Trim(),
                Note = new List<TextType>() { line.StrObservacionConcepto.Trim() },
                CreditedQuantity = new QuantityType { Value = line.NumCantidad, unitCode = unidadDeMedida },
                LineExtensionAmount = new AmountType { Value = line.NumValor, currencyID = Documento.Currency },
                Price = new PriceType
                {
                    PriceAmount = new AmountType { Value = line.NumValorFacturacion, currencyID = Documento.Currency },
                    BaseQuantity = new QuantityType { unitCode = unidadDeMedida, Value = 1 }
                },
                AllowanceCharge = GetLineAllowanceCharge(line),
                TaxTotal = await GetLineTaxTotal(line),
                Item = GetItemSegment(line),
            };
            return lineType;
        }

        private List<AllowanceChargeType> GetLineAllowanceCharge(Merlin_Movimientos line)
        {
            // When the document has any withholding item, this logs an error inconsistency and
            // still returns an empty list. An item with a null flag counts as not a withholding.
            if (Documento.DocInfo.Items.Where(x => x.BitEsretencion == true).Count() > 0)
            {
                Documento.EstadoValidar.AddInconsistencia("", "Pag:69  FACE_InvoiceLineHelper.GetLineAllowanceCharge(); No implementado ", TipoInconsistencia.Error);
            }
            List<AllowanceChargeType> cargosOdescuentos = new List<AllowanceChargeType>();
            return cargosOdescuentos;
        }

        /// <summary>
        /// Returns an empty list when no tax record shares the line's transaction id. Otherwise it
        /// returns a single TaxTotal whose amount is the sum of the records. For example, records
        /// of 190 and 50 give TaxAmount 240 and two subtotals.
        /// </summary>
        private async Task<List<TaxTotalType>> GetLineTaxTotal(Merlin_Movimientos line)
        {
            List<TaxTotalType> impuestos = new List<TaxTotalType>();
            var imps = Documento.DocInfo.Impuestos
                        .Where(x => x.NumIdTransaccion == line.NumIdTransaccion)
                        .ToList();
            if (imps.Count() > 0)
            {
                TaxTotalType total = new TaxTotalType()
                {
                    TaxAmount = new AmountType
                    {
                        Value = imps.Sum(s => s.NumValorImpuesto),
                        currencyID = Documento.Currency
                    }
                };
                total.TaxSubtotal = new List<TaxSubtotalType>();
                // Subtotals are awaited one at a time, so their order follows the tax records'
                // order.
                foreach (var imp in imps)
                {
                    total.TaxSubtotal.Add(await ProcesarImpuesto(line, imp));
                }

                impuestos.Add(total);
            }

            return impuestos;
        }

        private ItemType GetItemSegment(Merlin_Movimientos det)
        {
            // First throws if no item has this concept. Lines reached through the public methods
            // already passed the concept filter, so a match exists on those paths.
            var itemInfo = Documento.DocInfo.Items.First(x => x.NumIdConcepto == det.NumIdConcepto);
            var item = new ItemType()
            {
                Description = new List<TextType>() { itemInfo.StrDescripcionConcepto },
                ManufacturersItemIdentification = string.IsNullOrEmpty(itemInfo.StrReferencia) || string.IsNullOrWhiteSpace(itemInfo.StrReferencia) ? new List<ItemIdentificationType>() : new List<ItemIdentificationType>()
                {
                    new ItemIdentificationType
                    {
                        ID = itemInfo.StrReferencia.Trim()
                    }
                },
                SellersItemIdentification = new ItemIdentificationType
                {
                    ID = itemInfo.NumIdConcepto.ToString().Trim(),
                    ExtendedID = itemInfo.StrItemCodigo.Trim()
                },
                StandardItemIdentification = GetStandardIdentification(itemInfo)

            };
            return item;
        }

        /// <summary>
        /// Export invoices identify the item by its tariff code under scheme "020", which needs the
        /// item's export info to be present. Every other document type uses the trimmed barcode
        /// under scheme "999", or gives null when the barcode is blank.
        /// </summary>
        private ItemIdentificationType GetStandardIdentification(Merlin_ConceptosFacturacion item)
        {
            ItemIdentificationType itemID;
            if (Documento.TipoDocumento == FACE_TipoDocumento.InvoiceExport)
            {
                itemID = new ItemIdentificationType()
                {
                    ID = new IdentifierType
                    {
                        Value = item.Merlin_ConceptosFacturacion_InfoExportaciones.StrHTSCodigoArancelario,
                        schemeID = "020"
                    }
                };
            }
            else
            {
                itemID = string.IsNullOrEmpty(item.StrCodBarras) || string.IsNullOrWhiteSpace(item.StrCodBarras) ? null : new ItemIdentificationType()
                {
                    ID = new IdentifierType
                    {
                        Value = item.StrCodBarras.Trim(),
                        schemeID = "999"
                    }
                };
            }
            return itemID;
        }

        /// <summary>
        /// The tax type's fixed-value flag decides the subtotal shape. Fixed-value taxes are
        /// expressed per unit of quantity, and the rest are expressed as a percent of the line
        /// value.
        /// </summary>
        private async Task<TaxSubtotalType> ProcesarImpuesto(Merlin_Movimientos det, Merlin_Movimientos_Impuestos imp)
        {
            var tipoImpuesto = GetTipoImpuesto(imp);
            TaxSubtotalType tax;
            if (tipoImpuesto.BitTieneValorFijo)
            {
                tax = await ImpuestoValorFijo(det, imp);
            }
            else
            {
                tax = ImpuestoPorcentaje(det, imp);
            }
            return tax;
        }

        private Merlin_ConceptosFacturacionTipoImpuesto GetTipoImpuesto(Merlin_Movimientos_Impuestos item)
        {
            // Resolves the tax through the item whose concept id is the tax's concept. First
            // throws if that item or its type is missing, and Value throws if the item has no tax
            // type id.
            int idImpuesto = Documento.DocInfo.Items.First(x => x.NumIdConcepto == item.NumIdConcepto_Impuesto).IntIdTipoImpuesto.Value;
            return Documento.DocInfo.TiposDeImpuestos.First(x => x.IntIdTipoImpuesto == idImpuesto);
        }
        private TaxSubtotalType ImpuestoPorcentaje(Merlin_Movimientos det, Merlin_Movimientos_Impuestos imp)
        {
            // The classification row is matched by converting its entity id to decimal and
            // comparing it with the tax concept id. Its tag gives the scheme code and name.
            int idTag = Documento.DocInfo.ClasificacionImpuestos.Where(x => System.Convert.ToDecimal(x.IdEntidad) == imp.NumIdConcepto_Impuesto).Select(s => s.IdTag).First();
            var tipoImpuesto = EvvaRexTagsInfo.GetTagInfo((EvvaRexTags)idTag);
            // The amounts are copied from the records rather than computed here. For example, a
            // line value of 1000 with rate 19 gives TaxableAmount 1000 and Percent 19, and
            // TaxAmount is whatever the tax record holds, such as 190.
            TaxSubtotalType tax = new TaxSubtotalType
            {
                TaxableAmount = new AmountType
                {
                    Value = det.NumValor,
                    currencyID = Documento.Currency
                },
                TaxAmount = new AmountType
                {
                    Value = imp.NumValorImpuesto,
                    currencyID = Documento.Currency
                },
                TaxCategory = new TaxCategoryType
                {
                    Percent = imp.NumTasa,
                    TaxScheme = new TaxSchemeType
                    {
                        ID = tipoImpuesto.Codigo,
                        Name = tipoImpuesto.TagName
                    }
                }
            };
            return tax;
        }

        private async Task<TaxSubtotalType> ImpuestoValorFijo(Merlin_Movimientos det, Merlin_Movimientos_Impuestos imp)
        {
            // The scheme code and name are resolved from the classification tag in the same way as
            // in the percentage case.
            int tag = Documento.DocInfo.ClasificacionImpuestos.Where(x => System.Convert.ToDecimal(x.IdEntidad) == imp.NumIdConcepto_Impuesto).Select(s => s.IdTag).First();
            var tagInfo = EvvaRexTagsInfo.GetTagInfo((EvvaRexTags)tag);
            // The quantity is used as the taxable amount and the rate as the amount per unit,
            // measured against one unit of the line's unit code. For example, 3 units at a rate of
            // 50 give TaxableAmount 3 and PerUnitAmount 50, and TaxAmount comes from the record.
            // No Percent is set on the category.
            TaxSubtotalType tax = new TaxSubtotalType
            {
                TaxableAmount = new AmountType
                {
                    Value = det.NumCantidad,
                    currencyID = Documento.Currency
                },
                TaxAmount = new AmountType
                {
                    Value = imp.NumValorImpuesto,
                    currencyID = Documento.Currency
                },
                BaseUnitMeasure = new MeasureType
                {
                    unitCode = (await FACE_CalcsHelper.GetTagUM(Documento, det))?.Codigo,
                    Value = 1
                },
                PerUnitAmount = new AmountType
                {
                    Value = imp.NumTasa,
                    currencyID = Documento.Currency
                },
                TaxCategory = new TaxCategoryType
                {
                    TaxScheme = new TaxSchemeType
                    {
                        ID = tagInfo.Codigo,
                        Name = tagInfo.TagName
                    }
                }
            };
            return tax;
        }
        #endregion MethodsAsync
    }
}
