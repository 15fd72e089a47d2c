/*
 * Assembles UBL Invoice and CreditNote objects from the builders of a FaceTestDoc, serializes them
 * through UblSharp and reads the XML back to check element order, values and attributes. Documento
 * fills the shared base: issuer and buyer ids, one IVA tax, test environment, a fixed date, a
 * software PIN, and lookup lists that map the document type, resolution and identification type to
 * a prefix, a technical key and a DIAN code. Each test sets IdDocumentoFACE before GetUUID, since
 * the id is the first part of the hashed text. The expected UUIDs are recomputed with the
 * framework's SHA-384 from the literal field values, independently of FACE_CalcsHelper.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.FacturaElectronica;
using EvvaRex.FacturaElectronica.Enums;
using EvvaRex.FacturaElectronica.Helpers;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Transaccional;
using UblSharp;
using Xunit;

namespace EvvaRex.Tests.FacturaElectronica
{
    /// <summary>
    /// The UBL documents as FACE_Doc_Invoice and FACE_Doc_CreditNote assemble them from 006's builders. The
    /// documents' own Generar first reads the signing settings and the document from SQL Server, and the parties,
    /// lines and tax totals read their DIAN codes from the tags there; these tests take the builders that work on
    /// the loaded document.
    /// </summary>
    public class FaceDocumentsTests
    {
        /// <summary>
        /// Short names for the UBL basic, aggregate and extension namespaces, used to find elements
        /// in the parsed XML.
        /// </summary>
        static readonly XNamespace Cbc = Ns.Cbc;
        static readonly XNamespace Cac = Ns.Cac;
        static readonly XNamespace Ext = Ns.Ext;

        /// <summary>
        /// valorItems is used both as the line total and as the IVA base, so each document has a
        /// single "01" tax.
        /// </summary>
        static FaceTestDoc Documento(FACE_TipoDocumento tipo, decimal valorItems, decimal valorTotal, decimal iva)
        {
            var doc = FaceTestDoc.Invoice("900373115", "800199436", valorItems, valorTotal,
                new RubroImpuesto { RubroCUFE = "01", BaseImpuesto = valorItems, ValorImpuesto = iva });
            doc.TipoDocumento = tipo;
            doc.Ambiente = Ambiente.Pruebas;
            doc.FechaDocumentoUtf = new DateTime(2019, 1, 12, 7, 0, 0);
            // The software PIN goes into the credit note's hash instead of the resolution's
            // technical key.
            doc.DocInfo.Empresa.FACE_SoftwarePin = "12301";
            doc.DocInfo.EncabezadoDoc.IntIdDocumento = 4;
            doc.DocInfo.EncabezadoDoc.IntIdResolucion = 3;
            doc.DocInfo.InfoComun = new FACEDocInfoComun
            {
                TiposDocumentos = new List<Merlin_TiposDocumentos> { new Merlin_TiposDocumentos { IntIdDocumento = 4, StrPrefijoDocumento = "SE-TP" } },
                Resoluciones = new List<Merlin_TiposDocumentos_Resoluciones> { new Merlin_TiposDocumentos_Resoluciones { IntIdResolucion = 3, ClaveTecnica = "fc8eac422eba16e22ffd8c6f94b3f40a6e38162c" } },
                TiposIdentificacion = new List<Merlin_Terceros_Tipos_De_Identificacion> { new Merlin_Terceros_Tipos_De_Identificacion { IntIdTipoIdentificacion = 0, StrCodigoDian = "31" } },
            };
            doc.DocInfo.Terceros[0].StrNombreUsuario = "Comprador SAS";
            return doc;
        }

        /// <summary>
        /// Serializes to memory and parses the UTF-8 text, so assertions read the XML exactly as it
        /// would be written.
        /// </summary>
        static XDocument Guardar(IBaseDocument document)
        {
            using var stream = new MemoryStream();
            document.Save(stream);
            return XDocument.Parse(Encoding.UTF8.GetString(stream.ToArray()));
        }

        /// <summary>
        /// Lowercase hex, to match the format of the UUIDs the builders produce.
        /// </summary>
        static string Sha384(string text) => Convert.ToHexString(SHA384.HashData(Encoding.UTF8.GetBytes(text))).ToLowerInvariant();

        [Fact]
        public async Task Invoice_of_two_lines_serializes_as_ubl_invoice_with_its_cufe_parties_totals_and_signature_slot()
        {
            var doc = Documento(FACE_TipoDocumento.Invoice, 150m, 178.5m, 28.5m);
            doc.DocInfo.EncabezadoDoc.NumDocumentonumero = 990000001;
            doc.DocInfo.EncabezadoDoc.StrObservacionDocumento = " Entrega en bodega ";
            doc.DocInfo.Detalle = new List<Merlin_Movimientos>
            {
                new Merlin_Movimientos { NumCantidad = 2m, NumValorFacturacion = 50m, NumValor = 100m },
                new Merlin_Movimientos { NumCantidad = 1m, NumValorFacturacion = 50m, NumValor = 50m },
            };
            doc.Totales.PayableAmount = 178.5m;
            // GetDocumentId joins the prefix "SE-TP" without its hyphen and the number 990000001,
            // giving "SETP990000001".
            doc.IdDocumentoFACE = doc.GetDocumentId();
            var invoice = new InvoiceType
            {
                UBLExtensions = new(),
                UBLVersionID = "UBL 2.1",
                ProfileExecutionID = doc.GetProfileExecutionID(),
                ID = doc.IdDocumentoFACE,
                UUID = await doc.GetUUID(),
                IssueDate = doc.FechaDocumentoUtf,
                IssueTime = doc.HoraDocumento(),
                InvoiceTypeCode = doc.GetTipoDocumento(),
                Note = doc.GetNotes(),
                DocumentCurrencyCode = doc.Currency,
                TaxRepresentativeParty = await FaceFuncsGen.GetTaxRepresentativeParty(doc),
                LegalMonetaryTotal = doc.GetLegalMonetaryTotal(),
            };
            // The signature slot is added to the UBL object stored on the document, so it must be
            // set before SignatureExtension runs.
            doc.UblDocument = invoice;
            doc.SignatureExtension();

            var root = Guardar(invoice).Root;

            Assert.Equal(XName.Get("Invoice", "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2"), root.Name);
            // Elements must come out in this order, whatever order the properties are set in.
            Assert.Equal(new[] { "UBLExtensions", "UBLVersionID", "ProfileExecutionID", "ID", "UUID", "IssueDate", "IssueTime",
                "InvoiceTypeCode", "Note", "DocumentCurrencyCode", "TaxRepresentativeParty", "LegalMonetaryTotal" },
                root.Elements().Select(e => e.Name.LocalName));
            // Before signing, the extension content holds only the placeholder element
            // SignatureDummie.
            Assert.Equal("SignatureDummie", root.Element(Ext + "UBLExtensions").Element(Ext + "UBLExtension").Element(Ext + "ExtensionContent").Elements().Single().Name.LocalName);
            Assert.Equal("SETP990000001", root.Element(Cbc + "ID").Value);
            var uuid = root.Element(Cbc + "UUID");
            // Amounts are written with two decimals, codes "04" and "03" have 0.00 because only
            // IVA is set, and the final "2" is the code for the Pruebas environment.
            Assert.Equal(Sha384("SETP990000001" + "2019-01-12" + "07:00:00-05:00" + "150.00" + "01" + "28.50" + "04" + "0.00" + "03" + "0.00"
                + "178.50" + "900373115" + "800199436" + "fc8eac422eba16e22ffd8c6f94b3f40a6e38162c" + "2"), uuid.Value);
            Assert.Equal("CUFE-SHA384", uuid.Attribute("schemeName").Value);
            Assert.Equal("2019-01-12", root.Element(Cbc + "IssueDate").Value);
            Assert.Equal("01", root.Element(Cbc + "InvoiceTypeCode").Value);
            // Leading and trailing spaces of the observation are trimmed in the note.
            Assert.Equal("Entrega en bodega", root.Element(Cbc + "Note").Value);
            // The buyer's id, the second argument of FaceTestDoc.Invoice, becomes the tax
            // representative party.
            Assert.Equal("800199436", root.Element(Cac + "TaxRepresentativeParty").Element(Cac + "PartyIdentification").Element(Cbc + "ID").Value);
            var total = root.Element(Cac + "LegalMonetaryTotal");
            Assert.Equal(150m, (decimal)total.Element(Cbc + "LineExtensionAmount"));
            // Amounts carry the currency as a currencyID attribute.
            Assert.Equal("COP", total.Element(Cbc + "LineExtensionAmount").Attribute("currencyID").Value);
            Assert.Equal(178.5m, (decimal)total.Element(Cbc + "PayableAmount"));
        }

        [Fact]
        public async Task Credit_note_uuid_is_the_cude_with_the_software_pin_and_its_billing_reference_is_the_invoice_cufe()
        {
            // DIAN's annex example of a credit note: 8110007871 of 2019-01-12 07:00:00-05:00, test environment.
            var doc = Documento(FACE_TipoDocumento.NotaCredito, 95000m, 113050m, 18050m);
            doc.IdDocumentoFACE = "8110007871";
            doc.DocInfo.DocumentoReferencia = new FACE_DocumentoReferencia
            {
                StrPrefijoDocumento = "SE-TP", NumDocumentonumero = 990000001, FaceUUID = "b4cbb9c3", DatFechaDocumento = new DateTime(2019, 1, 10),
            };
            var creditNote = new CreditNoteType
            {
                ID = doc.IdDocumentoFACE,
                UUID = await doc.GetUUID(),
                BillingReference = new FACE_BillingReferenceHelper(doc).GetBillingReferences(),
            };

            var root = Guardar(creditNote).Root;

            Assert.Equal(XName.Get("CreditNote", "urn:oasis:names:specification:ubl:schema:xsd:CreditNote-2"), root.Name);
            var uuid = root.Element(Cbc + "UUID");
            // The same field order as the invoice, but the software PIN "12301" takes the place of
            // the technical key.
            Assert.Equal(Sha384("8110007871" + "2019-01-12" + "07:00:00-05:00" + "95000.00" + "01" + "18050.00" + "04" + "0.00" + "03" + "0.00"
                + "113050.00" + "900373115" + "800199436" + "12301" + "2"), uuid.Value);
            Assert.Equal("CUDE-SHA384", uuid.Attribute("schemeName").Value);
            // schemeID "2" matches the test environment set in Documento.
            Assert.Equal("2", uuid.Attribute("schemeID").Value);
            var referencia = root.Element(Cac + "BillingReference").Element(Cac + "InvoiceDocumentReference");
            // The reference ID is built from the referenced document's prefix without its hyphen
            // and its number, like the invoice's own ID.
            Assert.Equal("SETP990000001", referencia.Element(Cbc + "ID").Value);
            // The referenced invoice's UUID is copied as given and labelled CUFE, while the credit
            // note's own UUID is labelled CUDE.
            Assert.Equal("b4cbb9c3", referencia.Element(Cbc + "UUID").Value);
            Assert.Equal("CUFE-SHA384", referencia.Element(Cbc + "UUID").Attribute("schemeName").Value);
            // Only the date part of DatFechaDocumento is written.
            Assert.Equal("2019-01-10", referencia.Element(Cbc + "IssueDate").Value);
        }
    }
}
