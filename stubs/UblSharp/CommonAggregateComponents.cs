// Stands in for the UblSharp package (not served): the UBL 2.1 aggregate components (cac) that part 006 uses, written from
// its callers and the UBL 2.1 schema names; XmlSerializer attributes give UBL's element names, namespaces and order.
using System.Collections.Generic;
using System.Xml.Serialization;
using UblSharp.CommonAggregateComponents;
using UblSharp.CommonExtensionComponents;
using UblSharp.UnqualifiedDataTypes;

namespace UblSharp.CommonAggregateComponents
{
    public partial class InvoiceLineType
    {
        /// <summary>
        /// This stub gives InvoiceLine only the children listed here. UblSharp, generated from the
        /// full UBL 2.1 schema, also has AccountingCostCode, DespatchLineReference,
        /// OriginatorParty, PaymentTerms and SubInvoiceLine. Here those cannot be set, and
        /// XmlSerializer skips them as unknown elements when reading.
        /// </summary>
        [XmlElement("ID", Namespace = Ns.Cbc, Order = 0)]
        public IdentifierType ID { get; set; }
        [XmlElement("UUID", Namespace = Ns.Cbc, Order = 1)]
        public IdentifierType UUID { get; set; }
        [XmlElement("Note", Namespace = Ns.Cbc, Order = 2)]
        public List<TextType> Note { get; set; }
        [XmlElement("InvoicedQuantity", Namespace = Ns.Cbc, Order = 3)]
        public QuantityType InvoicedQuantity { get; set; }
        [XmlElement("LineExtensionAmount", Namespace = Ns.Cbc, Order = 4)]
        public AmountType LineExtensionAmount { get; set; }
        [XmlElement("TaxPointDate", Namespace = Ns.Cbc, Order = 5)]
        public DateType TaxPointDate { get; set; }
        [XmlElement("AccountingCost", Namespace = Ns.Cbc, Order = 6)]
        public TextType AccountingCost { get; set; }
        [XmlElement("FreeOfChargeIndicator", Namespace = Ns.Cbc, Order = 7)]
        public IndicatorType FreeOfChargeIndicator { get; set; }
        [XmlElement("InvoicePeriod", Namespace = Ns.Cac, Order = 8)]
        public List<PeriodType> InvoicePeriod { get; set; }
        [XmlElement("OrderLineReference", Namespace = Ns.Cac, Order = 9)]
        public List<LineReferenceType> OrderLineReference { get; set; }
        [XmlElement("BillingReference", Namespace = Ns.Cac, Order = 10)]
        public List<BillingReferenceType> BillingReference { get; set; }
        [XmlElement("DocumentReference", Namespace = Ns.Cac, Order = 11)]
        public List<DocumentReferenceType> DocumentReference { get; set; }
        [XmlElement("PricingReference", Namespace = Ns.Cac, Order = 12)]
        public PricingReferenceType PricingReference { get; set; }
        [XmlElement("Delivery", Namespace = Ns.Cac, Order = 13)]
        public List<DeliveryType> Delivery { get; set; }
        [XmlElement("AllowanceCharge", Namespace = Ns.Cac, Order = 14)]
        public List<AllowanceChargeType> AllowanceCharge { get; set; }
        [XmlElement("TaxTotal", Namespace = Ns.Cac, Order = 15)]
        public List<TaxTotalType> TaxTotal { get; set; }
        [XmlElement("WithholdingTaxTotal", Namespace = Ns.Cac, Order = 16)]
        public List<TaxTotalType> WithholdingTaxTotal { get; set; }
        [XmlElement("Item", Namespace = Ns.Cac, Order = 17)]
        public ItemType Item { get; set; }
        [XmlElement("Price", Namespace = Ns.Cac, Order = 18)]
        public PriceType Price { get; set; }
    }

    public partial class CreditNoteLineType
    {
        /// <summary>
        /// Unlike UblSharp's full UBL 2.1 CreditNoteLine, this stub has no OrderLineReference,
        /// DespatchLineReference, OriginatorParty or SubCreditNoteLine member, so such children are
        /// neither written nor read back.
        /// </summary>
        [XmlElement("ID", Namespace = Ns.Cbc, Order = 0)]
        public IdentifierType ID { get; set; }
        [XmlElement("UUID", Namespace = Ns.Cbc, Order = 1)]
        public IdentifierType UUID { get; set; }
        [XmlElement("Note", Namespace = Ns.Cbc, Order = 2)]
        public List<TextType> Note { get; set; }
        [XmlElement("CreditedQuantity", Namespace = Ns.Cbc, Order = 3)]
        public QuantityType CreditedQuantity { get; set; }
        [XmlElement("LineExtensionAmount", Namespace = Ns.Cbc, Order = 4)]
        public AmountType LineExtensionAmount { get; set; }
        [XmlElement("TaxPointDate", Namespace = Ns.Cbc, Order = 5)]
        public DateType TaxPointDate { get; set; }
        [XmlElement("AccountingCost", Namespace = Ns.Cbc, Order = 6)]
        public TextType AccountingCost { get; set; }
        [XmlElement("FreeOfChargeIndicator", Namespace = Ns.Cbc, Order = 7)]
        public IndicatorType FreeOfChargeIndicator { get; set; }
        [XmlElement("InvoicePeriod", Namespace = Ns.Cac, Order = 8)]
        public List<PeriodType> InvoicePeriod { get; set; }
        [XmlElement("DiscrepancyResponse", Namespace = Ns.Cac, Order = 9)]
        public List<ResponseType> DiscrepancyResponse { get; set; }
        [XmlElement("BillingReference", Namespace = Ns.Cac, Order = 10)]
        public List<BillingReferenceType> BillingReference { get; set; }
        [XmlElement("DocumentReference", Namespace = Ns.Cac, Order = 11)]
        public List<DocumentReferenceType> DocumentReference { get; set; }
        [XmlElement("PricingReference", Namespace = Ns.Cac, Order = 12)]
        public PricingReferenceType PricingReference { get; set; }
        [XmlElement("Delivery", Namespace = Ns.Cac, Order = 13)]
        public List<DeliveryType> Delivery { get; set; }
        [XmlElement("AllowanceCharge", Namespace = Ns.Cac, Order = 14)]
        public List<AllowanceChargeType> AllowanceCharge { get; set; }
        [XmlElement("TaxTotal", Namespace = Ns.Cac, Order = 15)]
        public List<TaxTotalType> TaxTotal { get; set; }
        [XmlElement("Item", Namespace = Ns.Cac, Order = 16)]
        public ItemType Item { get; set; }
        [XmlElement("Price", Namespace = Ns.Cac, Order = 17)]
        public PriceType Price { get; set; }
    }

