/*
 * Builds the invoice's UUID, its QR text, its legal monetary total and a credit-note line from a
 * FaceTestDoc filled in memory. Each test sets only the fields its builder reads: the resolution
 * list supplies the technical key for the UUID, the company's two base URLs supply the QR link,
 * and the detail lines, taxes and totals supply the monetary total. The UUID test reuses the case
 * that FaceCalcsTests assembles from its parts, so both paths must give the same hash.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.FacturaElectronica;
using EvvaRex.FacturaElectronica.Enums;
using EvvaRex.FacturaElectronica.Helpers;
using EvvaRex.Modelos.Shared.Transaccional;
using Xunit;

namespace EvvaRex.Tests.FacturaElectronica
{
    /// <summary>The document builders of FaceFuncsGen: the invoice's UUID, its QR text and its legal monetary total.</summary>
    public class FaceBuildersTests
    {
        [Fact]
        public async Task Invoice_uuid_is_the_cufe_of_its_fields_with_time_zone_and_technical_key()
        {
            // DIAN's annex example: invoice 323200000129 of 2019-01-16 10:53:10-05:00, production.
            var doc = FaceTestDoc.Invoice("700085371", "800199436", 1500000m, 1785000m,
                new RubroImpuesto { RubroCUFE = "01", BaseImpuesto = 1500000m, ValorImpuesto = 285000m });
            // The first argument of FaceTestDoc.Invoice is the issuer's id and the second the
            // buyer's; the UUID is built from these, the amounts, the taxes and this document
            // number.
            doc.IdDocumentoFACE = "323200000129";
            doc.FechaDocumentoUtf = new DateTime(2019, 1, 16, 10, 53, 10);
            // The header's resolution id 3 picks the matching entry below, and that entry's
            // ClaveTecnica goes into the hash.
            doc.DocInfo.EncabezadoDoc.IntIdResolucion = 3;
            doc.DocInfo.InfoComun = new FACEDocInfoComun
            {
                Resoluciones = new List<Merlin_TiposDocumentos_Resoluciones>
                {
                    new Merlin_TiposDocumentos_Resoluciones { IntIdResolucion = 3, ClaveTecnica = "693ff6f2a553c3646a063436fd4dd9ded0311471" }
                }
            };

            var uuid = await doc.GetUUID();

            // The time is written with a fixed -05:00 offset after the clock time of
            // FechaDocumentoUtf.
            Assert.Equal("10:53:10-05:00", doc.HoraDocumento());
            Assert.Equal("8bb918b19ba22a694f1da11c643b5e9de39adf60311cf179179e9b33381030bcd4c3c3f156c506ed5908f9276f5bd9b4", uuid.Value);
            // schemeID "1" is the environment code that ends the hashed text; the Pruebas
            // documents in FaceDocumentsTests give "2".
            Assert.Equal("CUFE-SHA384", uuid.schemeName);
            Assert.Equal("1", uuid.schemeID);
        }

        [Fact]
        public async Task Qr_text_lists_the_dian_fields_in_order_and_ends_with_the_url_of_the_environment()
        {
            // The issuer id carries a "-1" suffix here, which must not appear in the QR text.
            var doc = FaceTestDoc.Invoice("700085371-1", "800199436", 1500000m, 1793000m,
                new RubroImpuesto { RubroCUFE = "01", BaseImpuesto = 1500000m, ValorImpuesto = 285000m },
                new RubroImpuesto { RubroCUFE = "04", BaseImpuesto = 100000m, ValorImpuesto = 8000m });
            // The two taxes are grouped by code first, the same step that precedes the tax values
            // in FaceCalcsTests.
            await FACE_CalcsHelper.ConsolidarImpuestosCUFE(doc);
            doc.IdDocumentoFACE = "SETP990000002";
            doc.FechaDocumentoUtf = new DateTime(2019, 1, 16, 10, 53, 10);
            doc.UUID = "8bb918b1";
            // Pruebas selects FACE_UrlBaseQrCodeHabilitacion instead of FACE_UrlBaseQrCode for the
            // link.
            doc.Ambiente = EvvaRex.Modelos.Shared.Enums.Ambiente.Pruebas;
            doc.DocInfo.Empresa.FACE_UrlBaseQrCode = "https://catalogo-vpfe.dian.gov.co/document/searchqr?documentkey=";
            doc.DocInfo.Empresa.FACE_UrlBaseQrCodeHabilitacion = "https://catalogo-vpfe-hab.dian.gov.co/document/searchqr?documentkey=";

            // The text format puts one "Key: value" pair on each line, separated by '\n'.
            string[] lineas = (await new FACE_QrCodeHelper(doc).GetQrText(FACE_QrFormat.Text)).Split('\n');

            // Asserts the 11 keys, in order, by taking the text before the first colon of each
            // line.
            Assert.Equal(new[] { "NumFac", "FecFac", "HorFac", "NitFac", "DocAdq", "ValFac", "ValIva", "ValOtroIm", "ValTolFac", "CUFE", "URL" },
                Array.ConvertAll(lineas, l => l.Substring(0, l.IndexOf(':'))));
            Assert.Equal("NumFac: SETP990000002", lineas[0]);
            Assert.Equal("HorFac: 10:53:10-05:00", lineas[2]);
            // The "-1" suffix of the issuer id is dropped.
            Assert.Equal("NitFac: 700085371", lineas[3]);
            // The tax with code "04" is reported as other taxes, with two decimals.
            Assert.Equal("ValOtroIm: 8000.00", lineas[7]);
            // The URL is the selected base followed by the document's UUID.
            Assert.Equal("URL: https://catalogo-vpfe-hab.dian.gov.co/document/searchqr?documentkey=8bb918b1", lineas[10]);
        }

        [Fact]
        public void Legal_monetary_total_rounds_half_away_and_takes_the_peso_adjustment_as_payable_rounding()
        {
            var doc = FaceTestDoc.Invoice("700085371", "800199436", 0m, 0m);
            doc.Totales.PayableAmount = 238.005m;
            doc.Totales.AjusteAlPeso = 0.125m;
            // 2 × 100.0025 = 200.005, which rounds half away from zero to 200.01.
            var linea = new Merlin_Movimientos { NumCantidad = 2m, NumValorFacturacion = 100.0025m };
            linea.Merlin_Movimientos_Impuestos = new ObservableCollection<Merlin_Movimientos_Impuestos>
            {
                new Merlin_Movimientos_Impuestos { NumTasa = 19m }
            };
            doc.DocInfo.Detalle = new List<Merlin_Movimientos> { linea };

            var total = doc.GetLegalMonetaryTotal();

            // The line amount comes from quantity times unit value, not from the header's totals.
            Assert.Equal(200.01m, total.LineExtensionAmount.Value);
            Assert.Equal(238.01m, total.TaxInclusiveAmount.Value);
            // The 0.125 peso adjustment rounds half away from zero to 0.13 and becomes the payable
            // rounding.
            Assert.Equal(0.13m, total.PayableRoundingAmount.Value);
            // 238.005 rounds to 238.01 half away from zero; round-half-to-even would give 238.00.
            Assert.Equal(238.01m, total.PayableAmount.Value);
            // No allowance is given, so the element is left out (null) rather than set to zero.
            Assert.Null(total.AllowanceTotalAmount);
            Assert.Equal("COP", total.PayableAmount.currencyID);
        }

        [Fact]
        public void Legal_monetary_total_reports_no_charges_or_prepayment_the_document_lacks()
        {
            var doc = FaceTestDoc.Invoice("700085371", "800199436", 0m, 0m);
            doc.Totales.PayableAmount = 119m;
            doc.DocInfo.Detalle = new List<Merlin_Movimientos> { new Merlin_Movimientos { NumCantidad = 1m, NumValorFacturacion = 100m } };

            var total = doc.GetLegalMonetaryTotal();

            // Unlike the allowance, charges and prepayment are always present, with 0 when the
            // document has none.
            Assert.Equal(0m, total.ChargeTotalAmount.Value);
            Assert.Equal(0m, total.PrepaidAmount.Value);
            Assert.Equal(119m, total.PayableAmount.Value);
        }

        [Fact]
        public async Task Credit_note_line_of_an_item_whose_unit_has_no_dian_code_is_built_without_a_unit_code()
        {
            var doc = FaceTestDoc.Invoice("700085371", "800199436", 100m, 100m);
            doc.DocInfo.InfoComun = new FACEDocInfoComun
            {
                Items = new List<Merlin_ConceptosFacturacion> { new Merlin_ConceptosFacturacion { NumIdConcepto = 1, IntIdUM = 9, StrItemCodigo = "A1" } },
                UnidaesDeMedida = new List<Merlin_UnidadesDeMedida>(),
            };
            doc.DocInfo.Impuestos = new List<Merlin_Movimientos_Impuestos>();
            doc.DocInfo.Detalle = new List<Merlin_Movimientos>
            {
                new Merlin_Movimientos { NumIdConcepto = 1, NumCantidad = 2m, NumValorFacturacion = 50m, NumValor = 100m, StrObservacionConcepto = "Devolución " }
            };

            var linea = (await doc.GetCreditNoteDetail()).Single();

            // A unit with no code gives a null unitCode, not an empty one, and the line is still
            // built.
            Assert.Null(linea.CreditedQuantity.unitCode);
            Assert.Equal(2m, linea.CreditedQuantity.Value);
            // The line amount is taken from NumValor (100), which equals 2 × 50 here.
            Assert.Equal(100m, linea.LineExtensionAmount.Value);
        }
    }
}
