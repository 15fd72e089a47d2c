// Stands in for the UblSharp package (not served): the UBL 2.1 unqualified data types (udt) that part 006 uses,
// written from its callers and the UBL 2.1 schema names. Each holds its content as XML text and its
// supplementary components as attributes; the conversions are the ones the callers write.
using System;
using System.Globalization;
using System.Xml.Serialization;

namespace UblSharp.UnqualifiedDataTypes
{
    public partial class IdentifierType
    {
        [XmlText] public string Value { get; set; }
        [XmlAttribute] public string schemeID { get; set; }
        [XmlAttribute] public string schemeName { get; set; }
        [XmlAttribute] public string schemeAgencyID { get; set; }
        [XmlAttribute] public string schemeAgencyName { get; set; }
        [XmlAttribute] public string schemeVersionID { get; set; }
        [XmlAttribute] public string schemeDataURI { get; set; }
        [XmlAttribute] public string schemeURI { get; set; }
        public IdentifierType() { }
        public IdentifierType(string value) { Value = value; }
        public static implicit operator IdentifierType(string value) => value == null ? null : new IdentifierType { Value = value };
        public static implicit operator string(IdentifierType value) => value?.Value;
        public override string ToString() => Value;
    }

    public partial class TextType
    {
        [XmlText] public string Value { get; set; }
        /// <summary>
        /// The UBL text type also has a languageLocaleID attribute. This stub has no property for
        /// it, so it is dropped on reading and never written.
        /// </summary>
        [XmlAttribute] public string languageID { get; set; }
        public TextType() { }
        public TextType(string value) { Value = value; }
        public static implicit operator TextType(string value) => value == null ? null : new TextType { Value = value };
        public static explicit operator string(TextType value) => value?.Value;
        public override string ToString() => Value;
    }

    public partial class NameType
    {
        [XmlText] public string Value { get; set; }
        [XmlAttribute] public string languageID { get; set; }
        public NameType() { }
        public NameType(string value) { Value = value; }
        public static implicit operator NameType(string value) => value == null ? null : new NameType { Value = value };
        public static explicit operator string(NameType value) => value?.Value;
        public override string ToString() => Value;
    }

    public partial class CodeType
    {
        [XmlText] public string Value { get; set; }
        [XmlAttribute] public string listID { get; set; }
        [XmlAttribute] public string listAgencyID { get; set; }
        [XmlAttribute] public string listAgencyName { get; set; }
        [XmlAttribute] public string listName { get; set; }
        [XmlAttribute] public string listVersionID { get; set; }
        [XmlAttribute] public string name { get; set; }
        [XmlAttribute] public string languageID { get; set; }
        [XmlAttribute] public string listURI { get; set; }
        [XmlAttribute] public string listSchemeURI { get; set; }
        public CodeType() { }
        public CodeType(string value) { Value = value; }
        public static implicit operator CodeType(string value) => value == null ? null : new CodeType { Value = value };
        public static implicit operator string(CodeType value) => value?.Value;
        public override string ToString() => Value;
    }

    public partial class AmountType
    {
        [XmlText] public decimal Value { get; set; }
        /// <summary>
        /// The UBL 2.1 amount type also has a currencyCodeListVersionID attribute, which this stub
        /// does not model.
        /// </summary>
        [XmlAttribute] public string currencyID { get; set; }
        public AmountType() { }
        public AmountType(decimal value) { Value = value; }
        public static implicit operator AmountType(decimal value) => new AmountType { Value = value };
    }

    public partial class QuantityType
    {
        [XmlText] public decimal Value { get; set; }
        /// <summary>
        /// The UBL quantity type also has unitCodeListID, unitCodeListAgencyID and
        /// unitCodeListAgencyName attributes. This stub keeps only unitCode.
        /// </summary>
        [XmlAttribute] public string unitCode { get; set; }
        public QuantityType() { }
        public QuantityType(decimal value) { Value = value; }
        public static implicit operator QuantityType(decimal value) => new QuantityType { Value = value };
    }

    public partial class MeasureType
    {
        [XmlText] public decimal Value { get; set; }
        [XmlAttribute] public string unitCode { get; set; }
        public MeasureType() { }
        public MeasureType(decimal value) { Value = value; }
        public static implicit operator MeasureType(decimal value) => new MeasureType { Value = value };
    }

    public partial class NumericType
    {
        [XmlText] public decimal Value { get; set; }
        [XmlAttribute] public string format { get; set; }
        public NumericType() { }
        public NumericType(decimal value) { Value = value; }
        public static implicit operator NumericType(decimal value) => new NumericType { Value = value };
    }

    public partial class PercentType
    {
        [XmlText] public decimal Value { get; set; }
        [XmlAttribute] public string format { get; set; }
        public PercentType() { }
        public PercentType(decimal value) { Value = value; }
        public static implicit operator PercentType(decimal value) => new PercentType { Value = value };
    }

    public partial class RateType
    {
        [XmlText] public decimal Value { get; set; }
        [XmlAttribute] public string format { get; set; }
        public RateType() { }
        public RateType(decimal value) { Value = value; }
        public static implicit operator RateType(decimal value) => new RateType { Value = value };
    }

    public partial class IndicatorType
    {
        [XmlText] public bool Value { get; set; }
        public static implicit operator IndicatorType(bool value) => new IndicatorType { Value = value };
    }

    /// <summary>xsd:date content (yyyy-MM-dd).</summary>
    public partial class DateType
    {
        [XmlIgnore] public DateTime Value { get; set; }
        [XmlText]
        public string ValueString
        {
            get => Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            set => Value = DateTime.Parse(value, CultureInfo.InvariantCulture);
        }
        public static implicit operator DateType(DateTime value) => new DateType { Value = value };
        public static implicit operator DateType(string value) => value == null ? null : new DateType { ValueString = value };
        public override string ToString() => ValueString;
    }

    /// <summary>xsd:time content as written by the caller (for DIAN HH:mm:ss-05:00).</summary>
    public partial class TimeType
    {
        [XmlText] public string Value { get; set; }
        public static implicit operator TimeType(string value) => value == null ? null : new TimeType { Value = value };
        public static explicit operator TimeType(DateTime value) => new TimeType { Value = value.ToString("HH:mm:sszzz", CultureInfo.InvariantCulture) };
        public override string ToString() => Value;
    }

    public partial class BinaryObjectType
    {
        [XmlText(DataType = "base64Binary")] public byte[] Value { get; set; }
        /// <summary>
        /// The UBL binary object type also has format and uri attributes. This stub omits both, so
        /// they are lost on a round trip.
        /// </summary>
        [XmlAttribute] public string mimeCode { get; set; }
        [XmlAttribute] public string encodingCode { get; set; }
        [XmlAttribute] public string characterSetCode { get; set; }
        [XmlAttribute] public string filename { get; set; }
    }
}