    public partial class DebitNoteLineType
    {
        /// <summary>
        /// This stub's DebitNoteLine lacks UBL 2.1 children that UblSharp carries, among them
        /// AccountingCostCode, PaymentPurposeCode, DespatchLineReference and SubDebitNoteLine.
        /// </summary>
        [XmlElement("ID", Namespace = Ns.Cbc, Order = 0)]
        public IdentifierType ID { get; set; }
        [XmlElement("UUID", Namespace = Ns.Cbc, Order = 1)]
        public IdentifierType UUID { get; set; }
        [XmlElement("Note", Namespace = Ns.Cbc, Order = 2)]
        public List<TextType> Note { get; set; }
        [XmlElement("DebitedQuantity", Namespace = Ns.Cbc, Order = 3)]
        public QuantityType DebitedQuantity { get; set; }
        [XmlElement("LineExtensionAmount", Namespace = Ns.Cbc, Order = 4)]
        public AmountType LineExtensionAmount { get; set; }
        [XmlElement("TaxPointDate", Namespace = Ns.Cbc, Order = 5)]
        public DateType TaxPointDate { get; set; }
        [XmlElement("AccountingCost", Namespace = Ns.Cbc, Order = 6)]
        public TextType AccountingCost { get; set; }
        [XmlElement("DiscrepancyResponse", Namespace = Ns.Cac, Order = 7)]
        public List<ResponseType> DiscrepancyResponse { get; set; }
        [XmlElement("BillingReference", Namespace = Ns.Cac, Order = 8)]
        public List<BillingReferenceType> BillingReference { get; set; }
        [XmlElement("DocumentReference", Namespace = Ns.Cac, Order = 9)]
        public List<DocumentReferenceType> DocumentReference { get; set; }
        [XmlElement("PricingReference", Namespace = Ns.Cac, Order = 10)]
        public PricingReferenceType PricingReference { get; set; }
        [XmlElement("Delivery", Namespace = Ns.Cac, Order = 11)]
        public List<DeliveryType> Delivery { get; set; }
        [XmlElement("AllowanceCharge", Namespace = Ns.Cac, Order = 12)]
        public List<AllowanceChargeType> AllowanceCharge { get; set; }
        [XmlElement("TaxTotal", Namespace = Ns.Cac, Order = 13)]
        public List<TaxTotalType> TaxTotal { get; set; }
        [XmlElement("Item", Namespace = Ns.Cac, Order = 14)]
        public ItemType Item { get; set; }
        [XmlElement("Price", Namespace = Ns.Cac, Order = 15)]
        public PriceType Price { get; set; }
    }

    public partial class PartyType
    {
        /// <summary>
        /// This stub's Party has no EndpointID, WebsiteURI, Language, PostalAddress, AgentParty or
        /// FinancialAccount, all of which UblSharp's schema-generated PartyType provides; a postal
        /// address cannot be given on a party here.
        /// </summary>
        [XmlElement("IndustryClassificationCode", Namespace = Ns.Cbc, Order = 0)]
        public CodeType IndustryClassificationCode { get; set; }
        [XmlElement("PartyIdentification", Namespace = Ns.Cac, Order = 1)]
        public List<PartyIdentificationType> PartyIdentification { get; set; }
        [XmlElement("PartyName", Namespace = Ns.Cac, Order = 2)]
        public List<PartyNameType> PartyName { get; set; }
        [XmlElement("PhysicalLocation", Namespace = Ns.Cac, Order = 3)]
        public LocationType PhysicalLocation { get; set; }
        [XmlElement("PartyTaxScheme", Namespace = Ns.Cac, Order = 4)]
        public List<PartyTaxSchemeType> PartyTaxScheme { get; set; }
        [XmlElement("PartyLegalEntity", Namespace = Ns.Cac, Order = 5)]
        public List<PartyLegalEntityType> PartyLegalEntity { get; set; }
        [XmlElement("Contact", Namespace = Ns.Cac, Order = 6)]
        public ContactType Contact { get; set; }
        [XmlElement("Person", Namespace = Ns.Cac, Order = 7)]
        public List<PersonType> Person { get; set; }
    }

    public partial class PartyIdentificationType
    {
        [XmlElement("ID", Namespace = Ns.Cbc, Order = 0)]
        public IdentifierType ID { get; set; }
    }

    public partial class PartyNameType
    {
        [XmlElement("Name", Namespace = Ns.Cbc, Order = 0)]
        public NameType Name { get; set; }
    }

    public partial class PartyTaxSchemeType
    {
        [XmlElement("RegistrationName", Namespace = Ns.Cbc, Order = 0)]
        public NameType RegistrationName { get; set; }
        [XmlElement("CompanyID", Namespace = Ns.Cbc, Order = 1)]
        public IdentifierType CompanyID { get; set; }
        [XmlElement("TaxLevelCode", Namespace = Ns.Cbc, Order = 2)]
        public CodeType TaxLevelCode { get; set; }
        [XmlElement("ExemptionReasonCode", Namespace = Ns.Cbc, Order = 3)]
        public CodeType ExemptionReasonCode { get; set; }
        [XmlElement("ExemptionReason", Namespace = Ns.Cbc, Order = 4)]
        public List<TextType> ExemptionReason { get; set; }
        [XmlElement("RegistrationAddress", Namespace = Ns.Cac, Order = 5)]
        public AddressType RegistrationAddress { get; set; }
        [XmlElement("TaxScheme", Namespace = Ns.Cac, Order = 6)]
        public TaxSchemeType TaxScheme { get; set; }
    }

