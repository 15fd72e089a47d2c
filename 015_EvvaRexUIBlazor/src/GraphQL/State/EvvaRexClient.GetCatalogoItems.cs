/*
 * Turns the JSON of a getCatalogoItems GraphQL response into a tree of ...Data records and
 * packages it with the entity store's current version. BuildData reads that version first, then
 * hands the "getCatalogoItems" property to the root deserializer, which calls one helper per
 * nested field. Object helpers check "__typename" and build a record, list helpers map each array
 * element through an object helper, and scalar helpers convert raw JSON values through leaf
 * parsers resolved once in the constructor. Helpers for optional fields return null for an absent
 * or JSON-null value; the NonNullable helpers throw ArgumentNullException, and nothing in between
 * catches it.
 */
#nullable enable
namespace EvvaRex.UI.Blazor.GraphQL.State
{
    /// <summary>
    /// Overrides BuildData and ResultDataFactory from OperationResultBuilder; every private method
    /// below is reached through the call chain that starts in BuildData. All fields are readonly
    /// and set only in the constructor, and BuildData keeps its working data in locals. So one
    /// builder instance carries nothing from one response to the next, and the same instance can
    /// process several responses in turn.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetCatalogoItemsBuilder : global::StrawberryShake.OperationResultBuilder<global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItemsResult>
    {
        /// <summary>
        /// BuildData only reads from this store: it opens an update session solely to capture the
        /// current snapshot and its version, and it writes no entity.
        /// </summary>
        private readonly global::StrawberryShake.IEntityStore _entityStore;
        private readonly global::StrawberryShake.IEntityIdSerializer _idSerializer;

        /// <summary>
        /// Converts the string sent in an InfoEstado "tipo" field into the TipoInconsistencia enum.
        /// It is resolved under the GraphQL type name "TipoInconsistencia", with String as the
        /// serialized type and the enum as the runtime type.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<System.String, global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia> _tipoInconsistenciaParser;

        /// <summary>
        /// The Boolean, Decimal, String and Int parsers each receive a value already read by
        /// System.Text.Json (GetBoolean, GetDecimal, GetString, GetInt32) and pass it through the
        /// resolver's leaf parser. Any scalar handling registered under those names therefore
        /// applies to every field of that type in this response.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<System.Boolean, System.Boolean> _booleanParser;

        /// <summary>
        /// Shared by Deserialize_NonNullableDecimal and Deserialize_Decimal. The JSON number is
        /// read straight into System.Decimal before this parser sees it, so no intermediate double
        /// is involved.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<System.Decimal, System.Decimal> _decimalParser;

        /// <summary>
        /// Used only by Deserialize_String for optional text fields. The "__typename" values are
        /// read with GetString directly and never pass through this parser.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<System.String, System.String> _stringParser;

        /// <summary>
        /// Shared by Deserialize_NonNullableInt32 and Deserialize_Int32. A value must already fit
        /// Int32 when GetInt32 reads it, before this parser is called.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<System.Int32, System.Int32> _intParser;

        /// <summary>
        /// The three injected services must be non-null, and the resolver must supply a leaf parser
        /// for each of the five scalar names. Otherwise construction fails with an
        /// ArgumentException that names the missing type, so a missing scalar registration shows up
        /// when the builder is created rather than when the first response arrives.
        /// </summary>
        public GetCatalogoItemsBuilder(
            global::StrawberryShake.IEntityStore entityStore,
            global::StrawberryShake.IEntityIdSerializer idSerializer,
            global::StrawberryShake.IOperationResultDataFactory<global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItemsResult> resultDataFactory,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _entityStore = entityStore ??
                throw new global::System.ArgumentNullException(nameof(entityStore));
            _idSerializer = idSerializer ??
                throw new global::System.ArgumentNullException(nameof(idSerializer));
            ResultDataFactory = resultDataFactory ??
                throw new global::System.ArgumentNullException(nameof(resultDataFactory));
            // Lookups are keyed by GraphQL scalar names, not CLR names ("Int", not "Int32"). The
            // generic arguments give the serialized and runtime types: "Int" maps Int32 to Int32,
            // while "TipoInconsistencia" maps String to the enum. A lookup that returns null
            // throws before any later lookup runs, so only the first missing type is reported.
            _tipoInconsistenciaParser = serializerResolver.GetLeafValueParser
                    <global::System.String, global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia>("TipoInconsistencia") ??
                throw new global::System.ArgumentException(
                    "No serializer for type `TipoInconsistencia` found.");
            _booleanParser = serializerResolver.GetLeafValueParser
                    <global::System.Boolean, global::System.Boolean>("Boolean") ??
                throw new global::System.ArgumentException(
                    "No serializer for type `Boolean` found.");
            _decimalParser = serializerResolver.GetLeafValueParser
                    <global::System.Decimal, global::System.Decimal>("Decimal") ??
                throw new global::System.ArgumentException(
                    "No serializer for type `Decimal` found.");
            _stringParser = serializerResolver.GetLeafValueParser
                    <global::System.String, global::System.String>("String") ??
                throw new global::System.ArgumentException(
                    "No serializer for type `String` found.");
            _intParser = serializerResolver.GetLeafValueParser
                    <global::System.Int32, global::System.Int32>("Int") ??
                throw new global::System.ArgumentException(
                    "No serializer for type `Int` found.");
        }

        /// <summary>
        /// This class never calls the factory itself; the instance is only stored by the
        /// constructor and exposed through this override.
        /// </summary>
        protected override global::StrawberryShake.IOperationResultDataFactory
                <global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItemsResult>
                    ResultDataFactory { get; }

        /// <summary>
        /// obj is the JSON object that holds the top-level field "getCatalogoItems". The result
        /// combines three parts: the root record, the set of entity ids and the store version. Any
        /// exception thrown by a helper leaves this method unchanged, so a response with one bad
        /// required value produces no result at all rather than a partial one.
        /// </summary>
        protected override global::StrawberryShake.IOperationResultDataInfo BuildData(global::System.Text.Json.JsonElement obj)
        {
            // No record in this query is normalised into the entity store, and this method adds
            // nothing to the set, so it is passed to the result info empty.
            var entityIds = new global::System.Collections.Generic.HashSet<global::StrawberryShake.EntityId>();
            // Assigned only inside the Update callback. The null-forgiving snapshot! below relies
            // on Update having run that callback before it returns.
            global::StrawberryShake.IEntityStoreSnapshot? snapshot = null;
            // The callback writes nothing and returns immediately; the Update call exists here
            // only to read CurrentSnapshot. Because it runs before any JSON is walked, the Version
            // attached to the result is the store version as it stood before this response was
            // deserialized.
            _entityStore.Update(session =>
            {
                snapshot = session.CurrentSnapshot;
                return;
            });
            // Arguments are evaluated in order: the root deserializer runs first, then entityIds
            // and snapshot!.Version are passed. If the root deserializer throws, the version
            // captured above is simply discarded.
            return new global::EvvaRex.UI.Blazor.GraphQL.State.GetCatalogoItemsResultInfo(Deserialize_NonNullableIGetCatalogoItems_GetCatalogoItems(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "getCatalogoItems"))
                    ,
                    entityIds
                    ,
                    snapshot!.Version);
        }

