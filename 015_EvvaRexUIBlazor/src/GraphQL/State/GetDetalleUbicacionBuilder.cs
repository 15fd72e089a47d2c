#nullable enable
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Json;
using StrawberryShake.Serialization;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class GetDetalleUbicacionBuilder : OperationResultBuilder<IGetDetalleUbicacionResult>
    {
        private readonly IEntityStore _entityStore;
        private readonly IEntityIdSerializer _idSerializer;
        private readonly ILeafValueParser<string, Modules> _modulesParser;
        private readonly ILeafValueParser<string, TipoInconsistencia> _tipoInconsistenciaParser;
        private readonly ILeafValueParser<string, SecurityFlags> _securityFlagsParser;
        private readonly ILeafValueParser<int, int> _intParser;
        private readonly ILeafValueParser<string, DateTimeOffset> _dateTimeParser;
        private readonly ILeafValueParser<string, string> _stringParser;
        private readonly ILeafValueParser<bool, bool> _booleanParser;
        private readonly ILeafValueParser<decimal, decimal> _decimalParser;
        private readonly ILeafValueParser<short, short> _shortParser;
        private readonly ILeafValueParser<double, double> _floatParser;

        public GetDetalleUbicacionBuilder(
            IEntityStore entityStore,
            IEntityIdSerializer idSerializer,
            IOperationResultDataFactory<IGetDetalleUbicacionResult> resultDataFactory,
            ISerializerResolver serializerResolver)
        {
            _entityStore = entityStore ?? throw new ArgumentNullException(nameof(entityStore));
            _idSerializer = idSerializer ?? throw new ArgumentNullException(nameof(idSerializer));
            ResultDataFactory = resultDataFactory ?? throw new ArgumentNullException(nameof(resultDataFactory));
            _modulesParser = serializerResolver.GetLeafValueParser<string, Modules>("Modules") ?? throw new ArgumentException("No serializer for type `Modules` found.");
            _tipoInconsistenciaParser = serializerResolver.GetLeafValueParser<string, TipoInconsistencia>("TipoInconsistencia") ?? throw new ArgumentException("No serializer for type `TipoInconsistencia` found.");
            _securityFlagsParser = serializerResolver.GetLeafValueParser<string, SecurityFlags>("SecurityFlags") ?? throw new ArgumentException("No serializer for type `SecurityFlags` found.");
            _intParser = serializerResolver.GetLeafValueParser<int, int>("Int") ?? throw new ArgumentException("No serializer for type `Int` found.");
            _dateTimeParser = serializerResolver.GetLeafValueParser<string, DateTimeOffset>("DateTime") ?? throw new ArgumentException("No serializer for type `DateTime` found.");
            _stringParser = serializerResolver.GetLeafValueParser<string, string>("String") ?? throw new ArgumentException("No serializer for type `String` found.");
            _booleanParser = serializerResolver.GetLeafValueParser<bool, bool>("Boolean") ?? throw new ArgumentException("No serializer for type `Boolean` found.");
            _decimalParser = serializerResolver.GetLeafValueParser<decimal, decimal>("Decimal") ?? throw new ArgumentException("No serializer for type `Decimal` found.");
            _shortParser = serializerResolver.GetLeafValueParser<short, short>("Short") ?? throw new ArgumentException("No serializer for type `Short` found.");
            _floatParser = serializerResolver.GetLeafValueParser<double, double>("Float") ?? throw new ArgumentException("No serializer for type `Float` found.");
        }

        protected override IOperationResultDataFactory<IGetDetalleUbicacionResult> ResultDataFactory { get; }

        protected override IOperationResultDataInfo BuildData(JsonElement obj)
        {
            var entityIds = new HashSet<EntityId>();
            IEntityStoreSnapshot? snapshot = null;

            _entityStore.Update(session =>
            {
                snapshot = session.CurrentSnapshot;
            });

            return new GetDetalleUbicacionResultInfo(
                Deserialize_NonNullableIGetDetalleUbicacion_GetDetalleUbicacion(obj.GetPropertyOrNull("getDetalleUbicacion")),
                entityIds,
                snapshot!.Version);
        }

        private DetalleUbicacionData Deserialize_NonNullableIGetDetalleUbicacion_GetDetalleUbicacion(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            var typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("DetalleUbicacion", StringComparison.Ordinal) ?? false)
            {
                return new DetalleUbicacionData(
                    typename,
                    Deserialize_NonNullableDateTimeOffset(obj.GetPropertyOrNull("nowOnServer")),
                    Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Ubicacion(obj.GetPropertyOrNull("ubicacion")),
                    Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_PedidosArray(obj.GetPropertyOrNull("pedidos")),
                    Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_FacturasArray(obj.GetPropertyOrNull("facturas")));
            }

            throw new NotSupportedException();
        }

        private DateTimeOffset Deserialize_NonNullableDateTimeOffset(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            return _dateTimeParser.Parse(obj.Value.GetString()!);
        }

        private Merlin_BR_MesasData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Ubicacion(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("Merlin_BR_Mesas", StringComparison.Ordinal) ?? false)
            {
                return new Merlin_BR_MesasData(
                    typename,
                    Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdMesa")),
                    Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdUbicacion")),
                    Deserialize_String(obj.GetPropertyOrNull("strNombreMesa")),
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitAbierta")),
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitBloqueada")),
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitDomicilio")),
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitFacturada")),
                    Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("numIdTercero")),
                    Deserialize_String(obj.GetPropertyOrNull("strUsuarioBloquea")),
                    Deserialize_String(obj.GetPropertyOrNull("strEstacionBloquea")),
                    Deserialize_String(obj.GetPropertyOrNull("strIdBloqueo")),
                    Deserialize_NonNullableDateTimeOffset(obj.GetPropertyOrNull("datFechaUltimoCambio")),
                    Deserialize_Int32(obj.GetPropertyOrNull("intNumeroPersonasReales")),
                    Deserialize_Int32(obj.GetPropertyOrNull("tagEstado")),
                    Deserialize_Int32(obj.GetPropertyOrNull("tagTipoUbicacion")),
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("esSeleccionable")),
                    Deserialize_String(obj.GetPropertyOrNull("colorDelModo")),
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("locked")),
                    Deserialize_String(obj.GetPropertyOrNull("lockedFor")),
                    Deserialize_String(obj.GetPropertyOrNull("lockedFrom")),
                    Deserialize_String(obj.GetPropertyOrNull("lockId")));
            }

            throw new NotSupportedException();
        }

        private int Deserialize_NonNullableInt32(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            return _intParser.Parse(obj.Value.GetInt32());
        }

        private string? Deserialize_String(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            return _stringParser.Parse(obj.Value.GetString()!);
        }

        private bool Deserialize_NonNullableBoolean(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            return _booleanParser.Parse(obj.Value.GetBoolean());
        }

        private decimal Deserialize_NonNullableDecimal(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            return _decimalParser.Parse(obj.Value.GetDecimal());
        }

        private int? Deserialize_Int32(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            return _intParser.Parse(obj.Value.GetInt32());
        }

        private IReadOnlyList<DocModelData?>? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_PedidosArray(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var pedidos = new List<DocModelData?>();

            foreach (JsonElement child in obj.Value.EnumerateArray())
            {
                pedidos.Add(Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos(child));
            }

            return pedidos;
        }

        private DocModelData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("DocModel", StringComparison.Ordinal) ?? false)
            {
                return new DocModelData(
                    typename,
                    Deserialize_String(obj.GetPropertyOrNull("idDoc")),
                    Deserialize_NonNullableInt32(obj.GetPropertyOrNull("idUbicacion")),
                    Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("personId")),
                    Deserialize_NonNullableModules(obj.GetPropertyOrNull("module")),
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isValid")),
                    Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar(obj.GetPropertyOrNull("estadoValidar")),
                    Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo(obj.GetPropertyOrNull("docInfo")),
                    Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux(obj.GetPropertyOrNull("encAux")),
                    Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCajaArray(obj.GetPropertyOrNull("movimientoCaja")),
                    Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DetalleArray(obj.GetPropertyOrNull("detalle")));
            }

            throw new NotSupportedException();
        }

        private Modules Deserialize_NonNullableModules(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            return _modulesParser.Parse(obj.Value.GetString()!);
        }

        private EstadoProcesoData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("EstadoProceso", StringComparison.Ordinal) ?? false)
            {
                return new EstadoProcesoData(
                    typename,
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isValid")),
                    Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(obj.GetPropertyOrNull("listaInconsistencias")));
            }

            throw new NotSupportedException();
        }

        private IReadOnlyList<InfoEstadoData?>? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var inconsistencias = new List<InfoEstadoData?>();

            foreach (JsonElement child in obj.Value.EnumerateArray())
            {
                inconsistencias.Add(Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias(child));
            }

            return inconsistencias;
        }

        private InfoEstadoData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("InfoEstado", StringComparison.Ordinal) ?? false)
            {
                return new InfoEstadoData(
                    typename,
                    Deserialize_String(obj.GetPropertyOrNull("descripcion")),
                    Deserialize_NonNullableInt32(obj.GetPropertyOrNull("errorCode")),
                    Deserialize_NonNullableTipoInconsistencia(obj.GetPropertyOrNull("tipo")));
            }

            throw new NotSupportedException();
        }

        private TipoInconsistencia Deserialize_NonNullableTipoInconsistencia(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            return _tipoInconsistenciaParser.Parse(obj.Value.GetString()!);
        }

        private Merlin_MovimientoDocumentosFacturacion_EncData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("Merlin_MovimientoDocumentosFacturacion_Enc", StringComparison.Ordinal) ?? false)
            {
                return new Merlin_MovimientoDocumentosFacturacion_EncData(
                    typename,
                    Deserialize_String(obj.GetPropertyOrNull("strIdDocumento")),
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("esDummie")),
                    Deserialize_DateTimeOffset(obj.GetPropertyOrNull("datFechaDocumento")),
                    Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("numDocumentonumero")),
                    Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_TicketsArray(obj.GetPropertyOrNull("tickets")));
            }

            throw new NotSupportedException();
        }

        private DateTimeOffset? Deserialize_DateTimeOffset(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            return _dateTimeParser.Parse(obj.Value.GetString()!);
        }

        private IReadOnlyList<AuthorizeRequestData?>? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_TicketsArray(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var tickets = new List<AuthorizeRequestData?>();

            foreach (JsonElement child in obj.Value.EnumerateArray())
            {
                tickets.Add(Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets(child));
            }

            return tickets;
        }

        private AuthorizeRequestData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("AuthorizeRequest", StringComparison.Ordinal) ?? false)
            {
                return new AuthorizeRequestData(
                    typename,
                    Deserialize_NonNullableSecurityFlags(obj.GetPropertyOrNull("authorizeTask")),
                    Deserialize_String(obj.GetPropertyOrNull("supervisorPassword")),
                    Deserialize_String(obj.GetPropertyOrNull("requestId")),
                    Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo(obj.GetPropertyOrNull("securityTaskInfo")),
                    Deserialize_String(obj.GetPropertyOrNull("logDetail")),
                    Deserialize_String(obj.GetPropertyOrNull("permission")),
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isSupervisionRequired")),
                    Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar(obj.GetPropertyOrNull("estadoValidar")),
                    Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("ticketId")));
            }

            throw new NotSupportedException();
        }

        private SecurityFlags Deserialize_NonNullableSecurityFlags(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            return _securityFlagsParser.Parse(obj.Value.GetString()!);
        }

        private SecurityFlagInfoData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("SecurityFlagInfo", StringComparison.Ordinal) ?? false)
            {
                return new SecurityFlagInfoData(
                    typename,
                    Deserialize_NonNullableSecurityFlags(obj.GetPropertyOrNull("flag")),
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("supervisable")),
                    Deserialize_String(obj.GetPropertyOrNull("askText")),
                    Deserialize_NonNullableDouble(obj.GetPropertyOrNull("ticketId")));
            }

            throw new NotSupportedException();
        }

        private double Deserialize_NonNullableDouble(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            return _floatParser.Parse(obj.Value.GetDouble());
        }

        private EstadoProcesoData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("EstadoProceso", StringComparison.Ordinal) ?? false)
            {
                return new EstadoProcesoData(
                    typename,
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isValid")),
                    Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(obj.GetPropertyOrNull("listaInconsistencias")));
            }

            throw new NotSupportedException();
        }

        private Merlin_MovimientoDocumentos_Pedidos_EncData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("Merlin_MovimientoDocumentos_Pedidos_Enc", StringComparison.Ordinal) ?? false)
            {
                return new Merlin_MovimientoDocumentos_Pedidos_EncData(
                    typename,
                    Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdModeloCaptura")),
                    Deserialize_Int16(obj.GetPropertyOrNull("intIdEstadoPedido")),
                    Deserialize_NonNullableInt32(obj.GetPropertyOrNull("idFlujoDetalle")),
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("aprobado")));
            }

            throw new NotSupportedException();
        }

        private short? Deserialize_Int16(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            return _shortParser.Parse(obj.Value.GetInt16());
        }

        private IReadOnlyList<Merlin_MediosPagoData?>? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCajaArray(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var movimientos = new List<Merlin_MediosPagoData?>();

            foreach (JsonElement child in obj.Value.EnumerateArray())
            {
                movimientos.Add(Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja(child));
            }

            return movimientos;
        }

        private Merlin_MediosPagoData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("Merlin_MediosPago", StringComparison.Ordinal) ?? false)
            {
                return new Merlin_MediosPagoData(
                    typename,
                    Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdCaja")),
                    Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("numValor")),
                    Deserialize_String(obj.GetPropertyOrNull("strDetalle")),
                    Deserialize_String(obj.GetPropertyOrNull("strIdCr_Db")),
                    Deserialize_String(obj.GetPropertyOrNull("strIdMedioPago")),
                    Deserialize_String(obj.GetPropertyOrNull("imageSet")),
                    Deserialize_String(obj.GetPropertyOrNull("shortCut")),
                    Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdmedioPago")),
                    Deserialize_String(obj.GetPropertyOrNull("strDescripcionMedioPago")),
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitDebito")),
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitCredito")),
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitEfectivo")),
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitCapturaDetalle")),
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isValid")),
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitTieneDenominaciones")),
                    Deserialize_String(obj.GetPropertyOrNull("strDeNominaciones")),
                    Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intOrdenPos")),
                    Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar(obj.GetPropertyOrNull("estadoValidar")),
                    default(bool?),
                    default(bool?),
                    default(bool?),
                    null,
                    default(bool?),
                    default(int?));
            }

            throw new NotSupportedException();
        }

        private EstadoProcesoData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("EstadoProceso", StringComparison.Ordinal) ?? false)
            {
                return new EstadoProcesoData(
                    typename,
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isValid")),
                    Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(obj.GetPropertyOrNull("listaInconsistencias")));
            }

            throw new NotSupportedException();
        }

        private IReadOnlyList<DocumentoDetalleBaseData?>? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DetalleArray(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var detalles = new List<DocumentoDetalleBaseData?>();

            foreach (JsonElement child in obj.Value.EnumerateArray())
            {
                detalles.Add(Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle(child));
            }

            return detalles;
        }

        private DocumentoDetalleBaseData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("DocumentoDetalleBase", StringComparison.Ordinal) ?? false)
            {
                return new DocumentoDetalleBaseData(
                    typename,
                    Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("numIdTransaccion")),
                    Deserialize_String(obj.GetPropertyOrNull("strIdDocumento")),
                    Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("numIdConcepto")),
                    Deserialize_Decimal(obj.GetPropertyOrNull("numIdtransaccionParent")),
                    Deserialize_String(obj.GetPropertyOrNull("strDescripcionConcepto")),
                    Deserialize_String(obj.GetPropertyOrNull("strObservacionConcepto")),
                    Deserialize_Decimal(obj.GetPropertyOrNull("numCantidadDigitada")),
                    Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("numCantidad")),
                    Deserialize_Int32(obj.GetPropertyOrNull("intIdGrupoCondiciones")),
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitPermiteDesctoComercial")),
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitDescuentoComercialManual")),
                    Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccionArray(obj.GetPropertyOrNull("detalleProduccion")),
                    Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_CondicionesArray(obj.GetPropertyOrNull("condiciones")),
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isValid")),
                    Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar(obj.GetPropertyOrNull("estadoValidar")));
            }

            throw new NotSupportedException();
        }

        private decimal? Deserialize_Decimal(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            return _decimalParser.Parse(obj.Value.GetDecimal());
        }

        private IReadOnlyList<DocumentoDetalleBaseProduccionData?>? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccionArray(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var produccion = new List<DocumentoDetalleBaseProduccionData?>();

            foreach (JsonElement child in obj.Value.EnumerateArray())
            {
                produccion.Add(Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion(child));
            }

            return produccion;
        }

        private DocumentoDetalleBaseProduccionData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("DocumentoDetalleBaseProduccion", StringComparison.Ordinal) ?? false)
            {
                return new DocumentoDetalleBaseProduccionData(
                    typename,
                    Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("numIdTransaccion")),
                    Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("numIdConcepto")),
                    Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("numIdConceptoMaterial")),
                    Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial(obj.GetPropertyOrNull("itemMaterial")),
                    Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdUmConsumoEstandar")),
                    Deserialize_String(obj.GetPropertyOrNull("idProduccion")),
                    Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdBodega")),
                    Deserialize_String(obj.GetPropertyOrNull("strIdDocumento")),
                    Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("idFichatecnica")));
            }

            throw new NotSupportedException();
        }

        private Merlin_ConceptosFacturacionData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("Merlin_ConceptosFacturacion", StringComparison.Ordinal) ?? false)
            {
                return new Merlin_ConceptosFacturacionData(
                    typename,
                    Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("numIdConcepto")),
                    Deserialize_String(obj.GetPropertyOrNull("strDescripcionConcepto")),
                    Deserialize_Decimal(obj.GetPropertyOrNull("numIdgrupoProducto")),
                    Deserialize_Int32(obj.GetPropertyOrNull("intIdUM")),
                    Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intTipoEspecialItem")),
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitEsMaterialDeEmpaque")),
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitPermiteDesctoComercial")),
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitTieneCondiciones_BR")),
                    Deserialize_Int32(obj.GetPropertyOrNull("intIdGrupoCondiciones")),
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitSiempreEditar_BR")),
                    Deserialize_Decimal(obj.GetPropertyOrNull("numIdQuickList")),
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitGenerarOPAlvender")),
                    Deserialize_Int32(obj.GetPropertyOrNull("intIdTiempo")),
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitCapturaPeso")),
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("requiereRegistroHuesped")),
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("inactivo")),
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("requiereLote")),
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitProducido")),
                    Deserialize_Int32(obj.GetPropertyOrNull("idTagAdiciones")),
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("esTarifaHospedaje")),
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitDescuentoComercialManual")),
                    Deserialize_String(obj.GetPropertyOrNull("strSearchKey")),
                    Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos(obj.GetPropertyOrNull("merlin_ConceptosFacturacion_Grupos")));
            }

            throw new NotSupportedException();
        }

        private Merlin_ConceptosFacturacion_GruposData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("Merlin_ConceptosFacturacion_Grupos", StringComparison.Ordinal) ?? false)
            {
                return new Merlin_ConceptosFacturacion_GruposData(
                    typename,
                    Deserialize_Int32(obj.GetPropertyOrNull("intIdGrupoCondiciones")));
            }

            throw new NotSupportedException();
        }

        private IReadOnlyList<Merlin_BR_Condiciones_x_PedidoData?>? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_CondicionesArray(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var condiciones = new List<Merlin_BR_Condiciones_x_PedidoData?>();

            foreach (JsonElement child in obj.Value.EnumerateArray())
            {
                condiciones.Add(Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones(child));
            }

            return condiciones;
        }

        private Merlin_BR_Condiciones_x_PedidoData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("Merlin_BR_Condiciones_x_Pedido", StringComparison.Ordinal) ?? false)
            {
                return new Merlin_BR_Condiciones_x_PedidoData(
                    typename,
                    Deserialize_String(obj.GetPropertyOrNull("strIdDocumento")),
                    Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("numIdTransaccion")),
                    Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdCondicion")),
                    Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item(obj.GetPropertyOrNull("merlin_BR_Condiciones_Item")));
            }

            throw new NotSupportedException();
        }

        private Merlin_BR_Condiciones_ItemData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("Merlin_BR_Condiciones_Item", StringComparison.Ordinal) ?? false)
            {
                return new Merlin_BR_Condiciones_ItemData(
                    typename,
                    Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdCondicion")),
                    Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdGrupoCondiciones")),
                    Deserialize_String(obj.GetPropertyOrNull("strCondicion")),
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isValid")),
                    Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar(obj.GetPropertyOrNull("estadoValidar")));
            }

            throw new NotSupportedException();
        }

        private EstadoProcesoData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("EstadoProceso", StringComparison.Ordinal) ?? false)
            {
                return new EstadoProcesoData(
                    typename,
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isValid")),
                    Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(obj.GetPropertyOrNull("listaInconsistencias")));
            }

            throw new NotSupportedException();
        }

        private EstadoProcesoData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("EstadoProceso", StringComparison.Ordinal) ?? false)
            {
                return new EstadoProcesoData(
                    typename,
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isValid")),
                    Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(obj.GetPropertyOrNull("listaInconsistencias")));
            }

            throw new NotSupportedException();
        }

        private IReadOnlyList<DocModelData?>? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_FacturasArray(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var facturas = new List<DocModelData?>();

            foreach (JsonElement child in obj.Value.EnumerateArray())
            {
                facturas.Add(Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Facturas(child));
            }

            return facturas;
        }

        private DocModelData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Facturas(JsonElement? obj)
        {
            if (!obj.HasValue || obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("DocModel", StringComparison.Ordinal) ?? false)
            {
                return new DocModelData(
                    typename,
                    Deserialize_String(obj.GetPropertyOrNull("idDoc")),
                    Deserialize_NonNullableInt32(obj.GetPropertyOrNull("idUbicacion")),
                    Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("personId")),
                    Deserialize_NonNullableModules(obj.GetPropertyOrNull("module")),
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isValid")),
                    Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar(obj.GetPropertyOrNull("estadoValidar")),
                    Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo(obj.GetPropertyOrNull("docInfo")),
                    Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux(obj.GetPropertyOrNull("encAux")),
                    Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCajaArray(obj.GetPropertyOrNull("movimientoCaja")),
                    Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DetalleArray(obj.GetPropertyOrNull("detalle")));
            }

            throw new NotSupportedException();
        }
    }
}