    public partial class PartyLegalEntityType
    {
        /// <summary>
        /// This stub omits PartyLegalEntity's CompanyLegalForm, CompanyLegalFormCode and
        /// HeadOfficeParty, which UblSharp includes from the UBL 2.1 schema.
        /// </summary>
        [XmlElement("RegistrationName", Namespace = Ns.Cbc, Order = 0)]
        public NameType RegistrationName { get; set; }
        [XmlElement("CompanyID", Namespace = Ns.Cbc, Order = 1)]
        public IdentifierType CompanyID { get; set; }
        [XmlElement("RegistrationDate", Namespace = Ns.Cbc, Order = 2)]
        public DateType RegistrationDate { get; set; }
        [XmlElement("RegistrationAddress", Namespace = Ns.Cac, Order = 3)]
        public AddressType RegistrationAddress { get; set; }
        [XmlElement("CorporateRegistrationScheme", Namespace = Ns.Cac, Order = 4)]
        public CorporateRegistrationSchemeType CorporateRegistrationScheme { get; set; }
    }

    public partial class CorporateRegistrationSchemeType
    {
        [XmlElement("ID", Namespace = Ns.Cbc, Order = 0)]
        public IdentifierType ID { get; set; }
        [XmlElement("Name", Namespace = Ns.Cbc, Order = 1)]
        public NameType Name { get; set; }
    }

    public partial class ContactType
    {
        /// <summary>
        /// UblSharp's ContactType also has OtherCommunication, which this stub lacks.
        /// </summary>
        [XmlElement("ID", Namespace = Ns.Cbc, Order = 0)]
        public IdentifierType ID { get; set; }
        [XmlElement("Name", Namespace = Ns.Cbc, Order = 1)]
        public NameType Name { get; set; }
        [XmlElement("Telephone", Namespace = Ns.Cbc, Order = 2)]
        public TextType Telephone { get; set; }
        [XmlElement("Telefax", Namespace = Ns.Cbc, Order = 3)]
        public TextType Telefax { get; set; }
        [XmlElement("ElectronicMail", Namespace = Ns.Cbc, Order = 4)]
        public TextType ElectronicMail { get; set; }
        [XmlElement("Note", Namespace = Ns.Cbc, Order = 5)]
        public List<TextType> Note { get; set; }
    }

    public partial class PersonType
    {
        /// <summary>
        /// This stub's Person lacks UBL 2.1 children such as OtherName, NationalityID, BirthDate,
        /// Contact and IdentityDocumentReference that UblSharp provides.
        /// </summary>
        [XmlElement("ID", Namespace = Ns.Cbc, Order = 0)]
        public IdentifierType ID { get; set; }
        [XmlElement("FirstName", Namespace = Ns.Cbc, Order = 1)]
        public NameType FirstName { get; set; }
        [XmlElement("FamilyName", Namespace = Ns.Cbc, Order = 2)]
        public NameType FamilyName { get; set; }
        [XmlElement("Title", Namespace = Ns.Cbc, Order = 3)]
        public TextType Title { get; set; }
        [XmlElement("MiddleName", Namespace = Ns.Cbc, Order = 4)]
        public NameType MiddleName { get; set; }
        [XmlElement("JobTitle", Namespace = Ns.Cbc, Order = 5)]
        public TextType JobTitle { get; set; }
        [XmlElement("OrganizationDepartment", Namespace = Ns.Cbc, Order = 6)]
        public TextType OrganizationDepartment { get; set; }
        [XmlElement("ResidenceAddress", Namespace = Ns.Cac, Order = 7)]
        public AddressType ResidenceAddress { get; set; }
    }

    public partial class LocationType
    {
        /// <summary>
        /// This stub's Location lacks Name, LocationCoordinate and SubsidiaryLocation, which
        /// UblSharp's LocationType has.
        /// </summary>
        [XmlElement("ID", Namespace = Ns.Cbc, Order = 0)]
        public IdentifierType ID { get; set; }
        [XmlElement("Description", Namespace = Ns.Cbc, Order = 1)]
        public List<TextType> Description { get; set; }
        [XmlElement("Address", Namespace = Ns.Cac, Order = 2)]
        public AddressType Address { get; set; }
    }

    public partial class AddressType
    {
        /// <summary>
        /// This stub's Address lacks UBL 2.1 children that UblSharp includes, such as Postbox,
        /// Floor, Room, BuildingName, BuildingNumber, Region, District and LocationCoordinate, so a
        /// building number cannot be written as its own element here.
        /// </summary>
        [XmlElement("ID", Namespace = Ns.Cbc, Order = 0)]
        public IdentifierType ID { get; set; }
        [XmlElement("StreetName", Namespace = Ns.Cbc, Order = 1)]
        public NameType StreetName { get; set; }
        [XmlElement("AdditionalStreetName", Namespace = Ns.Cbc, Order = 2)]
        public NameType AdditionalStreetName { get; set; }
        [XmlElement("Department", Namespace = Ns.Cbc, Order = 3)]
        public TextType Department { get; set; }
        [XmlElement("CitySubdivisionName", Namespace = Ns.Cbc, Order = 4)]
        public NameType CitySubdivisionName { get; set; }
        [XmlElement("CityName", Namespace = Ns.Cbc, Order = 5)]
        public NameType CityName { get; set; }
        [XmlElement("PostalZone", Namespace = Ns.Cbc, Order = 6)]
        public TextType PostalZone { get; set; }
        [XmlElement("CountrySubentity", Namespace = Ns.Cbc, Order = 7)]
        public TextType CountrySubentity { get; set; }
        [XmlElement("CountrySubentityCode", Namespace = Ns.Cbc, Order = 8)]
        public CodeType CountrySubentityCode { get; set; }
        [XmlElement("AddressLine", Namespace = Ns.Cac, Order = 9)]
        public List<AddressLineType> AddressLine { get; set; }
        [XmlElement("Country", Namespace = Ns.Cac, Order = 10)]
        public CountryType Country { get; set; }
    }

