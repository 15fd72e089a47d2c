// Stands in for the UblSharp package (not served): the UBL 2.1 documents that part 006 uses, written from
// its callers and the UBL 2.1 schema names; XmlSerializer attributes give UBL's element names, namespaces and order.
using System.Collections.Generic;
using System.Xml.Serialization;
using UblSharp.CommonAggregateComponents;
using UblSharp.CommonExtensionComponents;
using UblSharp.UnqualifiedDataTypes;

namespace UblSharp
{
    /// <summary>UBL 2.1 Invoice document (root element Invoice).</summary>
    [XmlRoot("Invoice", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2")]
    public partial class InvoiceType : IBaseDocument
    {
        /// <summary>The namespace prefixes written on the root.</summary>
        [XmlIgnore]
        public UblXmlNamespaces Xmlns { get; set; }

        [XmlNamespaceDeclarations]
        public XmlSerializerNamespaces XmlnsDeclarations { get => Xmlns; set => Xmlns = value; }

        [XmlArray("UBLExtensions", Namespace = Ns.Ext, Order = 0)]
        [XmlArrayItem("UBLExtension", Namespace = Ns.Ext)]
        public List<UBLExtensionType> UBLExtensions { get; set; }
        [XmlElement("UBLVersionID", Namespace = Ns.Cbc, Order = 1)]
        public IdentifierType UBLVersionID { get; set; }
        [XmlElement("CustomizationID", Namespace = Ns.Cbc, Order = 2)]
        public IdentifierType CustomizationID { get; set; }
        [XmlElement("ProfileID", Namespace = Ns.Cbc, Order = 3)]
        public IdentifierType ProfileID { get; set; }
        [XmlElement("ProfileExecutionID", Namespace = Ns.Cbc, Order = 4)]
        public IdentifierType ProfileExecutionID { get; set; }
        [XmlElement("ID", Namespace = Ns.Cbc, Order = 5)]
        public IdentifierType ID { get; set; }
        [XmlElement("CopyIndicator", Namespace = Ns.Cbc, Order = 6)]
        public IndicatorType CopyIndicator { get; set; }
        [XmlElement("UUID", Namespace = Ns.Cbc, Order = 7)]
        public IdentifierType UUID { get; set; }
        [XmlElement("IssueDate", Namespace = Ns.Cbc, Order = 8)]
        public DateType IssueDate { get; set; }
        [XmlElement("IssueTime", Namespace = Ns.Cbc, Order = 9)]
        public TimeType IssueTime { get; set; }
        [XmlElement("DueDate", Namespace = Ns.Cbc, Order = 10)]
        public DateType DueDate { get; set; }
        [XmlElement("InvoiceTypeCode", Namespace = Ns.Cbc, Order = 11)]
        public CodeType InvoiceTypeCode { get; set; }
        [XmlElement("Note", Namespace = Ns.Cbc, Order = 12)]
        public List<TextType> Note { get; set; }
        [XmlElement("TaxPointDate", Namespace = Ns.Cbc, Order = 13)]
        public DateType TaxPointDate { get; set; }
        [XmlElement("DocumentCurrencyCode", Namespace = Ns.Cbc, Order = 14)]
        public CodeType DocumentCurrencyCode { get; set; }
        [XmlElement("TaxCurrencyCode", Namespace = Ns.Cbc, Order = 15)]
        public CodeType TaxCurrencyCode { get; set; }
        [XmlElement("PricingCurrencyCode", Namespace = Ns.Cbc, Order = 16)]
        public CodeType PricingCurrencyCode { get; set; }
        [XmlElement("PaymentCurrencyCode", Namespace = Ns.Cbc, Order = 17)]
        public CodeType PaymentCurrencyCode { get; set; }
        /// <summary>
        /// UblSharp's InvoiceType follows the UBL 2.1 schema, which also has
        /// PaymentAlternativeCurrencyCode and AccountingCostCode between PaymentCurrencyCode and
        /// AccountingCost. This stub has neither, so those elements are skipped when reading and
        /// can never be written.
        /// </summary>
        [XmlElement("AccountingCost", Namespace = Ns.Cbc, Order = 18)]
        public TextType AccountingCost { get; set; }
        [XmlElement("LineCountNumeric", Namespace = Ns.Cbc, Order = 19)]
        public NumericType LineCountNumeric { get; set; }
        [XmlElement("BuyerReference", Namespace = Ns.Cbc, Order = 20)]
        public TextType BuyerReference { get; set; }
        [XmlElement("InvoicePeriod", Namespace = Ns.Cac, Order = 21)]
        public List<PeriodType> InvoicePeriod { get; set; }
        [XmlElement("OrderReference", Namespace = Ns.Cac, Order = 22)]
        public OrderReferenceType OrderReference { get; set; }
        [XmlElement("BillingReference", Namespace = Ns.Cac, Order = 23)]
        public List<BillingReferenceType> BillingReference { get; set; }
        [XmlElement("DespatchDocumentReference", Namespace = Ns.Cac, Order = 24)]
        public List<DocumentReferenceType> DespatchDocumentReference { get; set; }
        [XmlElement("ReceiptDocumentReference", Namespace = Ns.Cac, Order = 25)]
        public List<DocumentReferenceType> ReceiptDocumentReference { get; set; }
        /// <summary>
        /// The schema also has StatementDocumentReference, OriginatorDocumentReference and
        /// ContractDocumentReference before this element, and ProjectReference after it. The real
        /// class models them; this stub does not.
        /// </summary>
        [XmlElement("AdditionalDocumentReference", Namespace = Ns.Cac, Order = 26)]
        public List<DocumentReferenceType> AdditionalDocumentReference { get; set; }
        [XmlElement("Signature", Namespace = Ns.Cac, Order = 27)]
        public List<SignatureType> Signature { get; set; }
        [XmlElement("AccountingSupplierParty", Namespace = Ns.Cac, Order = 28)]
        public SupplierPartyType AccountingSupplierParty { get; set; }
        [XmlElement("AccountingCustomerParty", Namespace = Ns.Cac, Order = 29)]
        public CustomerPartyType AccountingCustomerParty { get; set; }
        [XmlElement("PayeeParty", Namespace = Ns.Cac, Order = 30)]
        public PartyType PayeeParty { get; set; }
        /// <summary>
        /// The schema and UblSharp also have BuyerCustomerParty and SellerSupplierParty between
        /// PayeeParty and TaxRepresentativeParty. This stub leaves both out.
        /// </summary>
        [XmlElement("TaxRepresentativeParty", Namespace = Ns.Cac, Order = 31)]
        public PartyType TaxRepresentativeParty { get; set; }
        [XmlElement("Delivery", Namespace = Ns.Cac, Order = 32)]
        public List<DeliveryType> Delivery { get; set; }
        [XmlElement("DeliveryTerms", Namespace = Ns.Cac, Order = 33)]
        public DeliveryTermsType DeliveryTerms { get; set; }
        [XmlElement("PaymentMeans", Namespace = Ns.Cac, Order = 34)]
        public List<PaymentMeansType> PaymentMeans { get; set; }
        [XmlElement("PaymentTerms", Namespace = Ns.Cac, Order = 35)]
        public List<PaymentTermsType> PaymentTerms { get; set; }
        [XmlElement("PrepaidPayment", Namespace = Ns.Cac, Order = 36)]
        public List<PaymentType> PrepaidPayment { get; set; }
        [XmlElement("AllowanceCharge", Namespace = Ns.Cac, Order = 37)]
        public List<AllowanceChargeType> AllowanceCharge { get; set; }
        [XmlElement("TaxExchangeRate", Namespace = Ns.Cac, Order = 38)]
        public ExchangeRateType TaxExchangeRate { get; set; }
        [XmlElement("PricingExchangeRate", Namespace = Ns.Cac, Order = 39)]
        public ExchangeRateType PricingExchangeRate { get; set; }
        [XmlElement("PaymentExchangeRate", Namespace = Ns.Cac, Order = 40)]
        public ExchangeRateType PaymentExchangeRate { get; set; }
        /// <summary>
        /// The schema and UblSharp also have PaymentAlternativeExchangeRate after
        /// PaymentExchangeRate. This stub has no property for it, so that element is dropped on
        /// reading.
        /// </summary>
        [XmlElement("TaxTotal", Namespace = Ns.Cac, Order = 41)]
        public List<TaxTotalType> TaxTotal { get; set; }
        [XmlElement("WithholdingTaxTotal", Namespace = Ns.Cac, Order = 42)]
        public List<TaxTotalType> WithholdingTaxTotal { get; set; }
        [XmlElement("LegalMonetaryTotal", Namespace = Ns.Cac, Order = 43)]
        public MonetaryTotalType LegalMonetaryTotal { get; set; }
        [XmlElement("InvoiceLine", Namespace = Ns.Cac, Order = 44)]
        public List<InvoiceLineType> InvoiceLine { get; set; }
    }

    /// <summary>UBL 2.1 CreditNote document (root element CreditNote).</summary>
    [XmlRoot("CreditNote", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CreditNote-2")]
    public partial class CreditNoteType : IBaseDocument
    {
        /// <summary>The namespace prefixes written on the root.</summary>
        [XmlIgnore]
        public UblXmlNamespaces Xmlns { get; set; }

        [XmlNamespaceDeclarations]
        public XmlSerializerNamespaces XmlnsDeclarations { get => Xmlns; set => Xmlns = value; }

        [XmlArray("UBLExtensions", Namespace = Ns.Ext, Order = 0)]
        [XmlArrayItem("UBLExtension", Namespace = Ns.Ext)]
        public List<UBLExtensionType> UBLExtensions { get; set; }
        [XmlElement("UBLVersionID", Namespace = Ns.Cbc, Order = 1)]
        public IdentifierType UBLVersionID { get; set; }
        [XmlElement("CustomizationID", Namespace = Ns.Cbc, Order = 2)]
        public IdentifierType CustomizationID { get; set; }
        [XmlElement("ProfileID", Namespace = Ns.Cbc, Order = 3)]
        public IdentifierType ProfileID { get; set; }
        [XmlElement("ProfileExecutionID", Namespace = Ns.Cbc, Order = 4)]
        public IdentifierType ProfileExecutionID { get; set; }
        [XmlElement("ID", Namespace = Ns.Cbc, Order = 5)]
        public IdentifierType ID { get; set; }
        [XmlElement("CopyIndicator", Namespace = Ns.Cbc, Order = 6)]
        public IndicatorType CopyIndicator { get; set; }
        [XmlElement("UUID", Namespace = Ns.Cbc, Order = 7)]
        public IdentifierType UUID { get; set; }
        [XmlElement("IssueDate", Namespace = Ns.Cbc, Order = 8)]
        public DateType IssueDate { get; set; }
        [XmlElement("IssueTime", Namespace = Ns.Cbc, Order = 9)]
        public TimeType IssueTime { get; set; }
        [XmlElement("TaxPointDate", Namespace = Ns.Cbc, Order = 10)]
        public DateType TaxPointDate { get; set; }
        [XmlElement("CreditNoteTypeCode", Namespace = Ns.Cbc, Order = 11)]
        public CodeType CreditNoteTypeCode { get; set; }
        [XmlElement("Note", Namespace = Ns.Cbc, Order = 12)]
        public List<TextType> Note { get; set; }
        [XmlElement("DocumentCurrencyCode", Namespace = Ns.Cbc, Order = 13)]
        public CodeType DocumentCurrencyCode { get; set; }
        [XmlElement("TaxCurrencyCode", Namespace = Ns.Cbc, Order = 14)]
        public CodeType TaxCurrencyCode { get; set; }
        [XmlElement("PricingCurrencyCode", Namespace = Ns.Cbc, Order = 15)]
        public CodeType PricingCurrencyCode { get; set; }
        [XmlElement("PaymentCurrencyCode", Namespace = Ns.Cbc, Order = 16)]
        public CodeType PaymentCurrencyCode { get; set; }
        /// <summary>
        /// As on the invoice, the schema's AccountingCostCode before AccountingCost has no property
        /// in this stub, unlike the class in UblSharp.
        /// </summary>
        [XmlElement("AccountingCost", Namespace = Ns.Cbc, Order = 17)]
        public TextType AccountingCost { get; set; }
        [XmlElement("LineCountNumeric", Namespace = Ns.Cbc, Order = 18)]
        public NumericType LineCountNumeric { get; set; }
        [XmlElement("BuyerReference", Namespace = Ns.Cbc, Order = 19)]
        public TextType BuyerReference { get; set; }
        [XmlElement("InvoicePeriod", Namespace = Ns.Cac, Order = 20)]
        public List<PeriodType> InvoicePeriod { get; set; }
        [XmlElement("DiscrepancyResponse", Namespace = Ns.Cac, Order = 21)]
        public List<ResponseType> DiscrepancyResponse { get; set; }
        [XmlElement("OrderReference", Namespace = Ns.Cac, Order = 22)]
        public OrderReferenceType OrderReference { get; set; }
        [XmlElement("BillingReference", Namespace = Ns.Cac, Order = 23)]
        public List<BillingReferenceType> BillingReference { get; set; }
        [XmlElement("DespatchDocumentReference", Namespace = Ns.Cac, Order = 24)]
        public List<DocumentReferenceType> DespatchDocumentReference { get; set; }
        [XmlElement("ReceiptDocumentReference", Namespace = Ns.Cac, Order = 25)]
        public List<DocumentReferenceType> ReceiptDocumentReference { get; set; }
        /// <summary>
        /// UblSharp's CreditNoteType also has the schema's StatementDocumentReference,
        /// OriginatorDocumentReference and ContractDocumentReference. This stub has only the three
        /// document references shown.
        /// </summary>
        [XmlElement("AdditionalDocumentReference", Namespace = Ns.Cac, Order = 26)]
        public List<DocumentReferenceType> AdditionalDocumentReference { get; set; }
        [XmlElement("Signature", Namespace = Ns.Cac, Order = 27)]
        public List<SignatureType> Signature { get; set; }
        [XmlElement("AccountingSupplierParty", Namespace = Ns.Cac, Order = 28)]
        public SupplierPartyType AccountingSupplierParty { get; set; }
        [XmlElement("AccountingCustomerParty", Namespace = Ns.Cac, Order = 29)]
        public CustomerPartyType AccountingCustomerParty { get; set; }
        [XmlElement("PayeeParty", Namespace = Ns.Cac, Order = 30)]
        public PartyType PayeeParty { get; set; }
        /// <summary>
        /// BuyerCustomerParty and SellerSupplierParty from the schema are left out of this stub,
        /// while the real CreditNoteType has them.
        /// </summary>
        [XmlElement("TaxRepresentativeParty", Namespace = Ns.Cac, Order = 31)]
        public PartyType TaxRepresentativeParty { get; set; }
        [XmlElement("Delivery", Namespace = Ns.Cac, Order = 32)]
        public List<DeliveryType> Delivery { get; set; }
        [XmlElement("DeliveryTerms", Namespace = Ns.Cac, Order = 33)]
        public List<DeliveryTermsType> DeliveryTerms { get; set; }
        [XmlElement("PaymentMeans", Namespace = Ns.Cac, Order = 34)]
        public List<PaymentMeansType> PaymentMeans { get; set; }
        [XmlElement("PaymentTerms", Namespace = Ns.Cac, Order = 35)]
        public List<PaymentTermsType> PaymentTerms { get; set; }
        [XmlElement("TaxExchangeRate", Namespace = Ns.Cac, Order = 36)]
        public ExchangeRateType TaxExchangeRate { get; set; }
        [XmlElement("PricingExchangeRate", Namespace = Ns.Cac, Order = 37)]
        public ExchangeRateType PricingExchangeRate { get; set; }
        [XmlElement("PaymentExchangeRate", Namespace = Ns.Cac, Order = 38)]
        public ExchangeRateType PaymentExchangeRate { get; set; }
        [XmlElement("AllowanceCharge", Namespace = Ns.Cac, Order = 39)]
        public List<AllowanceChargeType> AllowanceCharge { get; set; }
        [XmlElement("TaxTotal", Namespace = Ns.Cac, Order = 40)]
        public List<TaxTotalType> TaxTotal { get; set; }
        [XmlElement("LegalMonetaryTotal", Namespace = Ns.Cac, Order = 41)]
        public MonetaryTotalType LegalMonetaryTotal { get; set; }
        [XmlElement("CreditNoteLine", Namespace = Ns.Cac, Order = 42)]
        public List<CreditNoteLineType> CreditNoteLine { get; set; }
    }

    /// <summary>UBL 2.1 DebitNote document (root element DebitNote).</summary>
    [XmlRoot("DebitNote", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:DebitNote-2")]
    public partial class DebitNoteType : IBaseDocument
    {
        /// <summary>The namespace prefixes written on the root.</summary>
        [XmlIgnore]
        public UblXmlNamespaces Xmlns { get; set; }

        [XmlNamespaceDeclarations]
        public XmlSerializerNamespaces XmlnsDeclarations { get => Xmlns; set => Xmlns = value; }

        [XmlArray("UBLExtensions", Namespace = Ns.Ext, Order = 0)]
        [XmlArrayItem("UBLExtension", Namespace = Ns.Ext)]
        public List<UBLExtensionType> UBLExtensions { get; set; }
        [XmlElement("UBLVersionID", Namespace = Ns.Cbc, Order = 1)]
        public IdentifierType UBLVersionID { get; set; }
        [XmlElement("CustomizationID", Namespace = Ns.Cbc, Order = 2)]
        public IdentifierType CustomizationID { get; set; }
        [XmlElement("ProfileID", Namespace = Ns.Cbc, Order = 3)]
        public IdentifierType ProfileID { get; set; }
        [XmlElement("ProfileExecutionID", Namespace = Ns.Cbc, Order = 4)]
        public IdentifierType ProfileExecutionID { get; set; }
        [XmlElement("ID", Namespace = Ns.Cbc, Order = 5)]
        public IdentifierType ID { get; set; }
        [XmlElement("CopyIndicator", Namespace = Ns.Cbc, Order = 6)]
        public IndicatorType CopyIndicator { get; set; }
        [XmlElement("UUID", Namespace = Ns.Cbc, Order = 7)]
        public IdentifierType UUID { get; set; }
        [XmlElement("IssueDate", Namespace = Ns.Cbc, Order = 8)]
        public DateType IssueDate { get; set; }
        [XmlElement("IssueTime", Namespace = Ns.Cbc, Order = 9)]
        public TimeType IssueTime { get; set; }
        [XmlElement("Note", Namespace = Ns.Cbc, Order = 10)]
        public List<TextType> Note { get; set; }
        [XmlElement("TaxPointDate", Namespace = Ns.Cbc, Order = 11)]
        public DateType TaxPointDate { get; set; }
        [XmlElement("DocumentCurrencyCode", Namespace = Ns.Cbc, Order = 12)]
        public CodeType DocumentCurrencyCode { get; set; }
        [XmlElement("TaxCurrencyCode", Namespace = Ns.Cbc, Order = 13)]
        public CodeType TaxCurrencyCode { get; set; }
        [XmlElement("PricingCurrencyCode", Namespace = Ns.Cbc, Order = 14)]
        public CodeType PricingCurrencyCode { get; set; }
        [XmlElement("PaymentCurrencyCode", Namespace = Ns.Cbc, Order = 15)]
        public CodeType PaymentCurrencyCode { get; set; }
        /// <summary>
        /// The schema and UblSharp also give the debit note PaymentAlternativeCurrencyCode and
        /// AccountingCostCode before AccountingCost. This stub models neither.
        /// </summary>
        [XmlElement("AccountingCost", Namespace = Ns.Cbc, Order = 16)]
        public TextType AccountingCost { get; set; }
        [XmlElement("LineCountNumeric", Namespace = Ns.Cbc, Order = 17)]
        public NumericType LineCountNumeric { get; set; }
        [XmlElement("InvoicePeriod", Namespace = Ns.Cac, Order = 18)]
        public List<PeriodType> InvoicePeriod { get; set; }
        [XmlElement("DiscrepancyResponse", Namespace = Ns.Cac, Order = 19)]
        public List<ResponseType> DiscrepancyResponse { get; set; }
        [XmlElement("OrderReference", Namespace = Ns.Cac, Order = 20)]
        public OrderReferenceType OrderReference { get; set; }
        [XmlElement("BillingReference", Namespace = Ns.Cac, Order = 21)]
        public List<BillingReferenceType> BillingReference { get; set; }
        [XmlElement("DespatchDocumentReference", Namespace = Ns.Cac, Order = 22)]
        public List<DocumentReferenceType> DespatchDocumentReference { get; set; }
        [XmlElement("ReceiptDocumentReference", Namespace = Ns.Cac, Order = 23)]
        public List<DocumentReferenceType> ReceiptDocumentReference { get; set; }
        [XmlElement("AdditionalDocumentReference", Namespace = Ns.Cac, Order = 24)]
        public List<DocumentReferenceType> AdditionalDocumentReference { get; set; }
        [XmlElement("Signature", Namespace = Ns.Cac, Order = 25)]
        public List<SignatureType> Signature { get; set; }
        [XmlElement("AccountingSupplierParty", Namespace = Ns.Cac, Order = 26)]
        public SupplierPartyType AccountingSupplierParty { get; set; }
        [XmlElement("AccountingCustomerParty", Namespace = Ns.Cac, Order = 27)]
        public CustomerPartyType AccountingCustomerParty { get; set; }
        [XmlElement("PayeeParty", Namespace = Ns.Cac, Order = 28)]
        public PartyType PayeeParty { get; set; }
        /// <summary>
        /// As with the other documents, this stub leaves out the schema's BuyerCustomerParty and
        /// SellerSupplierParty, which the real DebitNoteType has.
        /// </summary>
        [XmlElement("TaxRepresentativeParty", Namespace = Ns.Cac, Order = 29)]
        public PartyType TaxRepresentativeParty { get; set; }
        [XmlElement("PrepaidPayment", Namespace = Ns.Cac, Order = 30)]
        public List<PaymentType> PrepaidPayment { get; set; }
        [XmlElement("AllowanceCharge", Namespace = Ns.Cac, Order = 31)]
        public List<AllowanceChargeType> AllowanceCharge { get; set; }
        [XmlElement("Delivery", Namespace = Ns.Cac, Order = 32)]
        public List<DeliveryType> Delivery { get; set; }
        [XmlElement("DeliveryTerms", Namespace = Ns.Cac, Order = 33)]
        public DeliveryTermsType DeliveryTerms { get; set; }
        [XmlElement("PaymentMeans", Namespace = Ns.Cac, Order = 34)]
        public List<PaymentMeansType> PaymentMeans { get; set; }
        [XmlElement("PaymentTerms", Namespace = Ns.Cac, Order = 35)]
        public List<PaymentTermsType> PaymentTerms { get; set; }
        [XmlElement("TaxExchangeRate", Namespace = Ns.Cac, Order = 36)]
        public ExchangeRateType TaxExchangeRate { get; set; }
        [XmlElement("PricingExchangeRate", Namespace = Ns.Cac, Order = 37)]
        public ExchangeRateType PricingExchangeRate { get; set; }
        [XmlElement("PaymentExchangeRate", Namespace = Ns.Cac, Order = 38)]
        public ExchangeRateType PaymentExchangeRate { get; set; }
        [XmlElement("TaxTotal", Namespace = Ns.Cac, Order = 39)]
        public List<TaxTotalType> TaxTotal { get; set; }
        [XmlElement("RequestedMonetaryTotal", Namespace = Ns.Cac, Order = 40)]
        public MonetaryTotalType RequestedMonetaryTotal { get; set; }
        [XmlElement("DebitNoteLine", Namespace = Ns.Cac, Order = 41)]
        public List<DebitNoteLineType> DebitNoteLine { get; set; }
    }

    /// <summary>UBL 2.1 AttachedDocument document (root element AttachedDocument).</summary>
    [XmlRoot("AttachedDocument", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:AttachedDocument-2")]
    public partial class AttachedDocumentType : IBaseDocument
    {
        /// <summary>The namespace prefixes written on the root.</summary>
        [XmlIgnore]
        public UblXmlNamespaces Xmlns { get; set; }

        [XmlNamespaceDeclarations]
        public XmlSerializerNamespaces XmlnsDeclarations { get => Xmlns; set => Xmlns = value; }

        [XmlArray("UBLExtensions", Namespace = Ns.Ext, Order = 0)]
        [XmlArrayItem("UBLExtension", Namespace = Ns.Ext)]
        public List<UBLExtensionType> UBLExtensions { get; set; }
        [XmlElement("UBLVersionID", Namespace = Ns.Cbc, Order = 1)]
        public IdentifierType UBLVersionID { get; set; }
        [XmlElement("CustomizationID", Namespace = Ns.Cbc, Order = 2)]
        public IdentifierType CustomizationID { get; set; }
        [XmlElement("ProfileID", Namespace = Ns.Cbc, Order = 3)]
        public IdentifierType ProfileID { get; set; }
        [XmlElement("ProfileExecutionID", Namespace = Ns.Cbc, Order = 4)]
        public IdentifierType ProfileExecutionID { get; set; }
        [XmlElement("ID", Namespace = Ns.Cbc, Order = 5)]
        public IdentifierType ID { get; set; }
        [XmlElement("UUID", Namespace = Ns.Cbc, Order = 6)]
        public IdentifierType UUID { get; set; }
        [XmlElement("IssueDate", Namespace = Ns.Cbc, Order = 7)]
        public DateType IssueDate { get; set; }
        [XmlElement("IssueTime", Namespace = Ns.Cbc, Order = 8)]
        public TimeType IssueTime { get; set; }
        [XmlElement("Note", Namespace = Ns.Cbc, Order = 9)]
        public List<TextType> Note { get; set; }
        /// <summary>
        /// UBL 2.1 and UblSharp also have DocumentTypeCode before DocumentType, and
        /// ParentDocumentTypeCode and ParentDocumentVersionID after ParentDocumentID. This stub has
        /// none of the three, so they are lost when reading.
        /// </summary>
        [XmlElement("DocumentType", Namespace = Ns.Cbc, Order = 10)]
        public TextType DocumentType { get; set; }
        [XmlElement("ParentDocumentID", Namespace = Ns.Cbc, Order = 11)]
        public IdentifierType ParentDocumentID { get; set; }
        [XmlElement("Signature", Namespace = Ns.Cac, Order = 12)]
        public List<SignatureType> Signature { get; set; }
        [XmlElement("SenderParty", Namespace = Ns.Cac, Order = 13)]
        public PartyType SenderParty { get; set; }
        [XmlElement("ReceiverParty", Namespace = Ns.Cac, Order = 14)]
        public PartyType ReceiverParty { get; set; }
        [XmlElement("Attachment", Namespace = Ns.Cac, Order = 15)]
        public AttachmentType Attachment { get; set; }
        [XmlElement("ParentDocumentLineReference", Namespace = Ns.Cac, Order = 16)]
        public List<LineReferenceType> ParentDocumentLineReference { get; set; }
    }

    /// <summary>UBL 2.1 ApplicationResponse document (root element ApplicationResponse).</summary>
    [XmlRoot("ApplicationResponse", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:ApplicationResponse-2")]
    public partial class ApplicationResponseType : IBaseDocument
    {
        /// <summary>The namespace prefixes written on the root.</summary>
        [XmlIgnore]
        public UblXmlNamespaces Xmlns { get; set; }

        [XmlNamespaceDeclarations]
        public XmlSerializerNamespaces XmlnsDeclarations { get => Xmlns; set => Xmlns = value; }

        [XmlArray("UBLExtensions", Namespace = Ns.Ext, Order = 0)]
        [XmlArrayItem("UBLExtension", Namespace = Ns.Ext)]
        public List<UBLExtensionType> UBLExtensions { get; set; }
        [XmlElement("UBLVersionID", Namespace = Ns.Cbc, Order = 1)]
        public IdentifierType UBLVersionID { get; set; }
        [XmlElement("CustomizationID", Namespace = Ns.Cbc, Order = 2)]
        public IdentifierType CustomizationID { get; set; }
        [XmlElement("ProfileID", Namespace = Ns.Cbc, Order = 3)]
        public IdentifierType ProfileID { get; set; }
        [XmlElement("ProfileExecutionID", Namespace = Ns.Cbc, Order = 4)]
        public IdentifierType ProfileExecutionID { get; set; }
        [XmlElement("ID", Namespace = Ns.Cbc, Order = 5)]
        public IdentifierType ID { get; set; }
        [XmlElement("UUID", Namespace = Ns.Cbc, Order = 6)]
        public IdentifierType UUID { get; set; }
        [XmlElement("IssueDate", Namespace = Ns.Cbc, Order = 7)]
        public DateType IssueDate { get; set; }
        [XmlElement("IssueTime", Namespace = Ns.Cbc, Order = 8)]
        public TimeType IssueTime { get; set; }
        [XmlElement("ResponseDate", Namespace = Ns.Cbc, Order = 9)]
        public DateType ResponseDate { get; set; }
        [XmlElement("ResponseTime", Namespace = Ns.Cbc, Order = 10)]
        public TimeType ResponseTime { get; set; }
        [XmlElement("Note", Namespace = Ns.Cbc, Order = 11)]
        public List<TextType> Note { get; set; }
        [XmlElement("VersionID", Namespace = Ns.Cbc, Order = 12)]
        public IdentifierType VersionID { get; set; }
        [XmlElement("Signature", Namespace = Ns.Cac, Order = 13)]
        public List<SignatureType> Signature { get; set; }
        [XmlElement("SenderParty", Namespace = Ns.Cac, Order = 14)]
        public PartyType SenderParty { get; set; }
        [XmlElement("ReceiverParty", Namespace = Ns.Cac, Order = 15)]
        public PartyType ReceiverParty { get; set; }
        [XmlElement("DocumentResponse", Namespace = Ns.Cac, Order = 16)]
        public List<DocumentResponseType> DocumentResponse { get; set; }
    }
}
