// Stand-in for StrawberryShake.Core's serialization (not served by any registry): the serializer resolver and the
// scalar serializers the generated client registers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using System.Xml;

namespace StrawberryShake.Serialization
{
    public interface ISerializer
    {
        string TypeName { get; }
    }

    public interface ILeafValueParser<in TSerialized, out TRuntime> : ISerializer
    {
        TRuntime Parse(TSerialized serializedValue);
    }

    public interface IInputValueFormatter : ISerializer
    {
        object? Format(object? runtimeValue);
    }

    /// <summary>Formatter of an input object; it takes the formatters of its fields from the resolver.</summary>
    public interface IInputObjectFormatter : IInputValueFormatter
    {
        void Initialize(ISerializerResolver serializerResolver);
    }

    public interface ISerializerResolver
    {
        ILeafValueParser<TSerialized, TRuntime> GetLeafValueParser<TSerialized, TRuntime>(string typeName);
        IInputValueFormatter GetInputValueFormatter(string typeName);
    }

    /// <summary>Serializers by GraphQL type name; a later one of the same name replaces an earlier one.</summary>
    public class SerializerResolver : ISerializerResolver
    {
        private readonly Dictionary<string, ISerializer> _serializers = new(StringComparer.Ordinal);

        public SerializerResolver(IEnumerable<ISerializer> serializers)
        {
            if (serializers is null)
            {
                throw new ArgumentNullException(nameof(serializers));
            }
            foreach (var serializer in serializers)
            {
                _serializers[serializer.TypeName] = serializer;
            }
            foreach (var formatter in _serializers.Values.OfType<IInputObjectFormatter>())
            {
                formatter.Initialize(this);
            }
        }

        public ILeafValueParser<TSerialized, TRuntime> GetLeafValueParser<TSerialized, TRuntime>(string typeName)
        {
            if (_serializers.TryGetValue(typeName, out var serializer) && serializer is ILeafValueParser<TSerialized, TRuntime> parser)
            {
                return parser;
            }
            throw new ArgumentException($"No leaf value parser of `{typeName}` for {typeof(TSerialized).Name} -> {typeof(TRuntime).Name}.", nameof(typeName));
        }

        public IInputValueFormatter GetInputValueFormatter(string typeName)
        {
            if (_serializers.TryGetValue(typeName, out var serializer) && serializer is IInputValueFormatter formatter)
            {
                return formatter;
            }
            throw new ArgumentException($"No input value formatter for `{typeName}`.", nameof(typeName));
        }
    }

    /// <summary>A scalar: parses the JSON value into the runtime value and formats it back.</summary>
    public abstract class ScalarSerializer<TSerialized, TRuntime> : ILeafValueParser<TSerialized, TRuntime>, IInputValueFormatter
    {
        protected ScalarSerializer(string typeName) => TypeName = typeName;

        public string TypeName { get; }

        public abstract TRuntime Parse(TSerialized serializedValue);

        protected abstract TSerialized Format(TRuntime runtimeValue);

        public object? Format(object? runtimeValue)
        {
            if (runtimeValue is null)
            {
                return null;
            }
            if (runtimeValue is TRuntime value)
            {
                return Format(value);
            }
            throw new GraphQLClientException($"The value {runtimeValue} is not of the scalar `{TypeName}` ({typeof(TRuntime).Name}).");
        }
    }

    public abstract class SameTypeSerializer<T> : ScalarSerializer<T, T>
    {
        protected SameTypeSerializer(string typeName) : base(typeName) { }
        public override T Parse(T serializedValue) => serializedValue;
        protected override T Format(T runtimeValue) => runtimeValue;
    }

    public class StringSerializer : SameTypeSerializer<string> { public StringSerializer() : base("String") { } }
    public class IdSerializer : SameTypeSerializer<string> { public IdSerializer() : base("ID") { } }
    public class BooleanSerializer : SameTypeSerializer<bool> { public BooleanSerializer() : base("Boolean") { } }
    public class ByteSerializer : SameTypeSerializer<byte> { public ByteSerializer() : base("Byte") { } }
    public class ShortSerializer : SameTypeSerializer<short> { public ShortSerializer() : base("Short") { } }
    public class IntSerializer : SameTypeSerializer<int> { public IntSerializer() : base("Int") { } }
    public class LongSerializer : SameTypeSerializer<long> { public LongSerializer() : base("Long") { } }
    public class FloatSerializer : SameTypeSerializer<double> { public FloatSerializer() : base("Float") { } }
    public class DecimalSerializer : SameTypeSerializer<decimal> { public DecimalSerializer() : base("Decimal") { } }