    public partial class AddressLineType
    {
        [XmlElement("Line", Namespace = Ns.Cbc, Order = 0)]
        public TextType Line { get; set; }
    }

    public partial class CountryType
    {
        [XmlElement("IdentificationCode", Namespace = Ns.Cbc, Order = 0)]
        public CodeType IdentificationCode { get; set; }
        [XmlElement("Name", Namespace = Ns.Cbc, Order = 1)]
        public NameType Name { get; set; }
    }

    public partial class TaxSchemeType
    {
        [XmlElement("ID", Namespace = Ns.Cbc, Order = 0)]
        public IdentifierType ID { get; set; }
        [XmlElement("Name", Namespace = Ns.Cbc, Order = 1)]
        public NameType Name { get; set; }
        [XmlElement("TaxTypeCode", Namespace = Ns.Cbc, Order = 2)]
        public CodeType TaxTypeCode { get; set; }
        [XmlElement("CurrencyCode", Namespace = Ns.Cbc, Order = 3)]
        public CodeType CurrencyCode { get; set; }
    }

    public partial class TaxCategoryType
    {
        /// <summary>
        /// UblSharp's TaxCategoryType also has TierRange and TierRatePercent, which this stub
        /// omits.
        /// </summary>
        [XmlElement("ID", Namespace = Ns.Cbc, Order = 0)]
        public IdentifierType ID { get; set; }
        [XmlElement("Name", Namespace = Ns.Cbc, Order = 1)]
        public NameType Name { get; set; }
        [XmlElement("Percent", Namespace = Ns.Cbc, Order = 2)]
        public PercentType Percent { get; set; }
        [XmlElement("BaseUnitMeasure", Namespace = Ns.Cbc, Order = 3)]
        public MeasureType BaseUnitMeasure { get; set; }
        [XmlElement("PerUnitAmount", Namespace = Ns.Cbc, Order = 4)]
        public AmountType PerUnitAmount { get; set; }
        [XmlElement("TaxExemptionReasonCode", Namespace = Ns.Cbc, Order = 5)]
        public CodeType TaxExemptionReasonCode { get; set; }
        [XmlElement("TaxExemptionReason", Namespace = Ns.Cbc, Order = 6)]
        public List<TextType> TaxExemptionReason { get; set; }
        [XmlElement("TaxScheme", Namespace = Ns.Cac, Order = 7)]
        public TaxSchemeType TaxScheme { get; set; }
    }

    public partial class TaxSubtotalType
    {
        /// <summary>
        /// This stub omits TaxSubtotal's TransactionCurrencyTaxAmount, TierRange and
        /// TierRatePercent, which UblSharp includes.
        /// </summary>
        [XmlElement("TaxableAmount", Namespace = Ns.Cbc, Order = 0)]
        public AmountType TaxableAmount { get; set; }
        [XmlElement("TaxAmount", Namespace = Ns.Cbc, Order = 1)]
        public AmountType TaxAmount { get; set; }
        [XmlElement("CalculationSequenceNumeric", Namespace = Ns.Cbc, Order = 2)]
        public NumericType CalculationSequenceNumeric { get; set; }
        [XmlElement("Percent", Namespace = Ns.Cbc, Order = 3)]
        public PercentType Percent { get; set; }
        [XmlElement("BaseUnitMeasure", Namespace = Ns.Cbc, Order = 4)]
        public MeasureType BaseUnitMeasure { get; set; }
        [XmlElement("PerUnitAmount", Namespace = Ns.Cbc, Order = 5)]
        public AmountType PerUnitAmount { get; set; }
        [XmlElement("TaxCategory", Namespace = Ns.Cac, Order = 6)]
        public TaxCategoryType TaxCategory { get; set; }
    }

    public partial class TaxTotalType
    {
        /// <summary>
        /// UblSharp's TaxTotalType also has TaxIncludedIndicator, which this stub omits.
        /// </summary>
        [XmlElement("TaxAmount", Namespace = Ns.Cbc, Order = 0)]
        public AmountType TaxAmount { get; set; }
        [XmlElement("RoundingAmount", Namespace = Ns.Cbc, Order = 1)]
        public AmountType RoundingAmount { get; set; }
        [XmlElement("TaxEvidenceIndicator", Namespace = Ns.Cbc, Order = 2)]
        public IndicatorType TaxEvidenceIndicator { get; set; }
        [XmlElement("TaxSubtotal", Namespace = Ns.Cac, Order = 3)]
        public List<TaxSubtotalType> TaxSubtotal { get; set; }
    }

