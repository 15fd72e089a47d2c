/*
 * Builds the UBL invoice lines for an electronic invoice from the movement rows in the shared
 * document. GetInvoiceDetail keeps the detail rows whose concept is not a retention, and GetLine
 * turns each kept row into an InvoiceLineType with its unit of measure, item identification and
 * per-line taxes. Each tax row becomes either a percentage subtotal or a fixed per-unit subtotal,
 * as its tax type decides. Every lookup reads Documento.DocInfo, so its Items, Detalle, Impuestos,
 * TiposDeImpuestos and ClasificacionImpuestos collections must be loaded before any call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.FacturaElectronica.Enums;
using EvvaRex.Modelos;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using UblSharp.CommonAggregateComponents;
using UblSharp.UnqualifiedDataTypes;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.FacturaElectronica.Helpers
{
    public class FACE_InvoiceLineHelper

    {

        public FACE_InvoiceLineHelper(IFaceDoc doc)
        {
            Documento = doc;
        }

        public IFaceDoc Documento { get; set; }

        private List<AllowanceChargeType> GetLineAllowanceCharge(Merlin_Movimientos line)
        {

            // An item with a null flag counts as not a retention. A retention item only
            // records an inconsistency here; the returned list is always empty.
            if (Documento.DocInfo.Items.Where(x => x.BitEsretencion == true).Count() > 0)
            {
                Documento.EstadoValidar.AddInconsistencia("", "Pag:69  FACE_InvoiceLineHelper.GetLineAllowanceCharge(); No implementado "); ;
            }
            return new List<AllowanceChargeType>();
        }

        private async Task<List<TaxTotalType>>
            GetLineTaxTotal(Merlin_Movimientos line)
        {
            var impuestos = new List<TaxTotalType>();
            // Tax rows belong to a line when they share its NumIdTransaccion. A line with no tax
            // rows gets an empty list, not a TaxTotal of zero.
            List<Merlin_Movimientos_Impuestos> imps = Documento.DocInfo.Impuestos.Where(x=>x.NumIdTransaccion ==line.NumIdTransaccion).ToList();
            if (imps.Count > 0)
            {
                // Each line gets one TaxTotal whose amount is the sum of its tax rows, so rows of
                // 19 and 5 give 24. Each row also becomes its own subtotal below, in list order,
                // because the subtotals are awaited one at a time.
                var total = new TaxTotalType
                {
                    TaxAmount = new AmountType
                    {
                        Value = imps.Sum(s => s.NumValorImpuesto),
                        currencyID = Documento.Currency
                    }
                };

                total.TaxSubtotal = new List<TaxSubtotalType>();
                foreach (Merlin_Movimientos_Impuestos imp in imps)
                    total.TaxSubtotal.Add(await ProcesarImpuesto(line, imp));

                impuestos.Add(total);
            }
            return impuestos;
        }

        private async Task<InvoiceLineType>
                GetLine(Merlin_Movimientos line, int lineId)
        {
            // A null unit-of-measure tag gives a null unit code here. The fixed-value tax path
            // handles the same call the same way.
            var unidadDeMedida = (await FACE_CalcsHelper.GetTagUM(Documento, line))?.Codigo;

            // The unit code fetched above is used for both the invoiced quantity and the price
            // base quantity. LineExtensionAmount takes the stored NumValor and PriceAmount takes
            // NumValorFacturacion for a base quantity of one; neither value is computed from the
            // quantity here.
            var lineType = new InvoiceLineType
            {
                ID = lineId.ToString().Trim(),
                InvoicedQuantity = new QuantityType
                {
                    Value = line.NumCantidad,
                    unitCode = unidadDeMedida
                },
                Note = new List<TextType>() { line.StrObservacionConcepto.Trim() },
                LineExtensionAmount = new AmountType
                {
                    Value = line.NumValor,
                    currencyID = Documento.Currency
                },
                Price = new PriceType
                {
                    PriceAmount = new AmountType
                    {
                        Value = line.NumValorFacturacion,
                        currencyID = Documento.Currency
                    },
                    BaseQuantity = new QuantityType
                    {
                        unitCode = unidadDeMedida,
                        Value = decimal.One
                    }
                },
                AllowanceCharge = GetLineAllowanceCharge(line),
                TaxTotal = await GetLineTaxTotal(line),
                Item = GetItemSegment(line)
            };
            return lineType;
        }

        private ItemType GetItemSegment(Merlin_Movimientos det)
        {
            // First() throws InvalidOperationException when the line's concept is not in Items, so
            // every emitted row needs its concept loaded.
            var item = Documento.DocInfo.Items.Where(x => x.NumIdConcepto== det.NumIdConcepto).First();
            // The description keeps StrObservacionConcepto untrimmed, while the Note in GetLine
            // trims it. A blank reference gives an empty manufacturers list; otherwise the list
            // holds one entry with the trimmed reference.
            var itemType = new ItemType
            {
                Description = new List<TextType>() { det.StrObservacionConcepto },
                SellersItemIdentification = new ItemIdentificationType
                {
                    ID = item.NumIdConcepto.ToString().Trim(),
                    ExtendedID = item.StrItemCodigo.Trim(),
                },
                ManufacturersItemIdentification = (!string.IsNullOrEmpty(item.StrReferencia)
                && !string.IsNullOrWhiteSpace(item.StrReferencia))
                ? new List<ItemIdentificationType> { new ItemIdentificationType { ID = item.StrReferencia.Trim() } }
                : new List<ItemIdentificationType>(),
                StandardItemIdentification = GetStandardIdentification(item)
            };
            return itemType;
        }

        private ItemIdentificationType GetStandardIdentification(Merlin_ConceptosFacturacion item)
        {
            ItemIdentificationType tmp;
            // Non-export documents use the trimmed barcode with scheme "999", or no identification
            // when the barcode is blank. Export documents always use the HTS tariff code from the
            // concept's export info, untrimmed, with scheme "020".
            if (Documento.TipoDocumento != FACE_TipoDocumento.InvoiceExport)
            { 
                if (!string.IsNullOrEmpty(item.StrCodBarras) && !string.IsNullOrWhiteSpace(item.StrCodBarras))
                    tmp = new ItemIdentificationType { ID = new IdentifierType { Value = item.StrCodBarras.Trim(), schemeID="999" } };
                else tmp = null;

            }
            else
                tmp = new ItemIdentificationType { ID = new IdentifierType { Value = 
                    item.Merlin_ConceptosFacturacion_InfoExportaciones.StrHTSCodigoArancelario, schemeID= "020" } };
            return tmp;
        }

        public async Task<List<InvoiceLineType>> GetInvoiceDetail()
        {
            // Rows of retention concepts are dropped before numbering, so they take no line
            // number.
            var items = Documento.DocInfo.Detalle.Where(x => Documento.DocInfo.Items.Where(z => z.BitEsretencion == false).Select(s => s.NumIdConcepto).Contains(x.NumIdConcepto)).ToList();
            var detalle = new List<InvoiceLineType>();
            // IDs run 1, 2, 3 over the kept rows in list order. For rows A, R, B where R has a
            // retention concept, A gets "1" and B gets "2".
            var lineId = 1;
            foreach (var item in items)
            {
                detalle.Add(await GetLine(item, lineId));
                lineId++;
            }

            return detalle;
        }



        private async Task<TaxSubtotalType>
            ProcesarImpuesto(Merlin_Movimientos det, Merlin_Movimientos_Impuestos imp)
        {
            var tipoImpuesto = GetTipoImpuesto(imp);

            // A tax type flagged BitTieneValorFijo gives a per-unit subtotal; any other tax type
            // gives a percentage subtotal.
            var tax = tipoImpuesto.BitTieneValorFijo 
                ? await ImpuestoValorFijo(det, imp) 
                : ImpuestoPorcentaje(det, imp);
            return tax;
        }

        private Merlin_ConceptosFacturacionTipoImpuesto GetTipoImpuesto(Merlin_Movimientos_Impuestos item)
        {
            // The tax row points to its concept through NumIdConcepto_Impuesto, and that concept's
            // IntIdTipoImpuesto selects the tax type. First() throws when either lookup finds
            // nothing, and .Value throws InvalidOperationException when the concept has no tax
            // type id.
            var idImpuesto = Documento.DocInfo.Items
                .Where(x => x.NumIdConcepto == item.NumIdConcepto_Impuesto)
                .First().IntIdTipoImpuesto.Value;
            var tipoImpuesto = Documento.DocInfo.TiposDeImpuestos.Where(x => x.IntIdTipoImpuesto == idImpuesto).First();
            return tipoImpuesto;
        }

        private TaxSubtotalType ImpuestoPorcentaje(Merlin_Movimientos det, Merlin_Movimientos_Impuestos imp)
        {
            // The classification entry is matched by converting its IdEntidad to decimal and
            // comparing it with the tax concept id. Its IdTag is cast to EvvaRexTags to get the
            // scheme code and name. First() throws when no entry matches.
            var id = Documento.DocInfo.ClasificacionImpuestos.Where(x => Convert.ToDecimal(x.IdEntidad) == imp.NumIdConcepto_Impuesto)
                .Select(s => s.IdTag).First();
            var tag = EvvaRexTagsInfo.GetTagInfo((EvvaRexTags)id);
            

            // The taxable base is the line's NumValor, Percent takes NumTasa, and TaxAmount takes
            // the stored NumValorImpuesto; none of these is derived from the others here.
            var tax = new TaxSubtotalType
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
                        ID = tag.Codigo,
                        Name = tag.TagName
                    }
                },
            };
            return tax;
        }
        
        private async Task<TaxSubtotalType> ImpuestoValorFijo(Merlin_Movimientos det, Merlin_Movimientos_Impuestos imp)
        {
            var tag = Documento.DocInfo.ClasificacionImpuestos.Where(x => Convert.ToDecimal(x.IdEntidad) == imp.NumIdConcepto_Impuesto)
                .Select(s => s.IdTag).First();
            var tagInfo = EvvaRexTagsInfo.GetTagInfo((EvvaRexTags)tag);


            var fixedTax = new TaxSubtotalType
            {
                TaxableAmount = new AmountType { Value = det.NumCantidad, currencyID = Documento.Currency },
                TaxAmount = new AmountType
                {
                    Value = imp.NumValorImpuesto,
                    currencyID = Documento.Currency
                },
                BaseUnitMeasure = new MeasureType
                {
                    unitCode = (await FACE_CalcsHelper.GetTagUM(Documento, det))?.Codigo,
                    Value = decimal.One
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

             return fixedTax;
        }


       
    }

}