    public class UrlSerializer : ScalarSerializer<string, Uri>
    {
        public UrlSerializer() : base("URL") { }
        public override Uri Parse(string serializedValue) => new(serializedValue, UriKind.RelativeOrAbsolute);
        protected override string Format(Uri runtimeValue) => runtimeValue.ToString();
    }

    public class UUIDSerializer : ScalarSerializer<string, Guid>
    {
        public UUIDSerializer() : base("UUID") { }
        public override Guid Parse(string serializedValue) => Guid.Parse(serializedValue);
        protected override string Format(Guid runtimeValue) => runtimeValue.ToString("D");
    }

    /// <summary>ISO 8601 date and time with offset.</summary>
    public class DateTimeSerializer : ScalarSerializer<string, DateTimeOffset>
    {
        public DateTimeSerializer() : base("DateTime") { }
        public override DateTimeOffset Parse(string serializedValue) => DateTimeOffset.Parse(serializedValue, CultureInfo.InvariantCulture);
        protected override string Format(DateTimeOffset runtimeValue) => runtimeValue.ToString("yyyy-MM-ddTHH:mm:ss.fffzzz", CultureInfo.InvariantCulture);
    }

    public class DateSerializer : ScalarSerializer<string, DateTime>
    {
        public DateSerializer() : base("Date") { }
        public override DateTime Parse(string serializedValue) => DateTime.ParseExact(serializedValue, "yyyy-MM-dd", CultureInfo.InvariantCulture);
        protected override string Format(DateTime runtimeValue) => runtimeValue.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
    }

    public class LocalDateSerializer : ScalarSerializer<string, DateOnly>
    {
        public LocalDateSerializer() : base("LocalDate") { }
        public override DateOnly Parse(string serializedValue) => DateOnly.ParseExact(serializedValue, "yyyy-MM-dd", CultureInfo.InvariantCulture);
        protected override string Format(DateOnly runtimeValue) => runtimeValue.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
    }

    public class LocalDateTimeSerializer : ScalarSerializer<string, DateTime>
    {
        public LocalDateTimeSerializer() : base("LocalDateTime") { }
        public override DateTime Parse(string serializedValue) => DateTime.Parse(serializedValue, CultureInfo.InvariantCulture);
        protected override string Format(DateTime runtimeValue) => runtimeValue.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
    }

    public class LocalTimeSerializer : ScalarSerializer<string, TimeOnly>
    {
        public LocalTimeSerializer() : base("LocalTime") { }
        public override TimeOnly Parse(string serializedValue) => TimeOnly.Parse(serializedValue, CultureInfo.InvariantCulture);
        protected override string Format(TimeOnly runtimeValue) => runtimeValue.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
    }

    public class ByteArraySerializer : ScalarSerializer<string, byte[]>
    {
        public ByteArraySerializer() : base("ByteArray") { }
        public override byte[] Parse(string serializedValue) => Convert.FromBase64String(serializedValue);
        protected override string Format(byte[] runtimeValue) => Convert.ToBase64String(runtimeValue);
    }

    /// <summary>ISO 8601 duration (P1DT2H).</summary>
    public class TimeSpanSerializer : ScalarSerializer<string, TimeSpan>
    {
        public TimeSpanSerializer() : base("TimeSpan") { }
        public override TimeSpan Parse(string serializedValue) => XmlConvert.ToTimeSpan(serializedValue);
        protected override string Format(TimeSpan runtimeValue) => XmlConvert.ToString(runtimeValue);
    }

    /// <summary>The Any/JSON scalar: kept as a JSON document.</summary>
    public class JsonSerializer : ScalarSerializer<JsonElement, JsonDocument>
    {
        public JsonSerializer() : base("JSON") { }
        public override JsonDocument Parse(JsonElement serializedValue) => JsonDocument.Parse(serializedValue.GetRawText());
        protected override JsonElement Format(JsonDocument runtimeValue) => runtimeValue.RootElement;
    }
}