    public partial class AllowanceChargeType
    {
        /// <summary>
        /// This stub's AllowanceCharge lacks PrepaidIndicator, AccountingCost, AccountingCostCode,
        /// PerUnitAmount and PaymentMeans, all present in UblSharp.
        /// </summary>
        [XmlElement("ID", Namespace = Ns.Cbc, Order = 0)]
        public IdentifierType ID { get; set; }
        [XmlElement("ChargeIndicator", Namespace = Ns.Cbc, Order = 1)]
        public IndicatorType ChargeIndicator { get; set; }
        [XmlElement("AllowanceChargeReasonCode", Namespace = Ns.Cbc, Order = 2)]
        public CodeType AllowanceChargeReasonCode { get; set; }
        [XmlElement("AllowanceChargeReason", Namespace = Ns.Cbc, Order = 3)]
        public List<TextType> AllowanceChargeReason { get; set; }
        [XmlElement("MultiplierFactorNumeric", Namespace = Ns.Cbc, Order = 4)]
        public NumericType MultiplierFactorNumeric { get; set; }
        [XmlElement("SequenceNumeric", Namespace = Ns.Cbc, Order = 5)]
        public NumericType SequenceNumeric { get; set; }
        [XmlElement("Amount", Namespace = Ns.Cbc, Order = 6)]
        public AmountType Amount { get; set; }
        [XmlElement("BaseAmount", Namespace = Ns.Cbc, Order = 7)]
        public AmountType BaseAmount { get; set; }
        [XmlElement("TaxCategory", Namespace = Ns.Cac, Order = 8)]
        public List<TaxCategoryType> TaxCategory { get; set; }
        [XmlElement("TaxTotal", Namespace = Ns.Cac, Order = 9)]
        public TaxTotalType TaxTotal { get; set; }
    }

    public partial class MonetaryTotalType
    {
        /// <summary>
        /// UblSharp's MonetaryTotalType also has PayableAlternativeAmount, which this stub lacks.
        /// </summary>
        [XmlElement("LineExtensionAmount", Namespace = Ns.Cbc, Order = 0)]
        public AmountType LineExtensionAmount { get; set; }
        [XmlElement("TaxExclusiveAmount", Namespace = Ns.Cbc, Order = 1)]
        public AmountType TaxExclusiveAmount { get; set; }
        [XmlElement("TaxInclusiveAmount", Namespace = Ns.Cbc, Order = 2)]
        public AmountType TaxInclusiveAmount { get; set; }
        [XmlElement("AllowanceTotalAmount", Namespace = Ns.Cbc, Order = 3)]
        public AmountType AllowanceTotalAmount { get; set; }
        [XmlElement("ChargeTotalAmount", Namespace = Ns.Cbc, Order = 4)]
        public AmountType ChargeTotalAmount { get; set; }
        [XmlElement("PrepaidAmount", Namespace = Ns.Cbc, Order = 5)]
        public AmountType PrepaidAmount { get; set; }
        [XmlElement("PayableRoundingAmount", Namespace = Ns.Cbc, Order = 6)]
        public AmountType PayableRoundingAmount { get; set; }
        [XmlElement("PayableAmount", Namespace = Ns.Cbc, Order = 7)]
        public AmountType PayableAmount { get; set; }
    }

    public partial class ItemType
    {
        /// <summary>
        /// This stub's Item lacks UBL 2.1 children that UblSharp includes, such as Keyword,
        /// CatalogueItemIdentification, ItemSpecificationDocumentReference, OriginCountry,
        /// CommodityClassification and ManufacturerParty, so commodity codes and country of origin
        /// cannot be given here.
        /// </summary>
        [XmlElement("Description", Namespace = Ns.Cbc, Order = 0)]
        public List<TextType> Description { get; set; }
        [XmlElement("PackQuantity", Namespace = Ns.Cbc, Order = 1)]
        public QuantityType PackQuantity { get; set; }
        [XmlElement("PackSizeNumeric", Namespace = Ns.Cbc, Order = 2)]
        public NumericType PackSizeNumeric { get; set; }
        [XmlElement("Name", Namespace = Ns.Cbc, Order = 3)]
        public NameType Name { get; set; }
        [XmlElement("AdditionalInformation", Namespace = Ns.Cbc, Order = 4)]
        public List<TextType> AdditionalInformation { get; set; }
        [XmlElement("BrandName", Namespace = Ns.Cbc, Order = 5)]
        public List<NameType> BrandName { get; set; }
        [XmlElement("ModelName", Namespace = Ns.Cbc, Order = 6)]
        public List<NameType> ModelName { get; set; }
        [XmlElement("BuyersItemIdentification", Namespace = Ns.Cac, Order = 7)]
        public ItemIdentificationType BuyersItemIdentification { get; set; }
        [XmlElement("SellersItemIdentification", Namespace = Ns.Cac, Order = 8)]
        public ItemIdentificationType SellersItemIdentification { get; set; }
        [XmlElement("ManufacturersItemIdentification", Namespace = Ns.Cac, Order = 9)]
        public List<ItemIdentificationType> ManufacturersItemIdentification { get; set; }
        [XmlElement("StandardItemIdentification", Namespace = Ns.Cac, Order = 10)]
        public ItemIdentificationType StandardItemIdentification { get; set; }
        [XmlElement("AdditionalItemIdentification", Namespace = Ns.Cac, Order = 11)]
        public List<ItemIdentificationType> AdditionalItemIdentification { get; set; }
        [XmlElement("ClassifiedTaxCategory", Namespace = Ns.Cac, Order = 12)]
        public List<TaxCategoryType> ClassifiedTaxCategory { get; set; }
        [XmlElement("AdditionalItemProperty", Namespace = Ns.Cac, Order = 13)]
        public List<ItemPropertyType> AdditionalItemProperty { get; set; }
        [XmlElement("InformationContentProviderParty", Namespace = Ns.Cac, Order = 14)]
        public PartyType InformationContentProviderParty { get; set; }
    }

    public partial class ItemIdentificationType
    {
        [XmlElement("ID", Namespace = Ns.Cbc, Order = 0)]
        public IdentifierType ID { get; set; }
        [XmlElement("ExtendedID", Namespace = Ns.Cbc, Order = 1)]
        public IdentifierType ExtendedID { get; set; }
    }

    public partial class ItemPropertyType
    {
        [XmlElement("ID", Namespace = Ns.Cbc, Order = 0)]
        public IdentifierType ID { get; set; }
        [XmlElement("Name", Namespace = Ns.Cbc, Order = 1)]
        public NameType Name { get; set; }
        [XmlElement("Value", Namespace = Ns.Cbc, Order = 2)]
        public TextType Value { get; set; }
        [XmlElement("ValueQuantity", Namespace = Ns.Cbc, Order = 3)]
        public QuantityType ValueQuantity { get; set; }
    }

