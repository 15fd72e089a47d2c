/*
 * Turns the JSON for the parkingLinkPosInvoice root field into immutable data objects, following
 * the same path as the other operation builders. BuildData captures the entity store's snapshot
 * version and then reads the root object, which must be a "ParkingLinkPosInvoiceResult". It reads
 * isValid and bitYaVinculado as required flags, and estadoValidar, strIdDocumentoPedido and
 * strIdDocumentoPos as optional values. The optional estadoValidar object carries a list of
 * InfoEstado entries. Required fields throw on absence or null, optional ones become null, and an
 * unknown __typename throws NotSupportedException.
 */
using System;
using StrawberryShake;
using System.Text.Json;
using System.Collections.Generic;
using StrawberryShake.Json;
using StrawberryShake.Transport;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    /// <summary>
    /// Needs fewer parsers than the payment builder because this result has no print rows or charge
    /// details: only the TipoInconsistencia enum plus String, Boolean and Int.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class ParkingLinkPosInvoiceBuilder : global::StrawberryShake.OperationResultBuilder<IParkingLinkPosInvoiceResult>
    {
        /// <summary>
        /// Only consulted in BuildData, for the version of the snapshot current at the time of
        /// reading.
        /// </summary>
        private readonly global::StrawberryShake.IEntityStore _entityStore;
        private readonly global::StrawberryShake.IEntityIdSerializer _idSerializer;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.String, TipoInconsistencia> _tipoInconsistenciaParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.String, global::System.String> _stringParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.Boolean, global::System.Boolean> _booleanParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.Int32, global::System.Int32> _intParser;

        /// <summary>
        /// Every dependency is null-checked, and each parser lookup by GraphQL type name must
        /// succeed, or construction throws ArgumentException naming the missing type.
        /// </summary>
        public ParkingLinkPosInvoiceBuilder(
            global::StrawberryShake.IEntityStore entityStore,
            global::StrawberryShake.IEntityIdSerializer idSerializer,
            global::StrawberryShake.IOperationResultDataFactory<IParkingLinkPosInvoiceResult> resultDataFactory,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _entityStore = entityStore ?? throw new ArgumentNullException(nameof(entityStore));
            _idSerializer = idSerializer ?? throw new ArgumentNullException(nameof(idSerializer));
            ResultDataFactory = resultDataFactory ?? throw new ArgumentNullException(nameof(resultDataFactory));
            _tipoInconsistenciaParser = serializerResolver.GetLeafValueParser<
                global::System.String,
                TipoInconsistencia>("TipoInconsistencia") ??
                throw new ArgumentException("No serializer for type `TipoInconsistencia` found.");
            _stringParser = serializerResolver.GetLeafValueParser<global::System.String, global::System.String>("String") ??
                throw new ArgumentException("No serializer for type `String` found.");
            _booleanParser = serializerResolver.GetLeafValueParser<global::System.Boolean, global::System.Boolean>("Boolean") ??
                throw new ArgumentException("No serializer for type `Boolean` found.");
            _intParser = serializerResolver.GetLeafValueParser<global::System.Int32, global::System.Int32>("Int") ??
                throw new ArgumentException("No serializer for type `Int` found.");
        }

        protected override global::StrawberryShake.IOperationResultDataFactory<IParkingLinkPosInvoiceResult> ResultDataFactory { get; }

        /// <summary>
        /// Reads the root field from the object that holds the operation's fields; the entity id
        /// set it passes on stays empty.
        /// </summary>
        protected override global::StrawberryShake.IOperationResultDataInfo BuildData(global::System.Text.Json.JsonElement obj)
        {
            var entityIds = new global::System.Collections.Generic.HashSet<global::StrawberryShake.EntityId>();
            // Assigned inside the Update delegate and read immediately afterwards, so the version
            // is only valid if Update has run the delegate before returning.
            global::StrawberryShake.IEntityStoreSnapshot snapshot = null!;
            _entityStore.Update(session => snapshot = session.CurrentSnapshot);

            return new ParkingLinkPosInvoiceResultInfo(
                Deserialize_NonNullableIParkingLinkPosInvoice_ParkingLinkPosInvoice(obj.GetPropertyOrNull("parkingLinkPosInvoice")),
                entityIds,
                snapshot.Version);
        }

        /// <summary>
        /// An absent or null root field throws ArgumentNullException, and a __typename other than
        /// "ParkingLinkPosInvoiceResult" (ordinal comparison) throws NotSupportedException.
        /// </summary>
        private ParkingLinkPosInvoiceResultData Deserialize_NonNullableIParkingLinkPosInvoice_ParkingLinkPosInvoice(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new global::System.ArgumentNullException();
            }

            // A missing __typename makes GetProperty throw KeyNotFoundException. A JSON null one
            // gives a null string, which fails the ?.Equals check below.
            global::System.String __typename = ((global::System.Text.Json.JsonElement)obj!)!.ValueKind == global::System.Text.Json.JsonValueKind.Null
                ? throw new global::System.ArgumentNullException()
                : ((global::System.Text.Json.JsonElement)((global::System.Text.Json.JsonElement)obj!)!.GetProperty("__typename")!).GetString();

            if (__typename?.Equals("ParkingLinkPosInvoiceResult", global::System.StringComparison.Ordinal) == true)
            {
                // Fields are read left to right, so a missing isValid is reported before any
                // problem in estadoValidar. Either document id may come back null without error.
                return new ParkingLinkPosInvoiceResultData(__typename, isValid: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isValid")), estadoValidar: Deserialize_IParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar(obj.GetPropertyOrNull("estadoValidar")), strIdDocumentoPedido: Deserialize_String(obj.GetPropertyOrNull("strIdDocumentoPedido")), strIdDocumentoPos: Deserialize_String(obj.GetPropertyOrNull("strIdDocumentoPos")), bitYaVinculado: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitYaVinculado")));
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Requires a present, non-null JSON true or false. Any other kind makes GetBoolean throw
        /// InvalidOperationException.
        /// </summary>
        private global::System.Boolean Deserialize_NonNullableBoolean(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new global::System.ArgumentNullException();
            }

            return obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null ? throw new global::System.ArgumentNullException() : _booleanParser.Parse(obj.Value.GetBoolean())!;
        }

        /// <summary>
        /// Optional: absent or JSON null gives null. An object must be an "EstadoProceso" whose
        /// isValid is required and whose listaInconsistencias is optional.
        /// </summary>
        private EstadoProcesoData? Deserialize_IParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (((global::System.Text.Json.JsonElement)obj!)!.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            global::System.String __typename = ((global::System.Text.Json.JsonElement)((global::System.Text.Json.JsonElement)obj!)!.GetProperty("__typename")!).GetString()!;

            if (__typename?.Equals("EstadoProceso", global::System.StringComparison.Ordinal) == true)
            {
                return new EstadoProcesoData(__typename, isValid: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isValid")), listaInconsistencias: Deserialize_IParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar_ListaInconsistenciasArray(obj.GetPropertyOrNull("listaInconsistencias")));
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// An empty JSON array gives an empty list rather than null. A non-array value throws
        /// InvalidOperationException from EnumerateArray.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<InfoEstadoData>? Deserialize_IParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar_ListaInconsistenciasArray(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (((global::System.Text.Json.JsonElement)obj!)!.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            global::System.Collections.Generic.List<InfoEstadoData> list_of_items = new global::System.Collections.Generic.List<InfoEstadoData>();
            foreach (global::System.Text.Json.JsonElement _item in ((global::System.Text.Json.JsonElement)obj!)!.EnumerateArray())
            {
                // A JSON null element yields a null entry in the list, since the ! does not change
                // what is returned at runtime.
                list_of_items.Add(Deserialize_IParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar_ListaInconsistencias(_item)!);
            }
            return list_of_items;
        }

        /// <summary>
        /// Each entry must be an "InfoEstado". errorCode and tipo are required, while descripcion
        /// may be null.
        /// </summary>
        private InfoEstadoData? Deserialize_IParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar_ListaInconsistencias(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (((global::System.Text.Json.JsonElement)obj!)!.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            global::System.String __typename = ((global::System.Text.Json.JsonElement)((global::System.Text.Json.JsonElement)obj!)!.GetProperty("__typename")!).GetString()!;

            if (__typename?.Equals("InfoEstado", global::System.StringComparison.Ordinal) == true)
            {
                return new InfoEstadoData(__typename, descripcion: Deserialize_String(obj.GetPropertyOrNull("descripcion")), errorCode: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("errorCode")), tipo: Deserialize_NonNullableTipoInconsistencia(obj.GetPropertyOrNull("tipo")));
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Absent and JSON null both give null, and a non-string value makes GetString throw
        /// InvalidOperationException.
        /// </summary>
        private global::System.String? Deserialize_String(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            return ((global::System.Text.Json.JsonElement)obj!)!.ValueKind == global::System.Text.Json.JsonValueKind.Null ? null! : _stringParser.Parse(((global::System.Text.Json.JsonElement)obj!)!.GetString())!;
        }

        /// <summary>
        /// GetInt32 rejects out-of-range or fractional numbers with FormatException, for example
        /// 3000000000 or 2.5.
        /// </summary>
        private global::System.Int32 Deserialize_NonNullableInt32(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new global::System.ArgumentNullException();
            }

            return obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null ? throw new global::System.ArgumentNullException() : _intParser.Parse(obj.Value.GetInt32())!;
        }

        /// <summary>
        /// The raw string goes to the TipoInconsistencia parser. A missing or null value throws
        /// ArgumentNullException before any parsing.
        /// </summary>
        private TipoInconsistencia Deserialize_NonNullableTipoInconsistencia(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new global::System.ArgumentNullException();
            }

            return obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null ? throw new global::System.ArgumentNullException() : _tipoInconsistenciaParser.Parse(obj.Value.GetString()!)!;
        }
    }
}
