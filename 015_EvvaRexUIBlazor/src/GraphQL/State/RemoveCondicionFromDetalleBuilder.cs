/*
 * Builds the result for the removeCondicionFromDetalle mutation, whose data is a single required
 * boolean. BuildData reads the entity store's current snapshot version and pairs it with that
 * boolean; it reads no entities from the store and writes none.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using EvvaRex.UI.Blazor.GraphQL;
using StrawberryShake;
using StrawberryShake.Json;
using StrawberryShake.Serialization;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class RemoveCondicionFromDetalleBuilder
        : OperationResultBuilder<IRemoveCondicionFromDetalleResult>
    {
        private readonly global::StrawberryShake.IEntityStore _entityStore;
        private readonly global::StrawberryShake.IEntityIdSerializer _idSerializer;
        private readonly ILeafValueParser<System.String, System.String> _stringParser;
        private readonly ILeafValueParser<System.Decimal, System.Decimal> _decimalParser;
        private readonly ILeafValueParser<System.Int32, System.Int32> _intParser;
        private readonly ILeafValueParser<System.Boolean, System.Boolean> _booleanParser;

        /// <summary>
        /// Construction needs String, Decimal, Int and Boolean parsers, each looked up by GraphQL
        /// scalar name. If any one is missing, an ArgumentException is raised; null store, ID
        /// serializer or factory arguments throw ArgumentNullException.
        /// </summary>
        public RemoveCondicionFromDetalleBuilder(
            global::StrawberryShake.IEntityStore entityStore,
            global::StrawberryShake.IEntityIdSerializer idSerializer,
            global::StrawberryShake.IOperationResultDataFactory<
                IRemoveCondicionFromDetalleResult>
                resultDataFactory,
            ISerializerResolver serializerResolver)
        {
            _entityStore = entityStore ?? throw new System.ArgumentNullException(nameof(entityStore));
            _idSerializer = idSerializer ?? throw new System.ArgumentNullException(nameof(idSerializer));
            ResultDataFactory = resultDataFactory ?? throw new System.ArgumentNullException(nameof(resultDataFactory));
            _stringParser = serializerResolver.GetLeafValueParser<System.String, System.String>("String")
                ?? throw new ArgumentException("No serializer for type `String` found.");
            _decimalParser = serializerResolver.GetLeafValueParser<System.Decimal, System.Decimal>("Decimal")
                ?? throw new ArgumentException("No serializer for type `Decimal` found.");
            _intParser = serializerResolver.GetLeafValueParser<System.Int32, System.Int32>("Int")
                ?? throw new ArgumentException("No serializer for type `Int` found.");
            _booleanParser = serializerResolver.GetLeafValueParser<System.Boolean, System.Boolean>("Boolean")
                ?? throw new ArgumentException("No serializer for type `Boolean` found.");
        }

        protected override global::StrawberryShake.IOperationResultDataFactory<
            IRemoveCondicionFromDetalleResult>
            ResultDataFactory { get; }

        /// <summary>
        /// The result info carries three things: the boolean, an updatedEntities set with no
        /// entries because nothing is stored, and the store version captured through Update. The
        /// snapshot! dereference assumes Update ran the delegate before returning.
        /// </summary>
        protected override global::StrawberryShake.IOperationResultDataInfo BuildData(global::System.Text.Json.JsonElement obj)
        {
            HashSet<global::StrawberryShake.EntityId> updatedEntities = new();
            global::StrawberryShake.IEntityStoreSnapshot? snapshot = null;
            _entityStore.Update(session =>
            {
                snapshot = session.CurrentSnapshot;
            });
            // A missing or null removeCondicionFromDetalle field makes the deserializer throw
            // ArgumentNullException, so a result without its boolean is never built.
            return new RemoveCondicionFromDetalleResultInfo(
                Deserialize_NonNullableBoolean(
                    obj.GetPropertyOrNull("removeCondicionFromDetalle")), 
                updatedEntities,
                snapshot!.Version);
        }

        /// <summary>
        /// GetBoolean accepts only JSON true or false; a number or string such as 1 or "true"
        /// throws InvalidOperationException.
        /// </summary>
        private System.Boolean Deserialize_NonNullableBoolean(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new System.ArgumentNullException();
            }

            if (obj?.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }

            return _booleanParser.Parse(obj.Value.GetBoolean());
        }
    }
}