    public partial class PriceType
    {
        /// <summary>
        /// This stub's Price lacks PriceChangeReason, ValidityPeriod, AllowanceCharge and
        /// PricingExchangeRate, which UblSharp includes, so no price-level allowance can be
        /// expressed here.
        /// </summary>
        [XmlElement("PriceAmount", Namespace = Ns.Cbc, Order = 0)]
        public AmountType PriceAmount { get; set; }
        [XmlElement("BaseQuantity", Namespace = Ns.Cbc, Order = 1)]
        public QuantityType BaseQuantity { get; set; }
        [XmlElement("PriceTypeCode", Namespace = Ns.Cbc, Order = 2)]
        public CodeType PriceTypeCode { get; set; }
    }

    public partial class PricingReferenceType
    {
        [XmlElement("AlternativeConditionPrice", Namespace = Ns.Cac, Order = 0)]
        public List<PriceType> AlternativeConditionPrice { get; set; }
    }

    public partial class PaymentMeansType
    {
        /// <summary>
        /// This stub's PaymentMeans lacks UBL 2.1 children that UblSharp includes, such as
        /// PaymentChannelCode, InstructionID, InstructionNote, CardAccount, PayeeFinancialAccount
        /// and PaymentMandate, so no payee bank account can be given here.
        /// </summary>
        [XmlElement("ID", Namespace = Ns.Cbc, Order = 0)]
        public IdentifierType ID { get; set; }
        [XmlElement("PaymentMeansCode", Namespace = Ns.Cbc, Order = 1)]
        public CodeType PaymentMeansCode { get; set; }
        [XmlElement("PaymentDueDate", Namespace = Ns.Cbc, Order = 2)]
        public DateType PaymentDueDate { get; set; }
        [XmlElement("PaymentID", Namespace = Ns.Cbc, Order = 3)]
        public List<IdentifierType> PaymentID { get; set; }
    }

    public partial class PaymentTermsType
    {
        /// <summary>
        /// This stub omits PaymentTerms children that UblSharp has, such as PaymentMeansID,
        /// SettlementDiscountPercent, PenaltySurchargePercent, InstallmentDueDate and
        /// PenaltyPeriod.
        /// </summary>
        [XmlElement("ID", Namespace = Ns.Cbc, Order = 0)]
        public IdentifierType ID { get; set; }
        [XmlElement("Note", Namespace = Ns.Cbc, Order = 1)]
        public List<TextType> Note { get; set; }
        [XmlElement("ReferenceEventCode", Namespace = Ns.Cbc, Order = 2)]
        public CodeType ReferenceEventCode { get; set; }
        [XmlElement("PaymentPercent", Namespace = Ns.Cbc, Order = 3)]
        public PercentType PaymentPercent { get; set; }
        [XmlElement("Amount", Namespace = Ns.Cbc, Order = 4)]
        public AmountType Amount { get; set; }
        [XmlElement("PaymentDueDate", Namespace = Ns.Cbc, Order = 5)]
        public DateType PaymentDueDate { get; set; }
        [XmlElement("SettlementPeriod", Namespace = Ns.Cac, Order = 6)]
        public PeriodType SettlementPeriod { get; set; }
    }

    public partial class PaymentType
    {
        [XmlElement("ID", Namespace = Ns.Cbc, Order = 0)]
        public IdentifierType ID { get; set; }
        [XmlElement("PaidAmount", Namespace = Ns.Cbc, Order = 1)]
        public AmountType PaidAmount { get; set; }
        [XmlElement("ReceivedDate", Namespace = Ns.Cbc, Order = 2)]
        public DateType ReceivedDate { get; set; }
        [XmlElement("PaidDate", Namespace = Ns.Cbc, Order = 3)]
        public DateType PaidDate { get; set; }
        [XmlElement("PaidTime", Namespace = Ns.Cbc, Order = 4)]
        public TimeType PaidTime { get; set; }
        [XmlElement("InstructionID", Namespace = Ns.Cbc, Order = 5)]
        public IdentifierType InstructionID { get; set; }
    }

    public partial class PeriodType
    {
        [XmlElement("StartDate", Namespace = Ns.Cbc, Order = 0)]
        public DateType StartDate { get; set; }
        [XmlElement("StartTime", Namespace = Ns.Cbc, Order = 1)]
        public TimeType StartTime { get; set; }
        [XmlElement("EndDate", Namespace = Ns.Cbc, Order = 2)]
        public DateType EndDate { get; set; }
        [XmlElement("EndTime", Namespace = Ns.Cbc, Order = 3)]
        public TimeType EndTime { get; set; }
        [XmlElement("DurationMeasure", Namespace = Ns.Cbc, Order = 4)]
        public MeasureType DurationMeasure { get; set; }
        [XmlElement("DescriptionCode", Namespace = Ns.Cbc, Order = 5)]
        public CodeType DescriptionCode { get; set; }
        [XmlElement("Description", Namespace = Ns.Cbc, Order = 6)]
        public TextType Description { get; set; }
    }

    public partial class ExchangeRateType
    {
        /// <summary>
        /// UblSharp's ExchangeRateType also has ExchangeMarketID, MathematicOperatorCode and
        /// ForeignExchangeContract, which this stub lacks.
        /// </summary>
        [XmlElement("SourceCurrencyCode", Namespace = Ns.Cbc, Order = 0)]
        public CodeType SourceCurrencyCode { get; set; }
        [XmlElement("SourceCurrencyBaseRate", Namespace = Ns.Cbc, Order = 1)]
        public RateType SourceCurrencyBaseRate { get; set; }
        [XmlElement("TargetCurrencyCode", Namespace = Ns.Cbc, Order = 2)]
        public CodeType TargetCurrencyCode { get; set; }
        [XmlElement("TargetCurrencyBaseRate", Namespace = Ns.Cbc, Order = 3)]
        public RateType TargetCurrencyBaseRate { get; set; }
        [XmlElement("CalculationRate", Namespace = Ns.Cbc, Order = 4)]
        public RateType CalculationRate { get; set; }
        [XmlElement("Date", Namespace = Ns.Cbc, Order = 5)]
        public DateType Date { get; set; }
    }

