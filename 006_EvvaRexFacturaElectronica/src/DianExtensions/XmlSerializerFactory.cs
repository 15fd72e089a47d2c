using EvvaRex.FacturaElectronica.DianExtensions.InvoiceControl;
using System;
using System.Collections.Concurrent;
using System.Xml.Serialization;

namespace EvvaRex.FacturaElectronica.DianExtensions
{
    /// <summary>
    /// Hands out the XmlSerializer of the DIAN extension wrapper (sts:DianExtensions) for a DIAN
    /// version, built once per version and reused.
    /// </summary>
    public class XmlSerializerFactory
    {
        public static XmlSerializerFactory Default { get; } = new XmlSerializerFactory(typeof(DianExtensionWrapperType));

        private readonly Type _rootType;
        private readonly ConcurrentDictionary<DianVersion, XmlSerializer> _serializers = new();

        public XmlSerializerFactory(Type rootType)
        {
            _rootType = rootType;
        }

        public XmlSerializer GetSerializer(DianVersion version)
        {
            return _serializers.GetOrAdd(version, v => new XmlSerializer(_rootType));
        }
    }
}
