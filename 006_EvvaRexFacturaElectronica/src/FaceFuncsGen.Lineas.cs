/*
 * Builds the line-level and supporting parts of a UBL invoice, credit note or debit note from an
 * IFaceDoc's movement rows and shared document info. The three line builders turn one
 * Merlin_Movimientos row into a line of their document type. They all use the same unit-of-measure
 * lookup and the same allowance, tax and item helpers, so the three line kinds stay consistent.
 * Withholding concepts become allowance entries appended to a list the caller supplies, and
 * EsLineaSinRetencion lets callers pick out the ordinary rows. The remaining helpers add a POS
 * equivalent-document UBL extension to doc.UblDocument and resolve location, seller and item-total
 * text, with fallbacks when data is absent.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO.Compression;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;
using NetVips;
using QRCoder;
using System.Linq;
using Serilog;
using EvvaRex.BussinessObjects.Items;
using UblSharp.UnqualifiedDataTypes;
using UblSharp;
using UblSharp.CommonAggregateComponents;
using UblSharp.CommonExtensionComponents;
using System.Data;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.FacturaElectronica.DianExtensions.InvoiceControl;
using EvvaRex.FacturaElectronica.Enums;
using EvvaRex.FacturaElectronica.Helpers;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.FacturaElectronica.DianExtensions;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Items;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncsGen
    {
        /// <summary>
        /// Picks the common-info concepts flagged as withholdings, treating a null flag as false,
        /// then the detail rows whose concept id is among them. It appends one allowance entry per
        /// row to allowanceCharges, in detail order. Two rows with the same concept give two
        /// entries.
        /// </summary>
        private static void AgregarRetenciones(IFaceDoc doc, List<AllowanceChargeType> allowanceCharges)
        {
            List<Merlin_ConceptosFacturacion> retenciones = doc.DocInfo.InfoComun.Items.Where(
                x => x.BitEsretencion.GetValueOrDefault()).ToList<Merlin_ConceptosFacturacion>();
            List<Merlin_Movimientos> list = doc.DocInfo.Detalle.Where(
                x => retenciones.Select<Merlin_ConceptosFacturacion, decimal>(s => s.NumIdConcepto).Contains<decimal>(x.NumIdConcepto)).ToList<Merlin_Movimientos>();
            foreach (Merlin_Movimientos merlinMovimientos in list)
            {
                // First cannot come up empty, because each row in list was chosen for matching a
                // withholding concept. If concept ids repeat, the first matching concept supplies
                // the description.
                Merlin_ConceptosFacturacion item = retenciones.Where(x => x.NumIdConcepto == merlinMovimientos.NumIdConcepto).First<Merlin_ConceptosFacturacion>();
                
                // ChargeIndicator false marks the entry as an allowance (a deduction) rather than
                // a charge. The row's billing value is placed in the multiplier.
                AllowanceChargeType allowanceChargeType = new AllowanceChargeType()
                {
                    ChargeIndicator = (IndicatorType)false,
                    AllowanceChargeReason = new List<TextType>()
                { (TextType)item.StrDescripcionConcepto.Trim() }, 
                    MultiplierFactorNumeric = (NumericType)merlinMovimientos.NumValorFacturacion
                };

                AmountType amount = new AmountType();
                amount.Value = merlinMovimientos.NumValor;
                amount.currencyID = (string)doc.Currency;
                allowanceChargeType.Amount = amount;
                // The base amount takes the row's quantity field and is stamped with the document
                // currency, like the amount above.
                AmountType baseAmount = new AmountType();
                baseAmount.Value = merlinMovimientos.NumCantidad;
                baseAmount.currencyID = (string)doc.Currency;
                allowanceChargeType.BaseAmount = baseAmount;
                allowanceCharges.Add(allowanceChargeType);
            }
        }

        /// <summary>
        /// True only when the row's concept is among concepts whose withholding flag is explicitly
        /// false. Comparing a bool? to false yields false for null, so a concept with a null flag
        /// matches neither this test nor AgregarRetenciones.
        /// </summary>
        private static bool EsLineaSinRetencion(IFaceDoc doc, Merlin_Movimientos x) =>
            doc.DocInfo.InfoComun.Items
                .Where(z => z.BitEsretencion == false)
                .Select(s => s.NumIdConcepto)
                .Contains(x.NumIdConcepto);

        private static async Task<InvoiceLineType> GetInvoiceLine(IFaceDoc doc, int lineId, Merlin_Movimientos line)
        {
            // If any tax type with id 3 exists in the document, every line's note gets the AIU
            // prefix; otherwise the trimmed observation is used on its own.
            string note = doc.DocInfo.TiposDeImpuestos.Where(x => x.IntIdTipoImpuesto == 3).FirstOrDefault() != null
                ? "Contrato de servicios AIU por concepto de: " + line.StrObservacionConcepto.Trim()
                : line.StrObservacionConcepto.Trim();
            // The null-conditional leaves unitCode null when no unit-of-measure tag is found. The
            // credit and debit note lines do the same.
            string unidadDeMedida = (await FACE_CalcsHelper.GetTagUM(doc, line))?.Codigo;
            // With no commercial discount, the unit price is the billing value. Otherwise the
            // pre-discount unit price is rebuilt, for example NumValor 90, discount 10 and
            // quantity 4 give Math.Round(100 / 4, 2) = 25.00. With a discount, a zero quantity
            // throws DivideByZeroException.
            decimal precio = line.NumValorDescuentoComercial == decimal.Zero
                ? line.NumValorFacturacion
                : Math.Round((line.NumValor + line.NumValorDescuentoComercial) / line.NumCantidad, 2);

            InvoiceLineType lineType = new InvoiceLineType()
            {
                ID = (IdentifierType)lineId.ToString().Trim(),
                InvoicedQuantity = new QuantityType() { Value = line.NumCantidad, unitCode = unidadDeMedida },
                Note = new List<TextType>() { (TextType)note },
                LineExtensionAmount = new AmountType() { Value = line.NumValor, currencyID = (string)doc.Currency },
                Price = new PriceType()
                {
                    PriceAmount = new AmountType() { Value = precio, currencyID = (string)doc.Currency },
                    BaseQuantity = new QuantityType() { Value = line.NumCantidad, unitCode = unidadDeMedida }
                },
                AllowanceCharge = GetLineAllowanceCharge(doc, line),
                TaxTotal = await GetLineTaxTotal(doc, line),
                Item = GetItemSegment(doc, line)
            };

            // A zero unit price triggers a lookup of the item's current price in the row's price
            // list. That price goes into the line as an alternative condition price with type code
            // "01".
            if (precio == decimal.Zero)
            {
                PrecioSistema precioAlternativo = await ItemFuncs.GetPrecioActualItemPorLista(line.NumIdConcepto, line.IntIdLista, doc.Context);
                // HandleError receives the not-found condition and the missing-price error code.
                doc.EstadoValidar.HandleError(precioAlternativo == null, Errors.PRECIOS_ItemSinPrecio);
                lineType.PricingReference = new PricingReferenceType()
                {
                    AlternativeConditionPrice = new List<PriceType>()
                    {
                        new PriceType()
                        {
                            PriceAmount = new AmountType() { Value = precioAlternativo.NumValorFacturacion, currencyID = (string)doc.Currency },
                            PriceTypeCode = (CodeType)"01"
                        }
                    }
                };
            }
            return lineType;
        }

        /// <summary>
        /// Gets the DIAN 2.1 serializer for the POS equivalent-document extension and fills the
        /// wrapper through SetInvoiceControlTypeAsync. It then serializes the wrapper into a fresh
        /// XmlDocument and appends its root element to doc.UblDocument as one more UBL extension.
        /// </summary>
        private static async Task AgregarExtensionDocEquivalentePos(IFaceDoc doc)
        {
            XmlSerializer xmlSerializer = DianExtensions.DocEquivalentePOS.XmlSerializerFactory.Default.GetSerializer(DianVersion.V2_1);
            DocEquivalentePosExtensionsWraperType dian = new DocEquivalentePosExtensionsWraperType();
            await SetInvoiceControlTypeAsync(doc, dian);
            XmlDocument xmlDoc = new XmlDocument();
            // Writing through the navigator's AppendChild builds the DOM directly. Disposing the
            // writer at the end of the using block completes the document before DocumentElement
            // is read.
            using (XmlWriter writer = xmlDoc.CreateNavigator().AppendChild())
            {
                // Declaring the cbc and sts prefixes makes the serialized elements use those
                // prefixes and not generated ones.
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                ns.Add(Xmlns.cbc.Prefix, Xmlns.cbc.NSpace);
                ns.Add(Xmlns.sts.Prefix, Xmlns.sts.NSpace);
                xmlSerializer.Serialize(writer, dian, ns);
            }
            UBLExtensionType ext = new UBLExtensionType() { ExtensionContent = xmlDoc.DocumentElement };
            doc.UblDocument.UBLExtensions.Add(ext);
        }

        /// <summary>
        /// This builder differs from the invoice line in three ways. The note has no AIU prefix,
        /// the price is the billing value without any discount adjustment, and the base quantity is
        /// fixed at 1.
        /// </summary>
        private static async Task<CreditNoteLineType> GetCreditNoteLine(IFaceDoc doc, int lineId, Merlin_Movimientos line)
        {
            string unidadDeMedida = (await FACE_CalcsHelper.GetTagUM(doc, line))?.Codigo;
            CreditNoteLineType lineType = new CreditNoteLineType()
            {
                ID = (IdentifierType)lineId.ToString().Trim(),
                Note = new List<TextType>() { (TextType)line.StrObservacionConcepto.Trim() },
                CreditedQuantity = new QuantityType() { Value = line.NumCantidad, unitCode = unidadDeMedida },
                LineExtensionAmount = new AmountType() { Value = line.NumValor, currencyID = (string)doc.Currency },
                Price = new PriceType()
                {
                    PriceAmount = new AmountType() { Value = line.NumValorFacturacion, currencyID = (string)doc.Currency },
                    BaseQuantity = new QuantityType() { unitCode = unidadDeMedida, Value = decimal.One }
                },
                AllowanceCharge = GetLineAllowanceCharge(doc, line),
                TaxTotal = await GetLineTaxTotal(doc, line),
                Item = GetItemSegment(doc, line)
            };
            return lineType;
        }

        /// <summary>
        /// Mirrors the credit note line, with the same price and base quantity rules, using the
        /// debit note's own quantity property.
        /// </summary>
        private static async Task<DebitNoteLineType> GetDebitNoteLine(IFaceDoc doc, int lineId, Merlin_Movimientos line)
        {
            string unidadDeMedida = (await FACE_CalcsHelper.GetTagUM(doc, line))?.Codigo;
            DebitNoteLineType lineType = new DebitNoteLineType()
            {
                ID = (IdentifierType)lineId.ToString().Trim(),
                Note = new List<TextType>() { (TextType)line.StrObservacionConcepto.Trim() },
                DebitedQuantity = new QuantityType() { Value = line.NumCantidad, unitCode = unidadDeMedida },
                LineExtensionAmount = new AmountType() { Value = line.NumValor, currencyID = (string)doc.Currency },
                TaxTotal = await GetLineTaxTotal(doc, line),
                AllowanceCharge = GetLineAllowanceCharge(doc, line),
                Item = GetItemSegment(doc, line),
                Price = new PriceType()
                {
                    PriceAmount = new AmountType() { Value = line.NumValorFacturacion, currencyID = (string)doc.Currency },
                    BaseQuantity = new QuantityType() { unitCode = unidadDeMedida, Value = decimal.One }
                }
            };
            return lineType;
        }

        private static async Task<string> GetUbicacion(IFaceDoc doc)
        {
            string ubicacion = string.Empty;
            // When the document carries no sede, the cached sede with key 0 is used. If neither
            // exists, the location text falls back to "Principal".
            EvvaRex_Sedes sede = doc.DocInfo.InfoSede ?? await BussinessObjects.CacheInfo.Cache.GetAsync<EvvaRex_Sedes>(0, doc.Context, false);
            if (sede != null)
                ubicacion = sede.Descripcion;
            else
                ubicacion = "Principal";
            return ubicacion;
        }

        private static async Task<string> GetVendedor(IFaceDoc doc)
        {
            // Seller name is resolved in order: first the document third party whose contract id
            // matches the header's seller id.
            string vendedor = doc.DocInfo.Terceros
                .Where(x => x.NumIdContrato == doc.DocInfo.EncabezadoDoc.NumIdTerceroVendedor)
                .FirstOrDefault()?.StrNombreUsuario;
            if (vendedor == null)
            {
                // Next, the contract linked to the system user who generated the document, if that
                // user has an associated person.
                decimal? idTerceroUsuario = await TerceroFuncs.SystemUserHasPerson(doc.DocInfo.EncabezadoDoc.StrUsuarioGenera, doc.Context);
                if (idTerceroUsuario.HasValue)
                {
                    Merlin_Contratos tmpVend = await TerceroFuncs.GetByIdAsync(idTerceroUsuario.Value, doc.Context);
                    vendedor = tmpVend?.StrNombreUsuario;
                }
                // Finally, the generating user name itself is used.
                vendedor = vendedor ?? doc.DocInfo.EncabezadoDoc.StrUsuarioGenera;
            }
            return vendedor.Trim();
        }

        private static string GetValorItems(IFaceDoc doc)
        {
            // InvariantCulture keeps '.' as the decimal separator whatever the thread culture, so
            // 1234.5 becomes "1234.5" and never "1234,5".
            return doc.Totales.ValorItems.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Groups a discount's rate, value and base amount; despite its name it is a class, so
        /// instances are passed by reference.
        /// </summary>
        private class DescuentosStruct
        {
            public decimal Tasa { get; set; }

            public decimal ValorDescuento { get; set; }

            public decimal BaseDescuento { get; set; }
        }
    }
}