    public partial class OrderReferenceType
    {
        /// <summary>
        /// This stub's OrderReference lacks CopyIndicator, IssueTime, CustomerReference,
        /// OrderTypeCode and DocumentReference, which UblSharp includes.
        /// </summary>
        [XmlElement("ID", Namespace = Ns.Cbc, Order = 0)]
        public IdentifierType ID { get; set; }
        [XmlElement("SalesOrderID", Namespace = Ns.Cbc, Order = 1)]
        public IdentifierType SalesOrderID { get; set; }
        [XmlElement("UUID", Namespace = Ns.Cbc, Order = 2)]
        public IdentifierType UUID { get; set; }
        [XmlElement("IssueDate", Namespace = Ns.Cbc, Order = 3)]
        public DateType IssueDate { get; set; }
    }

    public partial class BillingReferenceType
    {
        /// <summary>
        /// This stub omits BillingReference's self-billed document references,
        /// ReminderDocumentReference and BillingReferenceLine, which UblSharp has.
        /// </summary>
        [XmlElement("InvoiceDocumentReference", Namespace = Ns.Cac, Order = 0)]
        public DocumentReferenceType InvoiceDocumentReference { get; set; }
        [XmlElement("CreditNoteDocumentReference", Namespace = Ns.Cac, Order = 1)]
        public DocumentReferenceType CreditNoteDocumentReference { get; set; }
        [XmlElement("DebitNoteDocumentReference", Namespace = Ns.Cac, Order = 2)]
        public DocumentReferenceType DebitNoteDocumentReference { get; set; }
        [XmlElement("AdditionalDocumentReference", Namespace = Ns.Cac, Order = 3)]
        public List<DocumentReferenceType> AdditionalDocumentReference { get; set; }
    }

    public partial class DocumentReferenceType
    {
        /// <summary>
        /// This stub's DocumentReference lacks CopyIndicator, XPath, LanguageID, VersionID,
        /// DocumentStatusCode and ValidityPeriod, which UblSharp includes from the UBL 2.1 schema.
        /// </summary>
        [XmlElement("ID", Namespace = Ns.Cbc, Order = 0)]
        public IdentifierType ID { get; set; }
        [XmlElement("UUID", Namespace = Ns.Cbc, Order = 1)]
        public IdentifierType UUID { get; set; }
        [XmlElement("IssueDate", Namespace = Ns.Cbc, Order = 2)]
        public DateType IssueDate { get; set; }
        [XmlElement("IssueTime", Namespace = Ns.Cbc, Order = 3)]
        public TimeType IssueTime { get; set; }
        [XmlElement("DocumentTypeCode", Namespace = Ns.Cbc, Order = 4)]
        public CodeType DocumentTypeCode { get; set; }
        [XmlElement("DocumentType", Namespace = Ns.Cbc, Order = 5)]
        public TextType DocumentType { get; set; }
        [XmlElement("DocumentDescription", Namespace = Ns.Cbc, Order = 6)]
        public List<TextType> DocumentDescription { get; set; }
        [XmlElement("Attachment", Namespace = Ns.Cac, Order = 7)]
        public AttachmentType Attachment { get; set; }
        [XmlElement("IssuerParty", Namespace = Ns.Cac, Order = 8)]
        public PartyType IssuerParty { get; set; }
        [XmlElement("ResultOfVerification", Namespace = Ns.Cac, Order = 9)]
        public ResultOfVerificationType ResultOfVerification { get; set; }
    }

    public partial class AttachmentType
    {
        [XmlElement("EmbeddedDocumentBinaryObject", Namespace = Ns.Cbc, Order = 0)]
        public BinaryObjectType EmbeddedDocumentBinaryObject { get; set; }
        [XmlElement("ExternalReference", Namespace = Ns.Cac, Order = 1)]
        public ExternalReferenceType ExternalReference { get; set; }
    }

    public partial class ExternalReferenceType
    {
        /// <summary>
        /// UblSharp's ExternalReferenceType also has DocumentHash, HashAlgorithmMethod, ExpiryDate
        /// and ExpiryTime, which this stub omits.
        /// </summary>
        [XmlElement("URI", Namespace = Ns.Cbc, Order = 0)]
        public IdentifierType URI { get; set; }
        [XmlElement("MimeCode", Namespace = Ns.Cbc, Order = 1)]
        public CodeType MimeCode { get; set; }
        [XmlElement("FormatCode", Namespace = Ns.Cbc, Order = 2)]
        public CodeType FormatCode { get; set; }
        [XmlElement("EncodingCode", Namespace = Ns.Cbc, Order = 3)]
        public CodeType EncodingCode { get; set; }
        [XmlElement("CharacterSetCode", Namespace = Ns.Cbc, Order = 4)]
        public CodeType CharacterSetCode { get; set; }
        [XmlElement("FileName", Namespace = Ns.Cbc, Order = 5)]
        public NameType FileName { get; set; }
        [XmlElement("Description", Namespace = Ns.Cbc, Order = 6)]
        public List<TextType> Description { get; set; }
    }

    public partial class ResultOfVerificationType
    {
        [XmlElement("ValidatorID", Namespace = Ns.Cbc, Order = 0)]
        public IdentifierType ValidatorID { get; set; }
        [XmlElement("ValidationResultCode", Namespace = Ns.Cbc, Order = 1)]
        public CodeType ValidationResultCode { get; set; }
        [XmlElement("ValidationDate", Namespace = Ns.Cbc, Order = 2)]
        public DateType ValidationDate { get; set; }
        [XmlElement("ValidationTime", Namespace = Ns.Cbc, Order = 3)]
        public TimeType ValidationTime { get; set; }
    }