        /// <summary>
        /// Builds the root record of the catalogue. A missing or null root throws
        /// ArgumentNullException. A "__typename" other than "EvvaRex_InMemoryCatalogAux" throws
        /// NotSupportedException. A root with no "__typename" property throws from GetProperty,
        /// because the query always requests that field.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.EvvaRex_InMemoryCatalogAuxData Deserialize_NonNullableIGetCatalogoItems_GetCatalogoItems(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new global::System.ArgumentNullException();
            }

            global::System.String typeName = default!;
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }
            typeName = obj.Value.GetProperty("__typename").GetString()!;
            // If "__typename" is JSON null, GetString returns null, so the ?. comparison yields
            // null, "== true" is false and control falls to the throw below. The comparison is
            // ordinal, so a name that differs only in letter case is rejected as well.
            if (typeName?.Equals("EvvaRex_InMemoryCatalogAux", global::System.StringComparison.Ordinal) == true)
            {
                // Named arguments are evaluated left to right in source order, so the first
                // failing field decides which exception escapes. For example, with "isValid"
                // missing and "lineas" sent as an object, the ArgumentNullException from isValid
                // surfaces and EnumerateArray is never reached. Only isValid is required at this
                // level. The ! on array results affects nullable analysis only, so a missing
                // "lineas" is passed on as null.
                return new global::EvvaRex.UI.Blazor.GraphQL.State.EvvaRex_InMemoryCatalogAuxData(
                        typeName
                        ,
                        isValid: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "isValid"))!
                        ,
                        estadoValidar: Deserialize_IGetCatalogoItems_GetCatalogoItems_EstadoValidar(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "estadoValidar"))
                        ,
                        lineas: Deserialize_IGetCatalogoItems_GetCatalogoItems_LineasArray(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "lineas"))!
                        ,
                        grupos: Deserialize_IGetCatalogoItems_GetCatalogoItems_GruposArray(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "grupos"))!
                        ,
                        items: Deserialize_IGetCatalogoItems_GetCatalogoItems_ItemsArray(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "items"))!
                        ,
                        tagsXItem: Deserialize_IGetCatalogoItems_GetCatalogoItems_TagsXItemArray(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "tagsXItem"))!
                        ,
                        tags: Deserialize_IGetCatalogoItems_GetCatalogoItems_TagsArray(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "tags"))!
                        ,
                        condiciones: Deserialize_IGetCatalogoItems_GetCatalogoItems_CondicionesArray(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "condiciones"))!
                        ,
                        permisos: Deserialize_IGetCatalogoItems_GetCatalogoItems_Permisos(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "permisos"))
                        ,
                        tiempos: Deserialize_IGetCatalogoItems_GetCatalogoItems_TiemposArray(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "tiempos"))!
                        ,
                        ubicaciones: Deserialize_IGetCatalogoItems_GetCatalogoItems_UbicacionesArray(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "ubicaciones"))!
                        ,
                        mediosPago: Deserialize_IGetCatalogoItems_GetCatalogoItems_MediosPagoArray(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "mediosPago"))!
                        ,
                        infoEmpresa: Deserialize_IGetCatalogoItems_GetCatalogoItems_InfoEmpresa(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "infoEmpresa"))
                        ,
                        printingData: Deserialize_IGetCatalogoItems_GetCatalogoItems_PrintingData(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "printingData"))
                        ,
                        posPrintingParams: Deserialize_IGetCatalogoItems_GetCatalogoItems_PosPrintingParams(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "posPrintingParams"))
                        ,
                        todasLasCondiciones: Deserialize_IGetCatalogoItems_GetCatalogoItems_TodasLasCondicionesArray(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "todasLasCondiciones"))!
                        ,
                        estadisticasCondiciones: Deserialize_IGetCatalogoItems_GetCatalogoItems_EstadisticasCondicionesArray(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "estadisticasCondiciones"))
                        ,
                        estadisticasVentas: Deserialize_IGetCatalogoItems_GetCatalogoItems_EstadisticasVentasArray(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "estadisticasVentas"))
            );
            }
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Required boolean: an absent property and a JSON null both throw ArgumentNullException
        /// with no parameter name. The failing field can therefore be identified only from the call
        /// site that invoked this helper.
        /// </summary>
        private global::System.Boolean Deserialize_NonNullableBoolean(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new global::System.ArgumentNullException();
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }
            // GetBoolean accepts only the JSON literals true and false. Both "isValid": 1 and
            // "isValid": "true" throw InvalidOperationException before the parser is reached.
            return _booleanParser.Parse(obj.Value.GetBoolean())!;
        }

        /// <summary>
        /// Root-level estadoValidar. It returns null when the field is absent or JSON null, builds
        /// EstadoProcesoData when "__typename" is "EstadoProceso", and throws NotSupportedException
        /// for any other name. Two other methods in this class have the same body, one for
        /// conditions and one for condition items. A change to how EstadoProceso is read must be
        /// repeated in all three to keep them in step.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData? Deserialize_IGetCatalogoItems_GetCatalogoItems_EstadoValidar(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            global::System.String typeName = default!;
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            // GetProperty throws KeyNotFoundException when "__typename" is missing, and
            // InvalidOperationException when the value is not a JSON object, for example an array.
            // Unlike the null cases above, neither exception is turned into a null return.
            typeName = obj.Value.GetProperty("__typename").GetString()!;
            if (typeName?.Equals("EstadoProceso", global::System.StringComparison.Ordinal) == true)
            {
                // isValid is required and throws when absent. listaInconsistencias goes through
                // the shared InfoEstado list helper and can still arrive as null despite the !.
                return new global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData(
                        typeName
                        ,
                        isValid: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "isValid"))!
                        ,
                        listaInconsistencias: Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "listaInconsistencias"))!
            );
            }
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Shared list helper: all three EstadoProceso builders in this class call it for
        /// "listaInconsistencias", whatever its name suggests. An absent field or JSON null gives
        /// null, while [] gives an empty list. Callers can therefore tell a field that was not sent
        /// apart from one that holds no inconsistencies.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData>? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            // A new List is created on every call and returned as IReadOnlyList, so no two records
            // share a list instance.
            var list00 = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData>();
            // EnumerateArray throws InvalidOperationException if the value is not a JSON array,
            // for example an object. Elements are visited in array order, so the list keeps the
            // response's ordering.
            foreach (global::System.Text.Json.JsonElement element00 in obj.Value.EnumerateArray())
            {
                // A JSON null element becomes a null entry in the list rather than being skipped;
                // the ! changes only nullable analysis, not behaviour.
                list00.Add(Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias(element00)!);
            }
            return list00;
        }

        /// <summary>
        /// Reads one inconsistency. "descripcion" may be absent or null, while "errorCode" and
        /// "tipo" are required and throw ArgumentNullException when missing. A null array element
        /// returns null here before "__typename" is read.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            global::System.String typeName = default!;
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            typeName = obj.Value.GetProperty("__typename").GetString()!;
            if (typeName?.Equals("InfoEstado", global::System.StringComparison.Ordinal) == true)
            {
                // Fields are read in the order descripcion, errorCode, tipo. If both errorCode and
                // tipo are missing, the errorCode failure is the one that escapes.
                return new global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData(
                        typeName
                        ,
                        descripcion: Deserialize_String(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "descripcion"))
                        ,
                        errorCode: Deserialize_NonNullableInt32(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "errorCode"))!
                        ,
                        tipo: Deserialize_NonNullableTipoInconsistencia(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "tipo"))!
            );
            }
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Optional string: an absent property or JSON null yields null without calling the parser.
        /// Any other value must be a JSON string.
        /// </summary>
        private global::System.String? Deserialize_String(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            // GetString throws InvalidOperationException for a number or a boolean. For example,
            // "nombreTag": 5 fails here instead of being converted to text.
            return _stringParser.Parse(obj.Value.GetString())!;
        }

        /// <summary>
        /// Required Int32: an absent property or JSON null throws ArgumentNullException. Otherwise
        /// GetInt32 must succeed before the parser runs.
        /// </summary>
        private global::System.Int32 Deserialize_NonNullableInt32(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new global::System.ArgumentNullException();
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }
            // GetInt32 throws FormatException when the number does not fit Int32, for example
            // 2147483648, one more than Int32.MaxValue. It throws InvalidOperationException when
            // the value is a string such as "12".
            return _intParser.Parse(obj.Value.GetInt32())!;
        }

        /// <summary>
        /// Required enum value: absence or JSON null throws ArgumentNullException. A present value
        /// must be a JSON string, which is handed unchanged to the TipoInconsistencia parser.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Deserialize_NonNullableTipoInconsistencia(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new global::System.ArgumentNullException();
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }
            // GetString throws InvalidOperationException if "tipo" is sent as a number instead of
            // a string.
            return _tipoInconsistenciaParser.Parse(obj.Value.GetString())!;
        }

        /// <summary>
        /// Builds the "lineas" list. It returns null when the field is absent or JSON null and an
        /// empty list for []; otherwise each element goes through the Lineas object helper in array
        /// order.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_vw_BR_ConceptosFacturacion_LineasData>? Deserialize_IGetCatalogoItems_GetCatalogoItems_LineasArray(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            var list00 = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_vw_BR_ConceptosFacturacion_LineasData>();
            foreach (global::System.Text.Json.JsonElement element00 in obj.Value.EnumerateArray())
            {
                list00.Add(Deserialize_IGetCatalogoItems_GetCatalogoItems_Lineas(element00)!);
            }
            return list00;
        }

        /// <summary>
        /// Builds one Lineas record. numIdClaseProducto and numIdLineaProducto are required
        /// decimals and bitIncluir_BR is a required boolean; strCodigoLinea, strDescripcion,
        /// strRGB_BR and strLinkImagen are optional strings. Any other "__typename" throws
        /// NotSupportedException.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_vw_BR_ConceptosFacturacion_LineasData? Deserialize_IGetCatalogoItems_GetCatalogoItems_Lineas(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            global::System.String typeName = default!;
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            typeName = obj.Value.GetProperty("__typename").GetString()!;
            if (typeName?.Equals("Merlin_vw_BR_ConceptosFacturacion_Lineas", global::System.StringComparison.Ordinal) == true)
            {
                // A failure in any required field, such as a JSON null in numIdLineaProducto,
                // aborts the whole catalogue, because no method between here and BuildData catches
                // exceptions.
                return new global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_vw_BR_ConceptosFacturacion_LineasData(
                        typeName
                        ,
                        numIdClaseProducto: Deserialize_NonNullableDecimal(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "numIdClaseProducto"))!
                        ,
                        numIdLineaProducto: Deserialize_NonNullableDecimal(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "numIdLineaProducto"))!
                        ,
                        strCodigoLinea: Deserialize_String(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strCodigoLinea"))
                        ,
                        strDescripcion: Deserialize_String(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strDescripcion"))
                        ,
                        bitIncluir_BR: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitIncluir_BR"))!
                        ,
                        strRGB_BR: Deserialize_String(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strRGB_BR"))
                        ,
                        strLinkImagen: Deserialize_String(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strLinkImagen"))
            );
            }
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Required decimal: an absent property or JSON null throws ArgumentNullException; any
        /// other value must be a JSON number.
        /// </summary>
        private global::System.Decimal Deserialize_NonNullableDecimal(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new global::System.ArgumentNullException();
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }
            // GetDecimal reads the number text directly into System.Decimal, so 0.1 arrives as
            // exactly 0.1m. A number beyond decimal's range, such as 1 followed by 30 zeros,
            // throws FormatException. A quoted value such as "12.5" throws
            // InvalidOperationException.
            return _decimalParser.Parse(obj.Value.GetDecimal())!;
        }

        /// <summary>
        /// Builds the "grupos" list. It has the same shape as the lineas helper: null for an absent
        /// or null field, otherwise one Grupos record per element in array order.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_vw_BR_ConceptosFacturacion_GruposData>? Deserialize_IGetCatalogoItems_GetCatalogoItems_GruposArray(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            var list00 = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_vw_BR_ConceptosFacturacion_GruposData>();
            foreach (global::System.Text.Json.JsonElement element00 in obj.Value.EnumerateArray())
            {
                list00.Add(Deserialize_IGetCatalogoItems_GetCatalogoItems_Grupos(element00)!);
            }
            return list00;
        }

        /// <summary>
        /// A Grupos record shares numIdLineaProducto, strDescripcion, bitIncluir_BR, strRGB_BR and
        /// strLinkImagen with Lineas. It also requires numIdGrupoProducto and two extra booleans,
        /// bitAplicarGrupoDeCondicionesTodosItems and bitSuperVisar_BR. strCodigoGrupo is optional.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_vw_BR_ConceptosFacturacion_GruposData? Deserialize_IGetCatalogoItems_GetCatalogoItems_Grupos(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            global::System.String typeName = default!;
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            typeName = obj.Value.GetProperty("__typename").GetString()!;
            if (typeName?.Equals("Merlin_vw_BR_ConceptosFacturacion_Grupos", global::System.StringComparison.Ordinal) == true)
            {
                // Nine fields are read, five of them required: two decimals and three booleans. A
                // group that lacks only bitSuperVisar_BR still fails after all earlier fields have
                // parsed, and the values already read are discarded.
                return new global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_vw_BR_ConceptosFacturacion_GruposData(
                        typeName
                        ,
                        numIdGrupoProducto: Deserialize_NonNullableDecimal(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "numIdGrupoProducto"))!
                        ,
                        numIdLineaProducto: Deserialize_NonNullableDecimal(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "numIdLineaProducto"))!
                        ,
                        strCodigoGrupo: Deserialize_String(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strCodigoGrupo"))
                        ,
                        strDescripcion: Deserialize_String(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strDescripcion"))
                        ,
                        bitIncluir_BR: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitIncluir_BR"))!
                        ,
                        strRGB_BR: Deserialize_String(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strRGB_BR"))
                        ,
                        strLinkImagen: Deserialize_String(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strLinkImagen"))
                        ,
                        bitAplicarGrupoDeCondicionesTodosItems: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitAplicarGrupoDeCondicionesTodosItems"))!
                        ,
                        bitSuperVisar_BR: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitSuperVisar_BR"))!
            );
            }
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Builds the "items" list. It returns null for an absent or null field and otherwise maps
        /// each element through the Items helper in order.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_vw_BR_ConceptosFacturacionData>? Deserialize_IGetCatalogoItems_GetCatalogoItems_ItemsArray(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            var list00 = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_vw_BR_ConceptosFacturacionData>();
            foreach (global::System.Text.Json.JsonElement element00 in obj.Value.EnumerateArray())
            {
                list00.Add(Deserialize_IGetCatalogoItems_GetCatalogoItems_Items(element00)!);
            }
            return list00;
        }

        /// <summary>
        /// Builds one Merlin_vw_BR_ConceptosFacturacion record, the largest here with 25 fields
        /// after the type name. Fourteen are required: numIdConcepto, intTipoEspecialItem and
        /// twelve booleans. The remaining eleven are optional: three strings, two decimals and six
        /// Int32 values.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_vw_BR_ConceptosFacturacionData? Deserialize_IGetCatalogoItems_GetCatalogoItems_Items(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            global::System.String typeName = default!;
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            typeName = obj.Value.GetProperty("__typename").GetString()!;
            if (typeName?.Equals("Merlin_vw_BR_ConceptosFacturacion", global::System.StringComparison.Ordinal) == true)
            {
                // Optional numbers go through Deserialize_Decimal and Deserialize_Int32 and become
                // null when absent, so a missing numIdQuickList stays distinct from 0. The literal
                // "numIdgrupoProducto" has a lower-case g, unlike "numIdGrupoProducto" in grupos,
                // and is the exact name looked up. intIdGrupoCondiciones is optional here but
                // required in condiciones.
                return new global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_vw_BR_ConceptosFacturacionData(
                        typeName
                        ,
                        numIdConcepto: Deserialize_NonNullableDecimal(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "numIdConcepto"))!
                        ,
                        strDescripcionConcepto: Deserialize_String(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strDescripcionConcepto"))
                        ,
                        numIdgrupoProducto: Deserialize_Decimal(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "numIdgrupoProducto"))
                        ,
                        intIdUM: Deserialize_Int32(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "intIdUM"))
                        ,
                        strCodigoUM: Deserialize_String(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strCodigoUM"))
                        ,
                        intTipoEspecialItem: Deserialize_NonNullableInt32(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "intTipoEspecialItem"))!
                        ,
                        bitEsMaterialDeEmpaque: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitEsMaterialDeEmpaque"))!
                        ,
                        bitPermiteDesctoComercial: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitPermiteDesctoComercial"))!
                        ,
                        bitTieneCondiciones_BR: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitTieneCondiciones_BR"))!
                        ,
                        intIdGrupoCondiciones: Deserialize_Int32(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "intIdGrupoCondiciones"))
                        ,
                        bitSiempreEditar_BR: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitSiempreEditar_BR"))!
                        ,
                        numIdQuickList: Deserialize_Decimal(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "numIdQuickList"))
                        ,
                        bitGenerarOPAlvender: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitGenerarOPAlvender"))!
                        ,
                        intIdTiempo: Deserialize_Int32(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "intIdTiempo"))
                        ,
                        bitCapturaPeso: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitCapturaPeso"))!
                        ,
                        requiereRegistroHuesped: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "requiereRegistroHuesped"))!
                        ,
                        inactivo: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "inactivo"))!
                        ,
                        requiereLote: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "requiereLote"))!
                        ,
                        bitProducido: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitProducido"))!
                        ,
                        cantidadCompVariables: Deserialize_Int32(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "cantidadCompVariables"))
                        ,
                        intIdGrupoCondicionesDelGrupo: Deserialize_Int32(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "intIdGrupoCondicionesDelGrupo"))
                        ,
                        idTagAdiciones: Deserialize_Int32(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "idTagAdiciones"))
                        ,
                        esTarifaHospedaje: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "esTarifaHospedaje"))!
                        ,
                        bitDescuentoComercialManual: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitDescuentoComercialManual"))!
                        ,
                        searchKey: Deserialize_String(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "searchKey"))
            );
            }
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Optional decimal: an absent property or JSON null yields null (default of decimal?), not
        /// 0m. Otherwise the same GetDecimal rules apply as in the required helper, so an
        /// out-of-range number still throws instead of becoming null.
        /// </summary>
        private global::System.Decimal? Deserialize_Decimal(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            // Reached only with a non-null element, so the parser's result is always wrapped as a
            // decimal? that has a value.
            return _decimalParser.Parse(obj.Value.GetDecimal())!;
        }

        /// <summary>
        /// Optional Int32. "intIdUM": null gives null, "intIdUM": 7 gives 7, and "intIdUM":
        /// -2147483649 throws FormatException from GetInt32.
        /// </summary>
        private global::System.Int32? Deserialize_Int32(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            return _intParser.Parse(obj.Value.GetInt32())!;
        }

        /// <summary>
        /// Builds the "tagsXItem" list. It returns null for an absent or null field, otherwise one
        /// record per element in array order.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.EvvaRex_vw_TagsXItemData>? Deserialize_IGetCatalogoItems_GetCatalogoItems_TagsXItemArray(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            var list00 = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.State.EvvaRex_vw_TagsXItemData>();
            foreach (global::System.Text.Json.JsonElement element00 in obj.Value.EnumerateArray())
            {
                list00.Add(Deserialize_IGetCatalogoItems_GetCatalogoItems_TagsXItem(element00)!);
            }
            return list00;
        }

        /// <summary>
        /// Builds one EvvaRex_vw_TagsXItem record. idTag and numIdConcepto are required and
        /// valorAdjunto is optional; any other "__typename" throws NotSupportedException.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.EvvaRex_vw_TagsXItemData? Deserialize_IGetCatalogoItems_GetCatalogoItems_TagsXItem(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            global::System.String typeName = default!;
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            typeName = obj.Value.GetProperty("__typename").GetString()!;
            if (typeName?.Equals("EvvaRex_vw_TagsXItem", global::System.StringComparison.Ordinal) == true)
            {
                // idTag is read as Int32 and numIdConcepto as decimal, the same CLR type the items
                // helper uses for its numIdConcepto.
                return new global::EvvaRex.UI.Blazor.GraphQL.State.EvvaRex_vw_TagsXItemData(
                        typeName
                        ,
                        idTag: Deserialize_NonNullableInt32(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "idTag"))!
                        ,
                        numIdConcepto: Deserialize_NonNullableDecimal(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "numIdConcepto"))!
                        ,
                        valorAdjunto: Deserialize_String(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "valorAdjunto"))
            );
            }
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Builds the "tags" list. It returns null for an absent or null field, otherwise one
        /// record per element in array order.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.EvvaRex_vw_BR_TagsData>? Deserialize_IGetCatalogoItems_GetCatalogoItems_TagsArray(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            var list00 = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.State.EvvaRex_vw_BR_TagsData>();
            foreach (global::System.Text.Json.JsonElement element00 in obj.Value.EnumerateArray())
            {
                list00.Add(Deserialize_IGetCatalogoItems_GetCatalogoItems_Tags(element00)!);
            }
            return list00;
        }

        /// <summary>
        /// Builds one EvvaRex_vw_BR_Tags record. idGrupoTag and idTag are required Int32 values and
        /// requiereValorAdjunto is a required boolean. nombreTag, asset and color are optional
        /// strings that reach the record as sent, with no processing here.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.EvvaRex_vw_BR_TagsData? Deserialize_IGetCatalogoItems_GetCatalogoItems_Tags(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            global::System.String typeName = default!;
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            typeName = obj.Value.GetProperty("__typename").GetString()!;
            if (typeName?.Equals("EvvaRex_vw_BR_Tags", global::System.StringComparison.Ordinal) == true)
            {
                // With both idGrupoTag and idTag missing, the failure for idGrupoTag is the one
                // reported, because it is evaluated first.
                return new global::EvvaRex.UI.Blazor.GraphQL.State.EvvaRex_vw_BR_TagsData(
                        typeName
                        ,
                        idGrupoTag: Deserialize_NonNullableInt32(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "idGrupoTag"))!
                        ,
                        idTag: Deserialize_NonNullableInt32(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "idTag"))!
                        ,
                        nombreTag: Deserialize_String(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "nombreTag"))
                        ,
                        requiereValorAdjunto: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "requiereValorAdjunto"))!
                        ,
                        asset: Deserialize_String(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "asset"))
                        ,
                        color: Deserialize_String(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "color"))
            );
            }
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Builds the "condiciones" list. It returns null for an absent or null field, otherwise
        /// one record per element in array order.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_vw_BR_CondicionesData>? Deserialize_IGetCatalogoItems_GetCatalogoItems_CondicionesArray(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            var list00 = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_vw_BR_CondicionesData>();
            foreach (global::System.Text.Json.JsonElement element00 in obj.Value.EnumerateArray())
            {
                list00.Add(Deserialize_IGetCatalogoItems_GetCatalogoItems_Condiciones(element00)!);
            }
            return list00;
        }

        /// <summary>
        /// Builds one Merlin_vw_BR_Condiciones record. intIdCondicion, intIdGrupoCondiciones and
        /// isValid are required; strCondicion and strDescripcionGrupo are optional. Its nested
        /// estadoValidar is read by a separate helper with the same body as the root one.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_vw_BR_CondicionesData? Deserialize_IGetCatalogoItems_GetCatalogoItems_Condiciones(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            global::System.String typeName = default!;
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            typeName = obj.Value.GetProperty("__typename").GetString()!;
            if (typeName?.Equals("Merlin_vw_BR_Condiciones", global::System.StringComparison.Ordinal) == true)
            {
                // estadoValidar is the last argument, so a bad nested state is reached only after
                // all five scalar fields have parsed.
                return new global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_vw_BR_CondicionesData(
                        typeName
                        ,
                        intIdCondicion: Deserialize_NonNullableInt32(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "intIdCondicion"))!
                        ,
                        strCondicion: Deserialize_String(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strCondicion"))
                        ,
                        intIdGrupoCondiciones: Deserialize_NonNullableInt32(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "intIdGrupoCondiciones"))!
                        ,
                        strDescripcionGrupo: Deserialize_String(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strDescripcionGrupo"))
                        ,
                        isValid: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "isValid"))!
                        ,
                        estadoValidar: Deserialize_IGetCatalogoItems_GetCatalogoItems_Condiciones_EstadoValidar(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "estadoValidar"))
            );
            }
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Nested estadoValidar of a condition. It returns null for an absent or null value and
        /// requires "__typename" to be "EstadoProceso". Its inconsistency list comes from the same
        /// shared helper as the other two EstadoProceso builders.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData? Deserialize_IGetCatalogoItems_GetCatalogoItems_Condiciones_EstadoValidar(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            global::System.String typeName = default!;
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            typeName = obj.Value.GetProperty("__typename").GetString()!;
            if (typeName?.Equals("EstadoProceso", global::System.StringComparison.Ordinal) == true)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData(
                        typeName
                        ,
                        isValid: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "isValid"))!
                        ,
                        listaInconsistencias: Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "listaInconsistencias"))!
            );
            }
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Builds the single "permisos" object, which is not a list. It returns null when the
        /// object is absent or JSON null; otherwise all nine flags are required booleans.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.ABHPermisosEspecialesData? Deserialize_IGetCatalogoItems_GetCatalogoItems_Permisos(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            global::System.String typeName = default!;
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            typeName = obj.Value.GetProperty("__typename").GetString()!;
            if (typeName?.Equals("ABHPermisosEspeciales", global::System.StringComparison.Ordinal) == true)
            {
                // Omitting the whole permisos object yields null, but a present object that lacks
                // any one flag, for example limitarBusquedaItemsACarta, aborts the whole catalogue
                // with ArgumentNullException.
                return new global::EvvaRex.UI.Blazor.GraphQL.State.ABHPermisosEspecialesData(
                        typeName
                        ,
                        puedeModificarPedidosConfirmados: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "puedeModificarPedidosConfirmados"))!
                        ,
                        puedeForzarLiberarBloqueo: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "puedeForzarLiberarBloqueo"))!
                        ,
                        puedeCambiarListaAlojamiento: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "puedeCambiarListaAlojamiento"))!
                        ,
                        puedeDarDescuentos: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "puedeDarDescuentos"))!
                        ,
                        puedeDarObsequios: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "puedeDarObsequios"))!
                        ,
                        facturarAlCheckIn: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "facturarAlCheckIn"))!
                        ,
                        trasladarPosCxC: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "trasladarPosCxC"))!
                        ,
                        requerirTerceroAntesDeFacturarPos: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "requerirTerceroAntesDeFacturarPos"))!
                        ,
                        limitarBusquedaItemsACarta: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "limitarBusquedaItemsACarta"))!
            );
            }
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Builds the "tiempos" list. It returns null for an absent or null field, otherwise one
        /// record per element in array order.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_TiemposData>? Deserialize_IGetCatalogoItems_GetCatalogoItems_TiemposArray(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            var list00 = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_TiemposData>();
            foreach (global::System.Text.Json.JsonElement element00 in obj.Value.EnumerateArray())
            {
                list00.Add(Deserialize_IGetCatalogoItems_GetCatalogoItems_Tiempos(element00)!);
            }
            return list00;
        }

        /// <summary>
        /// Builds one Merlin_BR_Tiempos record. intIdTiempo and intOrden are required Int32 values,
        /// numColor is a required decimal, bitSistema is a required boolean and strDescripcion is
        /// optional.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_TiemposData? Deserialize_IGetCatalogoItems_GetCatalogoItems_Tiempos(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            global::System.String typeName = default!;
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            typeName = obj.Value.GetProperty("__typename").GetString()!;
            if (typeName?.Equals("Merlin_BR_Tiempos", global::System.StringComparison.Ordinal) == true)
            {
                // numColor is parsed as a decimal, not an Int32, so a fractional JSON number is
                // accepted here where GetInt32 would throw.
                return new global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_TiemposData(
                        typeName
                        ,
                        intIdTiempo: Deserialize_NonNullableInt32(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "intIdTiempo"))!
                        ,
                        strDescripcion: Deserialize_String(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strDescripcion"))
                        ,
                        intOrden: Deserialize_NonNullableInt32(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "intOrden"))!
                        ,
                        numColor: Deserialize_NonNullableDecimal(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "numColor"))!
                        ,
                        bitSistema: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitSistema"))!
            );
            }
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Builds the "ubicaciones" list. It returns null for an absent or null field, otherwise
        /// one record per element in array order.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_UbicacionesData>? Deserialize_IGetCatalogoItems_GetCatalogoItems_UbicacionesArray(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            var list00 = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_UbicacionesData>();
            foreach (global::System.Text.Json.JsonElement element00 in obj.Value.EnumerateArray())
            {
                list00.Add(Deserialize_IGetCatalogoItems_GetCatalogoItems_Ubicaciones(element00)!);
            }
            return list00;
        }

        /// <summary>
        /// Builds one Merlin_BR_Ubicaciones record. intIdUbicacion, bitDomicilios and
        /// bitMostrarEnVisorMesas are required; the five string fields are optional and come back
        /// null when absent.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_UbicacionesData? Deserialize_IGetCatalogoItems_GetCatalogoItems_Ubicaciones(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            global::System.String typeName = default!;
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            typeName = obj.Value.GetProperty("__typename").GetString()!;
            if (typeName?.Equals("Merlin_BR_Ubicaciones", global::System.StringComparison.Ordinal) == true)
            {
                // "strLinkImage" and "strLinkImage2" are separate properties, read independently,
                // and either may be null.
                return new global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_UbicacionesData(
                        typeName
                        ,
                        intIdUbicacion: Deserialize_NonNullableInt32(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "intIdUbicacion"))!
                        ,
                        strDescripcionUbicacion: Deserialize_String(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strDescripcionUbicacion"))
                        ,
                        strLinkImage: Deserialize_String(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strLinkImage"))
                        ,
                        strRGB_Ubi: Deserialize_String(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strRGB_Ubi"))
                        ,
                        bitDomicilios: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitDomicilios"))!
                        ,
                        bitMostrarEnVisorMesas: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitMostrarEnVisorMesas"))!
                        ,
                        strTipoubicacion: Deserialize_String(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strTipoubicacion"))
                        ,
                        strLinkImage2: Deserialize_String(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strLinkImage2"))
            );
            }
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Builds the "mediosPago" list. It returns null for an absent or null field, otherwise one
        /// record per element in array order.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MediosPagoData>? Deserialize_IGetCatalogoItems_GetCatalogoItems_MediosPagoArray(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            var list00 = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MediosPagoData>();
            foreach (global::System.Text.Json.JsonElement element00 in obj.Value.EnumerateArray())
            {
                list00.Add(Deserialize_IGetCatalogoItems_GetCatalogoItems_MediosPago(element00)!);
            }
            return list00;
        }

        /// <summary>
        /// Builds one Merlin_MediosPago record. It requires intIdmedioPago, intOrdenPos and nine
        /// booleans, from bitDebito through activo. strDescripcionMedioPago, strCodigoBanco and
        /// idCajaPredeterminada are optional.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MediosPagoData? Deserialize_IGetCatalogoItems_GetCatalogoItems_MediosPago(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            global::System.String typeName = default!;
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            typeName = obj.Value.GetProperty("__typename").GetString()!;
            if (typeName?.Equals("Merlin_MediosPago", global::System.StringComparison.Ordinal) == true)
            {
                // idCajaPredeterminada is the only optional number in this record, so an absent
                // value gives null rather than 0, while an absent intOrdenPos throws.
                return new global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MediosPagoData(
                        typeName
                        ,
                        intIdmedioPago: Deserialize_NonNullableInt32(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "intIdmedioPago"))!
                        ,
                        strDescripcionMedioPago: Deserialize_String(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strDescripcionMedioPago"))
                        ,
                        bitDebito: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitDebito"))!
                        ,
                        bitCredito: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitCredito"))!
                        ,
                        bitEfectivo: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitEfectivo"))!
                        ,
                        bitCheque: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitCheque"))!
                        ,
                        bitConsignacion: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitConsignacion"))!
                        ,
                        bitCapturaBanco: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitCapturaBanco"))!
                        ,
                        strCodigoBanco: Deserialize_String(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strCodigoBanco"))
                        ,
                        bitCapturaDetalle: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitCapturaDetalle"))!
                        ,
                        bitTieneDenominaciones: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitTieneDenominaciones"))!
                        ,
                        intOrdenPos: Deserialize_NonNullableInt32(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "intOrdenPos"))!
                        ,
                        activo: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "activo"))!
                        ,
                        idCajaPredeterminada: Deserialize_Int32(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "idCajaPredeterminada"))
            );
            }
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Builds the single "infoEmpresa" object, or null when it is absent or JSON null.
        /// intIdEmpresa is required and the eight text fields are optional.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.InfoEmpresaData? Deserialize_IGetCatalogoItems_GetCatalogoItems_InfoEmpresa(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            global::System.String typeName = default!;
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            typeName = obj.Value.GetProperty("__typename").GetString()!;
            if (typeName?.Equals("InfoEmpresa", global::System.StringComparison.Ordinal) == true)
            {
                // logoBase64 passes through Deserialize_String as plain text; nothing in this
                // class decodes it. The literal "strtelefono" is lower-case after the prefix and
                // is the exact name looked up.
                return new global::EvvaRex.UI.Blazor.GraphQL.State.InfoEmpresaData(
                        typeName
                        ,
                        intIdEmpresa: Deserialize_NonNullableInt32(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "intIdEmpresa"))!
                        ,
                        strRazonSocial: Deserialize_String(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strRazonSocial"))
                        ,
                        nombreComercial: Deserialize_String(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "nombreComercial"))
                        ,
                        logoBase64: Deserialize_String(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "logoBase64"))
                        ,
                        strNit: Deserialize_String(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strNit"))
                        ,
                        strDireccion: Deserialize_String(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strDireccion"))
                        ,
                        strtelefono: Deserialize_String(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strtelefono"))
                        ,
                        strEmail: Deserialize_String(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strEmail"))
                        ,
                        webSite: Deserialize_String(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "webSite"))
            );
            }
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Builds the single "printingData" object, or null when it is absent or JSON null. Both
        /// escopia and numeroCopiasUbicacion are required when the object is present.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.DocumentPrintingDataData? Deserialize_IGetCatalogoItems_GetCatalogoItems_PrintingData(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            global::System.String typeName = default!;
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            typeName = obj.Value.GetProperty("__typename").GetString()!;
            if (typeName?.Equals("DocumentPrintingData", global::System.StringComparison.Ordinal) == true)
            {
                // An object sent with only escopia fails on numeroCopiasUbicacion, and the whole
                // catalogue response is lost with it.
                return new global::EvvaRex.UI.Blazor.GraphQL.State.DocumentPrintingDataData(
                        typeName
                        ,
                        escopia: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "escopia"))!
                        ,
                        numeroCopiasUbicacion: Deserialize_NonNullableInt32(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "numeroCopiasUbicacion"))!
            );
            }
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Builds the single "posPrintingParams" object, or null when it is absent or JSON null.
        /// All seven fields are required: six Int32 values and the boolean imprimirFacturaAlGrabar.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.PosPrintingFormatInfoData? Deserialize_IGetCatalogoItems_GetCatalogoItems_PosPrintingParams(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            global::System.String typeName = default!;
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            typeName = obj.Value.GetProperty("__typename").GetString()!;
            if (typeName?.Equals("PosPrintingFormatInfo", global::System.StringComparison.Ordinal) == true)
            {
                // Each width, decimals, font-size and feed-lines value must fit Int32; a
                // fractional or out-of-range number throws FormatException from GetInt32.
                return new global::EvvaRex.UI.Blazor.GraphQL.State.PosPrintingFormatInfoData(
                        typeName
                        ,
                        posPrintingPaperWidthChars: Deserialize_NonNullableInt32(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "posPrintingPaperWidthChars"))!
                        ,
                        posPrintingDecimalesMoneda: Deserialize_NonNullableInt32(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "posPrintingDecimalesMoneda"))!
                        ,
                        posPrintingDecimalesCantidad: Deserialize_NonNullableInt32(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "posPrintingDecimalesCantidad"))!
                        ,
                        posPrintingTitleFontSize: Deserialize_NonNullableInt32(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "posPrintingTitleFontSize"))!
                        ,
                        posPrintingDetailFontSize: Deserialize_NonNullableInt32(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "posPrintingDetailFontSize"))!
                        ,
                        imprimirFacturaAlGrabar: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "imprimirFacturaAlGrabar"))!
                        ,
                        posPrintingFeedLines: Deserialize_NonNullableInt32(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "posPrintingFeedLines"))!
            );
            }
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Builds the "todasLasCondiciones" list. It returns null for an absent or null field,
        /// otherwise one record per element in array order.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_ItemData>? Deserialize_IGetCatalogoItems_GetCatalogoItems_TodasLasCondicionesArray(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            var list00 = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_ItemData>();
            foreach (global::System.Text.Json.JsonElement element00 in obj.Value.EnumerateArray())
            {
                list00.Add(Deserialize_IGetCatalogoItems_GetCatalogoItems_TodasLasCondiciones(element00)!);
            }
            return list00;
        }

        /// <summary>
        /// Builds one Merlin_BR_Condiciones_Item record. intIdCondicion, intIdGrupoCondiciones and
        /// isValid are required and strCondicion is optional. Unlike condiciones, it has no
        /// strDescripcionGrupo field.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_ItemData? Deserialize_IGetCatalogoItems_GetCatalogoItems_TodasLasCondiciones(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            global::System.String typeName = default!;
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            typeName = obj.Value.GetProperty("__typename").GetString()!;
            if (typeName?.Equals("Merlin_BR_Condiciones_Item", global::System.StringComparison.Ordinal) == true)
            {
                // estadoValidar here goes through its own EstadoProceso helper, which shares the
                // InfoEstado list helper with the other two.
                return new global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_ItemData(
                        typeName
                        ,
                        intIdCondicion: Deserialize_NonNullableInt32(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "intIdCondicion"))!
                        ,
                        intIdGrupoCondiciones: Deserialize_NonNullableInt32(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "intIdGrupoCondiciones"))!
                        ,
                        strCondicion: Deserialize_String(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strCondicion"))
                        ,
                        isValid: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "isValid"))!
                        ,
                        estadoValidar: Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "estadoValidar"))
            );
            }
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Nested estadoValidar of a condition item. It behaves like the other two EstadoProceso
        /// helpers: null for an absent or null value, EstadoProcesoData for "EstadoProceso", and
        /// NotSupportedException for any other type name.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            global::System.String typeName = default!;
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            typeName = obj.Value.GetProperty("__typename").GetString()!;
            if (typeName?.Equals("EstadoProceso", global::System.StringComparison.Ordinal) == true)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData(
                        typeName
                        ,
                        isValid: Deserialize_NonNullableBoolean(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "isValid"))!
                        ,
                        listaInconsistencias: Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "listaInconsistencias"))!
            );
            }
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Builds the "estadisticasCondiciones" list. The root passes its result without !, so a
        /// null list is expected there as well as here.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.EstadisticasCondicionesData>? Deserialize_IGetCatalogoItems_GetCatalogoItems_EstadisticasCondicionesArray(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            var list00 = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.State.EstadisticasCondicionesData>();
            foreach (global::System.Text.Json.JsonElement element00 in obj.Value.EnumerateArray())
            {
                list00.Add(Deserialize_IGetCatalogoItems_GetCatalogoItems_EstadisticasCondiciones(element00)!);
            }
            return list00;
        }

        /// <summary>
        /// Builds one EstadisticasCondiciones record. numIdConcepto (decimal), intIdCondicion and
        /// vecesUsada (Int32) are all required.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.EstadisticasCondicionesData? Deserialize_IGetCatalogoItems_GetCatalogoItems_EstadisticasCondiciones(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            global::System.String typeName = default!;
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            typeName = obj.Value.GetProperty("__typename").GetString()!;
            if (typeName?.Equals("EstadisticasCondiciones", global::System.StringComparison.Ordinal) == true)
            {
                // A vecesUsada sent as a fractional number such as 2.5 throws FormatException from
                // GetInt32 instead of being rounded.
                return new global::EvvaRex.UI.Blazor.GraphQL.State.EstadisticasCondicionesData(
                        typeName
                        ,
                        numIdConcepto: Deserialize_NonNullableDecimal(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "numIdConcepto"))!
                        ,
                        intIdCondicion: Deserialize_NonNullableInt32(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "intIdCondicion"))!
                        ,
                        vecesUsada: Deserialize_NonNullableInt32(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "vecesUsada"))!
            );
            }
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Builds the "estadisticasVentas" list. It returns null for an absent or null field and an
        /// empty list for [], keeping elements in array order.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.EstadisticasVentasItemData>? Deserialize_IGetCatalogoItems_GetCatalogoItems_EstadisticasVentasArray(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            var list00 = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.State.EstadisticasVentasItemData>();
            foreach (global::System.Text.Json.JsonElement element00 in obj.Value.EnumerateArray())
            {
                list00.Add(Deserialize_IGetCatalogoItems_GetCatalogoItems_EstadisticasVentas(element00)!);
            }
            return list00;
        }

        /// <summary>
        /// Builds one EstadisticasVentasItem record. numIdConcepto and cantidadVendida are required
        /// decimals and orden is a required Int32.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.EstadisticasVentasItemData? Deserialize_IGetCatalogoItems_GetCatalogoItems_EstadisticasVentas(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }

            global::System.String typeName = default!;
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            typeName = obj.Value.GetProperty("__typename").GetString()!;
            if (typeName?.Equals("EstadisticasVentasItem", global::System.StringComparison.Ordinal) == true)
            {
                // cantidadVendida is read as decimal, so a fractional quantity such as 2.5 is kept
                // exactly, while orden must be a whole Int32.
                return new global::EvvaRex.UI.Blazor.GraphQL.State.EstadisticasVentasItemData(
                        typeName
                        ,
                        numIdConcepto: Deserialize_NonNullableDecimal(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "numIdConcepto"))!
                        ,
                        cantidadVendida: Deserialize_NonNullableDecimal(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "cantidadVendida"))!
                        ,
                        orden: Deserialize_NonNullableInt32(
                        global::StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "orden"))!
            );
            }
            // Reached when "__typename" is any name other than "EstadisticasVentasItem". For
            // example, an element tagged "EstadisticasCondiciones" inside "estadisticasVentas"
            // lands here.
            throw new global::System.NotSupportedException();
        }
    }
}
