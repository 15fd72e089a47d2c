/*
 * Converts the JSON data of a parkingValidateExit GraphQL reply into the generated data records
 * that the base OperationResultBuilder wraps as the operation result. BuildData takes the root
 * field and hands it down a chain of private Deserialize methods, with one method per object, list
 * or scalar in the selection. Each object method checks the JSON __typename with an ordinal
 * comparison and throws NotSupportedException on any other name. Scalars and enums go through leaf
 * parsers that the constructor resolves once and stores in readonly fields. The only outside state
 * read is the entity store, whose current snapshot version is recorded next to the data.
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
    /// Reads the parkingValidateExit reply into typed data: validity, validation issues and the parking charge breakdown. Fields the schema marks non-null
    /// throw when absent or JSON null; nullable fields become null instead.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class ParkingValidateExitBuilder : global::StrawberryShake.OperationResultBuilder<IParkingValidateExitResult>
    {
        private readonly global::StrawberryShake.IEntityStore _entityStore;
        private readonly global::StrawberryShake.IEntityIdSerializer _idSerializer;
        /// <summary>
        /// Leaf parsers turn a raw JSON scalar or enum string into its .NET value. The enum parsers
        /// take the JSON string, while Int, Boolean and Decimal take the value already read from
        /// the JsonElement.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.String, TipoInconsistencia> _tipoInconsistenciaParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.String, OPosFontWeigths> _oPosFontWeigthsParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.String, OPosAlignments> _oPosAlignmentsParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.String, PrintFunction> _printFunctionParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.String, global::System.String> _stringParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.Boolean, global::System.Boolean> _booleanParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.Int32, global::System.Int32> _intParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.Decimal, global::System.Decimal> _decimalParser;

        /// <summary>
        /// Construction fails fast: a null entity store, id serializer or result factory throws
        /// ArgumentNullException. A resolver that has no parser for one of the eight names throws
        /// ArgumentException naming that type. So a missing scalar or enum registration shows up
        /// when the builder is created, not partway through reading a reply.
        /// </summary>
        public ParkingValidateExitBuilder(
            global::StrawberryShake.IEntityStore entityStore,
            global::StrawberryShake.IEntityIdSerializer idSerializer,
            global::StrawberryShake.IOperationResultDataFactory<IParkingValidateExitResult> resultDataFactory,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _entityStore = entityStore ?? throw new ArgumentNullException(nameof(entityStore));
            _idSerializer = idSerializer ?? throw new ArgumentNullException(nameof(idSerializer));
            ResultDataFactory = resultDataFactory ?? throw new ArgumentNullException(nameof(resultDataFactory));
            // The key passed to GetLeafValueParser is the GraphQL type name, not the C# one. For
            // example, "Int" is the key that resolves the Int32 parser further down.
            _tipoInconsistenciaParser = serializerResolver.GetLeafValueParser<
                global::System.String,
                TipoInconsistencia>("TipoInconsistencia") ??
                throw new ArgumentException("No serializer for type `TipoInconsistencia` found.");
            _oPosFontWeigthsParser = serializerResolver.GetLeafValueParser<
                global::System.String,
                OPosFontWeigths>("OPosFontWeigths") ??
                throw new ArgumentException("No serializer for type `OPosFontWeigths` found.");
            _oPosAlignmentsParser = serializerResolver.GetLeafValueParser<
                global::System.String,
                OPosAlignments>("OPosAlignments") ??
                throw new ArgumentException("No serializer for type `OPosAlignments` found.");
            _printFunctionParser = serializerResolver.GetLeafValueParser<
                global::System.String,
                PrintFunction>("PrintFunction") ??
                throw new ArgumentException("No serializer for type `PrintFunction` found.");
            _stringParser = serializerResolver.GetLeafValueParser<global::System.String, global::System.String>("String") ??
                throw new ArgumentException("No serializer for type `String` found.");
            _booleanParser = serializerResolver.GetLeafValueParser<global::System.Boolean, global::System.Boolean>("Boolean") ??
                throw new ArgumentException("No serializer for type `Boolean` found.");
            _intParser = serializerResolver.GetLeafValueParser<global::System.Int32, global::System.Int32>("Int") ??
                throw new ArgumentException("No serializer for type `Int` found.");
            _decimalParser = serializerResolver.GetLeafValueParser<global::System.Decimal, global::System.Decimal>("Decimal") ??
                throw new ArgumentException("No serializer for type `Decimal` found.");
        }

        /// <summary>
        /// Hands the built data to the base class, which turns it into the
        /// IParkingValidateExitResult.
        /// </summary>
        protected override global::StrawberryShake.IOperationResultDataFactory<IParkingValidateExitResult> ResultDataFactory { get; }

        /// <summary>
        /// obj is the reply's data element, and only its parkingValidateExit property is read. The
        /// returned info carries the built data, the entity id set and the store version taken just
        /// before.
        /// </summary>
        protected override global::StrawberryShake.IOperationResultDataInfo BuildData(global::System.Text.Json.JsonElement obj)
        {
            var entityIds = new global::System.Collections.Generic.HashSet<global::StrawberryShake.EntityId>();
            global::StrawberryShake.IEntityStoreSnapshot snapshot = null!;
            // snapshot is assigned only inside the callback. Reading snapshot.Version below
            // therefore depends on Update running that callback before it returns.
            _entityStore.Update(session => snapshot = session.CurrentSnapshot);

            return new ParkingValidateExitResultInfo(
                Deserialize_NonNullableIParkingValidateExit_ParkingValidateExit(obj.GetPropertyOrNull("parkingValidateExit")),
                entityIds,
                snapshot.Version);
        }

        /// <summary>
        /// The root field is required: a missing property or JSON null throws
        /// ArgumentNullException, and any __typename other than ParkingValidateExitResult throws
        /// NotSupportedException.
        /// </summary>
        private ParkingValidateExitResultData Deserialize_NonNullableIParkingValidateExit_ParkingValidateExit(global::System.Text.Json.JsonElement? obj)
        {
            // A reply without the parkingValidateExit property fails here, because the root field
            // is never optional.
            if (!obj.HasValue)
            {
                throw new global::System.ArgumentNullException();
            }

            // JsonElement.GetProperty throws KeyNotFoundException when __typename is absent. An
            // object that lacks it therefore fails before any type check.
            global::System.String __typename = ((global::System.Text.Json.JsonElement)obj!)!.ValueKind == global::System.Text.Json.JsonValueKind.Null
                ? throw new global::System.ArgumentNullException()
                : ((global::System.Text.Json.JsonElement)((global::System.Text.Json.JsonElement)obj!)!.GetProperty("__typename")!).GetString();

            // The comparison is ordinal and case-sensitive, so "parkingValidateExitResult" does
            // not match and reaches the NotSupportedException. If __typename is JSON null,
            // GetString returns null, the ?. yields null, and null == true is false, which gives
            // the same outcome.
            if (__typename?.Equals("ParkingValidateExitResult", global::System.StringComparison.Ordinal) == true)
            {
                // isValid must be present and non-null. estadoValidar and cargo may each come back
                // as null, so callers must check both before use.
                return new ParkingValidateExitResultData(__typename, isValid: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isValid")), estadoValidar: Deserialize_IParkingValidateExit_ParkingValidateExit_EstadoValidar(obj.GetPropertyOrNull("estadoValidar")), cargo: Deserialize_IParkingValidateExit_ParkingValidateExit_Cargo(obj.GetPropertyOrNull("cargo")));
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Shared by isValid at both levels and the six charge flags. Any of them being absent or
        /// null throws ArgumentNullException. GetBoolean throws InvalidOperationException for
        /// anything but JSON true or false, so the string "true" is rejected.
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
        /// A missing or null estadoValidar gives null rather than an error. When the object is
        /// present, its __typename must be EstadoProceso.
        /// </summary>
        private EstadoProcesoData? Deserialize_IParkingValidateExit_ParkingValidateExit_EstadoValidar(global::System.Text.Json.JsonElement? obj)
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
                // isValid inside the validation state is required, while the list of issues may be
                // null.
                return new EstadoProcesoData(__typename, isValid: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isValid")), listaInconsistencias: Deserialize_IParkingValidateExit_ParkingValidateExit_EstadoValidar_ListaInconsistenciasArray(obj.GetPropertyOrNull("listaInconsistencias")));
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// The code tells three cases apart. A missing or null property gives null, [] gives an
        /// empty list, and [a, b] gives two entries in the same order. EnumerateArray throws
        /// InvalidOperationException if the value is not a JSON array.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<InfoEstadoData>? Deserialize_IParkingValidateExit_ParkingValidateExit_EstadoValidar_ListaInconsistenciasArray(global::System.Text.Json.JsonElement? obj)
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
                // Elements are read one at a time, so the first bad element aborts the whole
                // reply. A JSON null element comes back from the element method as null and is
                // added as a null entry.
                list_of_items.Add(Deserialize_IParkingValidateExit_ParkingValidateExit_EstadoValidar_ListaInconsistencias(_item)!);
            }
            return list_of_items;
        }

        /// <summary>
        /// Each issue object must have __typename InfoEstado. In it, descripcion is optional, but
        /// errorCode and tipo are both required.
        /// </summary>
        private InfoEstadoData? Deserialize_IParkingValidateExit_ParkingValidateExit_EstadoValidar_ListaInconsistencias(global::System.Text.Json.JsonElement? obj)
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
        /// Used for every optional text field. Absent and JSON null both give null. GetString
        /// throws InvalidOperationException for a non-string value, so 5 in place of "5" fails.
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
        /// GetInt32 throws FormatException when the number does not fit an Int32 or has a fraction.
        /// For example, 2.5 or 3000000000 fails here instead of being truncated.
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
        /// The enum value is read as a JSON string and mapped by the parser registered for
        /// TipoInconsistencia. A JSON number here makes GetString throw InvalidOperationException.
        /// </summary>
        private TipoInconsistencia Deserialize_NonNullableTipoInconsistencia(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new global::System.ArgumentNullException();
            }

            return obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null ? throw new global::System.ArgumentNullException() : _tipoInconsistenciaParser.Parse(obj.Value.GetString()!)!;
        }

        private global::System.Collections.Generic.IReadOnlyList<PrintingRowData>? Deserialize_IParkingValidateExit_ParkingValidateExit_PrintRowsArray(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }

            if (((global::System.Text.Json.JsonElement)obj!)!.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            global::System.Collections.Generic.List<PrintingRowData> list_of_items = new global::System.Collections.Generic.List<PrintingRowData>();
            foreach (global::System.Text.Json.JsonElement _item in ((global::System.Text.Json.JsonElement)obj!)!.EnumerateArray())
            {
                list_of_items.Add(Deserialize_IParkingValidateExit_ParkingValidateExit_PrintRows(_item)!);
            }
            return list_of_items;
        }

        private PrintingRowData? Deserialize_IParkingValidateExit_ParkingValidateExit_PrintRows(global::System.Text.Json.JsonElement? obj)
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

            if (__typename?.Equals("PrintingRow", global::System.StringComparison.Ordinal) == true)
            {
                return new PrintingRowData(__typename, text: Deserialize_String(obj.GetPropertyOrNull("text")), oPosText: Deserialize_String(obj.GetPropertyOrNull("oPosText")), fontWeigth: Deserialize_NonNullableOPosFontWeigths(obj.GetPropertyOrNull("fontWeigth")), textAlignment: Deserialize_NonNullableOPosAlignments(obj.GetPropertyOrNull("textAlignment")), function: Deserialize_NonNullablePrintFunction(obj.GetPropertyOrNull("function")));
            }

            throw new global::System.NotSupportedException();
        }

        private OPosFontWeigths Deserialize_NonNullableOPosFontWeigths(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new global::System.ArgumentNullException();
            }

            return obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null ? throw new global::System.ArgumentNullException() : _oPosFontWeigthsParser.Parse(obj.Value.GetString()!)!;
        }

        private OPosAlignments Deserialize_NonNullableOPosAlignments(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new global::System.ArgumentNullException();
            }

            return obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null ? throw new global::System.ArgumentNullException() : _oPosAlignmentsParser.Parse(obj.Value.GetString()!)!;
        }

        private PrintFunction Deserialize_NonNullablePrintFunction(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new global::System.ArgumentNullException();
            }

            return obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null ? throw new global::System.ArgumentNullException() : _printFunctionParser.Parse(obj.Value.GetString()!)!;
        }

        /// <summary>
        /// The charge block as a whole is optional, so absent or null gives null. Once the object
        /// is present, every one of its fields is required. A partial object with, say, montoCargo
        /// missing throws ArgumentNullException instead of filling in defaults.
        /// </summary>
        private ParkingCargoResultData? Deserialize_IParkingValidateExit_ParkingValidateExit_Cargo(global::System.Text.Json.JsonElement? obj)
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

            if (__typename?.Equals("ParkingCargoResult", global::System.StringComparison.Ordinal) == true)
            {
                // The charge is read as three Int32 counts (minutes parked, billable minutes,
                // tariff periods), two decimal amounts (unit period value and charge amount) and
                // six flags. All of them come straight from the server and are not cross-checked
                // or recomputed here.
                return new ParkingCargoResultData(__typename, minutosEstacionados: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("minutosEstacionados")), minutosFacturables: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("minutosFacturables")), periodosTarifa: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("periodosTarifa")), valorUnitarioPeriodo: Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("valorUnitarioPeriodo")), montoCargo: Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("montoCargo")), bitCortesiaReduceCargo: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitCortesiaReduceCargo")), bitCortesiaVistaPrevia: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitCortesiaVistaPrevia")), bitGraciaEntradaSinFactura: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitGraciaEntradaSinFactura")), bitGraciaSalidaSinFactura: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitGraciaSalidaSinFactura")), bitGraciaExpiradaDespuesFacturaPos: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitGraciaExpiradaDespuesFacturaPos")), bitCargoPendienteSinFactura: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitCargoPendienteSinFactura")));
            }

            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// GetDecimal parses the JSON number text directly as a decimal, so 12.50 arrives as 12.50
        /// without passing through double rounding. A number outside decimal range throws
        /// FormatException, and a non-number throws InvalidOperationException.
        /// </summary>
        private global::System.Decimal Deserialize_NonNullableDecimal(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new global::System.ArgumentNullException();
            }

            return obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null ? throw new global::System.ArgumentNullException() : _decimalParser.Parse(obj.Value.GetDecimal())!;
        }
    }
}