    public partial class LineReferenceType
    {
        [XmlElement("LineID", Namespace = Ns.Cbc, Order = 0)]
        public IdentifierType LineID { get; set; }
        [XmlElement("UUID", Namespace = Ns.Cbc, Order = 1)]
        public IdentifierType UUID { get; set; }
        [XmlElement("DocumentReference", Namespace = Ns.Cac, Order = 2)]
        public DocumentReferenceType DocumentReference { get; set; }
    }

    public partial class ResponseType
    {
        [XmlElement("ReferenceID", Namespace = Ns.Cbc, Order = 0)]
        public IdentifierType ReferenceID { get; set; }
        [XmlElement("ResponseCode", Namespace = Ns.Cbc, Order = 1)]
        public CodeType ResponseCode { get; set; }
        [XmlElement("Description", Namespace = Ns.Cbc, Order = 2)]
        public List<TextType> Description { get; set; }
        [XmlElement("EffectiveDate", Namespace = Ns.Cbc, Order = 3)]
        public DateType EffectiveDate { get; set; }
    }

    public partial class DocumentResponseType
    {
        [XmlElement("Response", Namespace = Ns.Cac, Order = 0)]
        public ResponseType Response { get; set; }
        [XmlElement("DocumentReference", Namespace = Ns.Cac, Order = 1)]
        public List<DocumentReferenceType> DocumentReference { get; set; }
        [XmlElement("IssuerParty", Namespace = Ns.Cac, Order = 2)]
        public PartyType IssuerParty { get; set; }
        [XmlElement("RecipientParty", Namespace = Ns.Cac, Order = 3)]
        public PartyType RecipientParty { get; set; }
    }

    public partial class CustomerPartyType
    {
        /// <summary>
        /// This stub's CustomerParty lacks CustomerAssignedAccountID, SupplierAssignedAccountID and
        /// the delivery, accounting and buyer contacts that UblSharp includes.
        /// </summary>
        [XmlElement("AdditionalAccountID", Namespace = Ns.Cbc, Order = 0)]
        public List<IdentifierType> AdditionalAccountID { get; set; }
        [XmlElement("Party", Namespace = Ns.Cac, Order = 1)]
        public PartyType Party { get; set; }
    }

    public partial class SupplierPartyType
    {
        /// <summary>
        /// This stub's SupplierParty lacks CustomerAssignedAccountID, DataSendingCapability and the
        /// despatch, accounting and seller contacts that UblSharp includes.
        /// </summary>
        [XmlElement("AdditionalAccountID", Namespace = Ns.Cbc, Order = 0)]
        public List<IdentifierType> AdditionalAccountID { get; set; }
        [XmlElement("Party", Namespace = Ns.Cac, Order = 1)]
        public PartyType Party { get; set; }
    }

    public partial class DeliveryType
    {
        /// <summary>
        /// This stub's Delivery lacks Quantity, LatestDeliveryDate, DeliveryLocation and
        /// DeliveryPeriod, among others that UblSharp includes from the schema.
        /// </summary>
        [XmlElement("ID", Namespace = Ns.Cbc, Order = 0)]
        public IdentifierType ID { get; set; }
        [XmlElement("ActualDeliveryDate", Namespace = Ns.Cbc, Order = 1)]
        public DateType ActualDeliveryDate { get; set; }
        [XmlElement("ActualDeliveryTime", Namespace = Ns.Cbc, Order = 2)]
        public TimeType ActualDeliveryTime { get; set; }
        [XmlElement("DeliveryAddress", Namespace = Ns.Cac, Order = 3)]
        public AddressType DeliveryAddress { get; set; }
        [XmlElement("DeliveryParty", Namespace = Ns.Cac, Order = 4)]
        public PartyType DeliveryParty { get; set; }
    }

    public partial class DeliveryTermsType
    {
        [XmlElement("ID", Namespace = Ns.Cbc, Order = 0)]
        public IdentifierType ID { get; set; }
        [XmlElement("SpecialTerms", Namespace = Ns.Cbc, Order = 1)]
        public List<TextType> SpecialTerms { get; set; }
        [XmlElement("LossRiskResponsibilityCode", Namespace = Ns.Cbc, Order = 2)]
        public CodeType LossRiskResponsibilityCode { get; set; }
        [XmlElement("LossRisk", Namespace = Ns.Cbc, Order = 3)]
        public List<TextType> LossRisk { get; set; }
    }

    public partial class SignatureType
    {
        /// <summary>
        /// UblSharp's SignatureType also has CanonicalizationMethod and OriginalDocumentReference,
        /// which this stub omits.
        /// </summary>
        [XmlElement("ID", Namespace = Ns.Cbc, Order = 0)]
        public IdentifierType ID { get; set; }
        [XmlElement("Note", Namespace = Ns.Cbc, Order = 1)]
        public List<TextType> Note { get; set; }
        [XmlElement("ValidationDate", Namespace = Ns.Cbc, Order = 2)]
        public DateType ValidationDate { get; set; }
        [XmlElement("ValidationTime", Namespace = Ns.Cbc, Order = 3)]
        public TimeType ValidationTime { get; set; }
        [XmlElement("ValidatorID", Namespace = Ns.Cbc, Order = 4)]
        public IdentifierType ValidatorID { get; set; }
        [XmlElement("SignatureMethod", Namespace = Ns.Cbc, Order = 5)]
        public TextType SignatureMethod { get; set; }
        [XmlElement("SignatoryParty", Namespace = Ns.Cac, Order = 6)]
        public PartyType SignatoryParty { get; set; }
        [XmlElement("DigitalSignatureAttachment", Namespace = Ns.Cac, Order = 7)]
        public AttachmentType DigitalSignatureAttachment { get; set; }
    }
}
