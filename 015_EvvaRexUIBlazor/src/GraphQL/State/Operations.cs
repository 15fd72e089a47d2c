using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Nodes;
using StrawberryShake;
using StrawberryShake.Json;
using StrawberryShake.Serialization;
using StrawberryShake.Transport.WebSockets;
using CancellationToken = System.Threading.CancellationToken;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class RemoveCondicionBuilder : OperationResultBuilder<IRemoveCondicionResult>
    {
        private readonly IEntityStore _entityStore;
        private readonly IEntityIdSerializer _idSerializer;
        private readonly ILeafValueParser<string, global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia> _tipoInconsistenciaParser;
        private readonly ILeafValueParser<int, int> _intParser;
        private readonly ILeafValueParser<string, string> _stringParser;
        private readonly ILeafValueParser<bool, bool> _booleanParser;

        public RemoveCondicionBuilder(IEntityStore entityStore, IEntityIdSerializer idSerializer, IOperationResultDataFactory<IRemoveCondicionResult> resultDataFactory, ISerializerResolver serializerResolver)
        {
            _entityStore = entityStore ?? throw new ArgumentNullException(nameof(entityStore));
            _idSerializer = idSerializer ?? throw new ArgumentNullException(nameof(idSerializer));
            ResultDataFactory = resultDataFactory ?? throw new ArgumentNullException(nameof(resultDataFactory));
            _tipoInconsistenciaParser = serializerResolver.GetLeafValueParser<string, global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia>("TipoInconsistencia") ?? throw new ArgumentException("No serializer for type `TipoInconsistencia` found.");
            _intParser = serializerResolver.GetLeafValueParser<int, int>("Int") ?? throw new ArgumentException("No serializer for type `Int` found.");
            _stringParser = serializerResolver.GetLeafValueParser<string, string>("String") ?? throw new ArgumentException("No serializer for type `String` found.");
            _booleanParser = serializerResolver.GetLeafValueParser<bool, bool>("Boolean") ?? throw new ArgumentException("No serializer for type `Boolean` found.");
        }

        protected override IOperationResultDataFactory<IRemoveCondicionResult> ResultDataFactory { get; }

        protected override IOperationResultDataInfo BuildData(JsonElement obj)
        {
            var entityIds = new HashSet<EntityId>();
            IEntityStoreSnapshot snapshot = null!;

            _entityStore.Update(session =>
            {
                snapshot = session.CurrentSnapshot;
            });

            var removeCondicion = Deserialize_NonNullableIRemoveCondicion_RemoveCondicion(obj.GetPropertyOrNull("removeCondicion"));

            return new RemoveCondicionResultInfo(removeCondicion, entityIds, snapshot.Version);
        }

        private Merlin_BR_Condiciones_ItemData Deserialize_NonNullableIRemoveCondicion_RemoveCondicion(JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            var typename = obj.Value.GetProperty("__typename").GetString() ?? "DUMMY";
            switch(typename)
            {
                case "Merlin_BR_Condiciones_Item":
                    return new Merlin_BR_Condiciones_ItemData(typename, Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdCondicion")), Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdGrupoCondiciones")), Deserialize_String(obj.GetPropertyOrNull("strCondicion")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isValid")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar(obj.GetPropertyOrNull("estadoValidar")));

                default:
                    throw new System.NotSupportedException();
            }
        }

        private System.Int32 Deserialize_NonNullableInt32(System.Nullable<System.Text.Json.JsonElement> obj)
        {
            if (!obj.HasValue)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            return _intParser.Parse(obj.Value.GetInt32());
        }

        private System.String? Deserialize_String(System.Nullable<System.Text.Json.JsonElement> obj)
        {
            if (obj == null)
            {
                return default;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return default;
            }

            return _stringParser.Parse(obj.Value.GetString())!;
        }

        private System.Boolean Deserialize_NonNullableBoolean(System.Nullable<System.Text.Json.JsonElement> obj)
        {
            if (!obj.HasValue)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            return _booleanParser.Parse(obj.Value.GetBoolean());
        }

        private global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar(System.Nullable<System.Text.Json.JsonElement> obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return default;
            }

            var typename = obj.Value.GetProperty("__typename").GetString() ?? "DUMMY";
            switch(typename)
            {
                case "EstadoProceso":
                    return new EstadoProcesoData(typename, Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isValid")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(obj.GetPropertyOrNull("listaInconsistencias")));

                default:
                    throw new System.NotSupportedException();
            }
        }

        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData?>? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(System.Nullable<System.Text.Json.JsonElement> obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return default;
            }

            var list = new List<global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData>();
            foreach(var item in obj.Value.EnumerateArray())
            {
                list.Add(Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias(item)!);
            }

            return list;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias(System.Nullable<System.Text.Json.JsonElement> obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return default;
            }

            var typename = obj.Value.GetProperty("__typename").GetString() ?? "DUMMY";
            switch(typename)
            {
                case "InfoEstado":
                    return new InfoEstadoData(typename, Deserialize_String(obj.GetPropertyOrNull("descripcion")), Deserialize_NonNullableInt32(obj.GetPropertyOrNull("errorCode")), Deserialize_NonNullableTipoInconsistencia(obj.GetPropertyOrNull("tipo")));

                default:
                    throw new System.NotSupportedException();
            }
        }

        private global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Deserialize_NonNullableTipoInconsistencia(System.Nullable<System.Text.Json.JsonElement> obj)
        {
            if (!obj.HasValue)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            return _tipoInconsistenciaParser.Parse(obj.Value.GetString());
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class AddCondicionBuilder : OperationResultBuilder<IAddCondicionResult>
    {
        private readonly IEntityStore _entityStore;
        private readonly IEntityIdSerializer _idSerializer;
        private readonly ILeafValueParser<string, global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia> _tipoInconsistenciaParser;
        private readonly ILeafValueParser<int, int> _intParser;
        private readonly ILeafValueParser<string, string> _stringParser;
        private readonly ILeafValueParser<bool, bool> _booleanParser;

        public AddCondicionBuilder(IEntityStore entityStore, IEntityIdSerializer idSerializer, IOperationResultDataFactory<IAddCondicionResult> resultDataFactory, ISerializerResolver serializerResolver)
        {
            _entityStore = entityStore ?? throw new ArgumentNullException(nameof(entityStore));
            _idSerializer = idSerializer ?? throw new ArgumentNullException(nameof(idSerializer));
            ResultDataFactory = resultDataFactory ?? throw new ArgumentNullException(nameof(resultDataFactory));
            _tipoInconsistenciaParser = serializerResolver.GetLeafValueParser<string, global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia>("TipoInconsistencia") ?? throw new ArgumentException("No serializer for type `TipoInconsistencia` found.");
            _intParser = serializerResolver.GetLeafValueParser<int, int>("Int") ?? throw new ArgumentException("No serializer for type `Int` found.");
            _stringParser = serializerResolver.GetLeafValueParser<string, string>("String") ?? throw new ArgumentException("No serializer for type `String` found.");
            _booleanParser = serializerResolver.GetLeafValueParser<bool, bool>("Boolean") ?? throw new ArgumentException("No serializer for type `Boolean` found.");
        }

        protected override IOperationResultDataFactory<IAddCondicionResult> ResultDataFactory { get; }

        protected override IOperationResultDataInfo BuildData(JsonElement obj)
        {
            var entityIds = new HashSet<EntityId>();
            IEntityStoreSnapshot snapshot = null!;

            _entityStore.Update(session =>
            {
                snapshot = session.CurrentSnapshot;
            });

            var addCondicion = Deserialize_NonNullableIAddCondicion_AddCondicion(obj.GetPropertyOrNull("addCondicion"));

            return new AddCondicionResultInfo(addCondicion, entityIds, snapshot.Version);
        }

        private Merlin_BR_Condiciones_ItemData Deserialize_NonNullableIAddCondicion_AddCondicion(JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            var typename = obj.Value.GetProperty("__typename").GetString() ?? "DUMMY";
            switch(typename)
            {
                case "Merlin_BR_Condiciones_Item":
                    return new Merlin_BR_Condiciones_ItemData(typename, Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdCondicion")), Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdGrupoCondiciones")), Deserialize_String(obj.GetPropertyOrNull("strCondicion")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isValid")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar(obj.GetPropertyOrNull("estadoValidar")));

                default:
                    throw new System.NotSupportedException();
            }
        }

        private System.Int32 Deserialize_NonNullableInt32(System.Nullable<System.Text.Json.JsonElement> obj)
        {
            if (!obj.HasValue)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            return _intParser.Parse(obj.Value.GetInt32());
        }

        private System.String? Deserialize_String(System.Nullable<System.Text.Json.JsonElement> obj)
        {
            if (obj == null)
            {
                return default;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return default;
            }

            return _stringParser.Parse(obj.Value.GetString())!;
        }

        private System.Boolean Deserialize_NonNullableBoolean(System.Nullable<System.Text.Json.JsonElement> obj)
        {
            if (!obj.HasValue)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            return _booleanParser.Parse(obj.Value.GetBoolean());
        }

        private global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar(System.Nullable<System.Text.Json.JsonElement> obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return default;
            }

            var typename = obj.Value.GetProperty("__typename").GetString() ?? "DUMMY";
            switch(typename)
            {
                case "EstadoProceso":
                    return new EstadoProcesoData(typename, Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isValid")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(obj.GetPropertyOrNull("listaInconsistencias")));

                default:
                    throw new System.NotSupportedException();
            }
        }

        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData?>? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(System.Nullable<System.Text.Json.JsonElement> obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return default;
            }

            var list = new List<global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData>();
            foreach(var item in obj.Value.EnumerateArray())
            {
                list.Add(Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias(item)!);
            }

            return list;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias(System.Nullable<System.Text.Json.JsonElement> obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return default;
            }

            var typename = obj.Value.GetProperty("__typename").GetString() ?? "DUMMY";
            switch(typename)
            {
                case "InfoEstado":
                    return new InfoEstadoData(typename, Deserialize_String(obj.GetPropertyOrNull("descripcion")), Deserialize_NonNullableInt32(obj.GetPropertyOrNull("errorCode")), Deserialize_NonNullableTipoInconsistencia(obj.GetPropertyOrNull("tipo")));

                default:
                    throw new System.NotSupportedException();
            }
        }

        private global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Deserialize_NonNullableTipoInconsistencia(System.Nullable<System.Text.Json.JsonElement> obj)
        {
            if (!obj.HasValue)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            return _tipoInconsistenciaParser.Parse(obj.Value.GetString());
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class OnUbicacionChangedBuilder : OperationResultBuilder<IOnUbicacionChangedResult>
    {
        private readonly IEntityStore _entityStore;
        private readonly IEntityIdSerializer _idSerializer;
        private readonly ILeafValueParser<int, int> _intParser;
        private readonly ILeafValueParser<string, string> _stringParser;
        private readonly ILeafValueParser<bool, bool> _booleanParser;
        private readonly ILeafValueParser<decimal, decimal> _decimalParser;
        private readonly ILeafValueParser<string, global::System.DateTimeOffset> _dateTimeParser;

        public OnUbicacionChangedBuilder(IEntityStore entityStore, IEntityIdSerializer idSerializer, IOperationResultDataFactory<IOnUbicacionChangedResult> resultDataFactory, ISerializerResolver serializerResolver)
        {
            _entityStore = entityStore ?? throw new ArgumentNullException(nameof(entityStore));
            _idSerializer = idSerializer ?? throw new ArgumentNullException(nameof(idSerializer));
            ResultDataFactory = resultDataFactory ?? throw new ArgumentNullException(nameof(resultDataFactory));
            _intParser = serializerResolver.GetLeafValueParser<int, int>("Int") ?? throw new ArgumentException("No serializer for type `Int` found.");
            _stringParser = serializerResolver.GetLeafValueParser<string, string>("String") ?? throw new ArgumentException("No serializer for type `String` found.");
            _booleanParser = serializerResolver.GetLeafValueParser<bool, bool>("Boolean") ?? throw new ArgumentException("No serializer for type `Boolean` found.");
            _decimalParser = serializerResolver.GetLeafValueParser<decimal, decimal>("Decimal") ?? throw new ArgumentException("No serializer for type `Decimal` found.");
            _dateTimeParser = serializerResolver.GetLeafValueParser<string, global::System.DateTimeOffset>("DateTime") ?? throw new ArgumentException("No serializer for type `DateTime` found.");
        }

        protected override IOperationResultDataFactory<IOnUbicacionChangedResult> ResultDataFactory { get; }

        protected override IOperationResultDataInfo BuildData(JsonElement obj)
        {
            var entityIds = new HashSet<EntityId>();
            IEntityStoreSnapshot snapshot = null!;

            _entityStore.Update(session =>
            {
                snapshot = session.CurrentSnapshot;
            });

            var onUbicacionChanged = Deserialize_NonNullableIOnUbicacionChanged_OnUbicacionChanged(obj.GetPropertyOrNull("onUbicacionChanged"));

            return new OnUbicacionChangedResultInfo(onUbicacionChanged, entityIds, snapshot.Version);
        }

        private Merlin_BR_MesasData Deserialize_NonNullableIOnUbicacionChanged_OnUbicacionChanged(JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            var typename = obj.Value.GetProperty("__typename").GetString() ?? "DUMMY";
            switch(typename)
            {
                case "Merlin_BR_Mesas":
                    return new Merlin_BR_MesasData(typename, Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdMesa")), Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdUbicacion")), Deserialize_String(obj.GetPropertyOrNull("strNombreMesa")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitAbierta")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitBloqueada")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitDomicilio")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitFacturada")), Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("numIdTercero")), Deserialize_String(obj.GetPropertyOrNull("strUsuarioBloquea")), Deserialize_String(obj.GetPropertyOrNull("strEstacionBloquea")), Deserialize_String(obj.GetPropertyOrNull("strIdBloqueo")), Deserialize_NonNullableDateTimeOffset(obj.GetPropertyOrNull("datFechaUltimoCambio")), Deserialize_Int32(obj.GetPropertyOrNull("intNumeroPersonasReales")), Deserialize_Int32(obj.GetPropertyOrNull("tagEstado")), Deserialize_Int32(obj.GetPropertyOrNull("tagTipoUbicacion")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("esSeleccionable")), Deserialize_String(obj.GetPropertyOrNull("colorDelModo")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("locked")), Deserialize_String(obj.GetPropertyOrNull("lockedFor")), Deserialize_String(obj.GetPropertyOrNull("lockedFrom")), Deserialize_String(obj.GetPropertyOrNull("lockId")));

                default:
                    throw new System.NotSupportedException();
            }
        }

        private System.Int32 Deserialize_NonNullableInt32(System.Nullable<System.Text.Json.JsonElement> obj)
        {
            if (!obj.HasValue)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            return _intParser.Parse(obj.Value.GetInt32());
        }

        private System.String? Deserialize_String(System.Nullable<System.Text.Json.JsonElement> obj)
        {
            if (obj == null)
            {
                return default;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return default;
            }

            return _stringParser.Parse(obj.Value.GetString())!;
        }

        private System.Boolean Deserialize_NonNullableBoolean(System.Nullable<System.Text.Json.JsonElement> obj)
        {
            if (!obj.HasValue)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            return _booleanParser.Parse(obj.Value.GetBoolean());
        }

        private System.Decimal Deserialize_NonNullableDecimal(System.Nullable<System.Text.Json.JsonElement> obj)
        {
            if (!obj.HasValue)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            return _decimalParser.Parse(obj.Value.GetDecimal());
        }

        private global::System.DateTimeOffset Deserialize_NonNullableDateTimeOffset(System.Nullable<System.Text.Json.JsonElement> obj)
        {
            if (!obj.HasValue)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            return _dateTimeParser.Parse(obj.Value.GetString());
        }

        private System.Nullable<System.Int32> Deserialize_Int32(System.Nullable<System.Text.Json.JsonElement> obj)
        {
            if (obj == null)
            {
                return default;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return default;
            }

            return _intParser.Parse(obj.Value.GetInt32());
        }
    }
}
