/*
 * Turns the raw data record of an add-item-to-order mutation response into the typed result object
 * the UI reads. Create accepts the operation's data info, checks that it is an
 * AddItemToOrderResultInfo, and hands its DocumentoDetalleBaseData to a chain of private Map
 * methods. These walk the tree top-down: the detail line, its production lines with their material
 * item and group, its conditions with their condition item, and the validation states with their
 * inconsistency lists. Each mapper compares the record's __typename with one expected GraphQL type
 * and builds the matching concrete object, throwing NotSupportedException for any other name and
 * ArgumentNullException when a required value is null. The entity store snapshot is passed through
 * every call, but only Create resolves it and none of the mappers shown read it.
 */
#nullable enable

#pragma warning disable CS0612
namespace EvvaRex.UI.Blazor.GraphQL.State
{
    /// <summary>
    /// Implements both the generic and the non-generic factory interface, so a caller holding only
    /// the untyped interface still reaches the typed Create through the explicit member at the end.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class AddItemToOrderResultFactory : global::StrawberryShake.IOperationResultDataFactory<global::EvvaRex.UI.Blazor.GraphQL.AddItemToOrderResult>
        , global::StrawberryShake.IOperationResultDataFactory
    {
        /// <summary>
        /// Used only to supply a default snapshot when Create receives none.
        /// </summary>
        private readonly global::StrawberryShake.IEntityStore _entityStore;

        /// <summary>
        /// The null check throws at construction, so a missing store fails here rather than on the
        /// first Create.
        /// </summary>
        public AddItemToOrderResultFactory(global::StrawberryShake.IEntityStore entityStore)
        {
            _entityStore = entityStore ??
                throw new global::System.ArgumentNullException(nameof(entityStore));
        }

        /// <summary>
        /// Reports the interface IAddItemToOrderResult rather than the concrete
        /// AddItemToOrderResult that Create returns, so anything matching on ResultType sees the
        /// interface type.
        /// </summary>
        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType { get; }
            = typeof(global::EvvaRex.UI.Blazor.GraphQL.IAddItemToOrderResult);

        public global::EvvaRex.UI.Blazor.GraphQL.AddItemToOrderResult
            Create(
                global::StrawberryShake.IOperationResultDataInfo dataInfo,
                global::StrawberryShake.IEntityStoreSnapshot? snapshot = null)
        {
            // The snapshot is resolved once and the same instance is passed to every nested
            // mapper, so all parts of one result are mapped against one snapshot.
            snapshot ??= _entityStore.CurrentSnapshot;

            // Only AddItemToOrderResultInfo carries the AddItemToOrder record; any other
            // IOperationResultDataInfo, and a null dataInfo, fails the pattern match and reaches
            // the ArgumentException below.
            if (dataInfo is AddItemToOrderResultInfo current)
            {
                // The top-level field goes through the non-nullable mapper, so a returned result
                // always wraps a detail object; otherwise the call throws.
                return new global::EvvaRex.UI.Blazor.GraphQL.AddItemToOrderResult(
                    MapNonNullableIAddItemToOrder_AddItemToOrder(current.AddItemToOrder, snapshot));
            }

            throw new global::System.ArgumentException(
                "AddItemToOrderResultInfo expected.");
        }

        /// <summary>
        /// Unlike the other mappers, this one has no null guard and returns a non-nullable
        /// interface. The type name must equal "DocumentoDetalleBase" exactly under an ordinal,
        /// case-sensitive comparison.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IAddItemToOrder_AddItemToOrder 
            MapNonNullableIAddItemToOrder_AddItemToOrder(
                global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseData data,
                global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            global::EvvaRex.UI.Blazor.GraphQL.IAddItemToOrder_AddItemToOrder returnValue;

            if (data.__typename.Equals("DocumentoDetalleBase", global::System.StringComparison.Ordinal))
            {
                // Arguments are positional and must follow the constructor's parameter order.
                // Fields with "?? throw" are required: a null NumIdTransaccion, NumIdConcepto,
                // NumCantidad, BitPermiteDesctoComercial, BitDescuentoComercialManual or IsValid
                // throws an ArgumentNullException with no parameter name, and the whole result
                // fails. StrIdDocumento, NumIdtransaccionParent, the description and observation
                // strings, NumCantidadDigitada and IntIdGrupoCondiciones pass through even when
                // null. The nested values are built as the IGetDetalleUbicacion_… types, so those
                // constructors also bind this code.
                returnValue = new global::EvvaRex.UI.Blazor.GraphQL.AddItemToOrder_AddItemToOrder_DocumentoDetalleBase(
                   data.NumIdTransaccion ?? throw new global::System.ArgumentNullException(),
                   data.StrIdDocumento, data.NumIdConcepto ?? throw new global::System.ArgumentNullException(), 
                   data.NumIdtransaccionParent, data.StrDescripcionConcepto, data.StrObservacionConcepto, 
                   data.NumCantidadDigitada, data.NumCantidad ?? throw new global::System.ArgumentNullException(), 
                   data.IntIdGrupoCondiciones, data.BitPermiteDesctoComercial ?? throw new global::System.ArgumentNullException(),
                   data.BitDescuentoComercialManual ?? throw new global::System.ArgumentNullException(), MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccionArray(data.DetalleProduccion, snapshot)
                   , MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_CondicionesArray(data.Condiciones, snapshot), data.IsValid ?? throw new global::System.ArgumentNullException(), MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar(data.EstadoValidar, snapshot));
            }
            else
            {
                // Any other __typename ends here, and there is no fallback type.
                throw new global::System.NotSupportedException();
            }

            return returnValue;
        }

        /// <summary>
        /// A null list stays null and is not turned into an empty list. An empty list yields a new
        /// empty List, and elements are mapped one by one in their original order. The "!" only
        /// silences the nullable warning: the element mapper returns null for a null element, and
        /// that null is added as it is.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion>? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccionArray(global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseProduccionData>? list, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list is null)
            {
                return null;
            }

            global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion> retVal = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion>();
            foreach (global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseProduccionData element in list)
            {
                retVal.Add(MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion(element, snapshot)!);
            }

            return retVal;
        }

        /// <summary>
        /// NumIdTransaccion, NumIdConcepto, NumIdConceptoMaterial, IntIdUmConsumoEstandar,
        /// IntIdBodega and IdFichatecnica are required. IdProduccion and StrIdDocumento may be
        /// null. ItemMaterial is mapped recursively and is null when the record has none.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion(global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseProduccionData? data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion returnValue;

            // After the null return above, data is non-null here, so "?." and "== true" only turn
            // the nullable bool into a plain condition.
            if (data?.__typename.Equals("DocumentoDetalleBaseProduccion", global::System.StringComparison.Ordinal) == true)
            {
                returnValue = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_DocumentoDetalleBaseProduccion(
                     data.NumIdTransaccion ?? throw new global::System.ArgumentNullException(),
                     data.NumIdConcepto ?? throw new global::System.ArgumentNullException(), 
                     data.NumIdConceptoMaterial ?? throw new global::System.ArgumentNullException(), 
                     MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial(data.ItemMaterial, snapshot)
                   , data.IntIdUmConsumoEstandar ?? throw new global::System.ArgumentNullException(),
                    data.IdProduccion, data.IntIdBodega ?? throw new global::System.ArgumentNullException(), 
                    data.StrIdDocumento, data.IdFichatecnica ?? throw new global::System.ArgumentNullException());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return returnValue;
        }

        /// <summary>
        /// Arguments are evaluated left to right, so the first required field found null throws,
        /// and the later ones and the Grupos mapping are never reached. For example, a null
        /// BitCapturaPeso throws before RequiereRegistroHuesped is read. StrDescripcionConcepto,
        /// NumIdgrupoProducto, IntIdUM, IntIdGrupoCondiciones, NumIdQuickList, IntIdTiempo,
        /// IdTagAdiciones and StrSearchKey may be null.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial(global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_ConceptosFacturacionData? data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial returnValue;

            if (data?.__typename.Equals("Merlin_ConceptosFacturacion", global::System.StringComparison.Ordinal) == true)
            {
                returnValue = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion(
                     data.NumIdConcepto ?? throw new global::System.ArgumentNullException(),
                     data.StrDescripcionConcepto, data.NumIdgrupoProducto, data.IntIdUM, 
                     data.IntTipoEspecialItem ?? throw new global::System.ArgumentNullException(), 
                     data.BitEsMaterialDeEmpaque ?? throw new global::System.ArgumentNullException(),
                     data.BitPermiteDesctoComercial ?? throw new global::System.ArgumentNullException(), 
                     data.BitTieneCondiciones_BR ?? throw new global::System.ArgumentNullException(), data.IntIdGrupoCondiciones,
                     data.BitSiempreEditar_BR ?? throw new global::System.ArgumentNullException(), 
                     data.NumIdQuickList, data.BitGenerarOPAlvender ?? throw new global::System.ArgumentNullException(), 
                     data.IntIdTiempo, data.BitCapturaPeso ?? throw new global::System.ArgumentNullException(), 
                     data.RequiereRegistroHuesped ?? throw new global::System.ArgumentNullException(),
                    data.Inactivo ?? throw new global::System.ArgumentNullException(),
                    data.RequiereLote ?? throw new global::System.ArgumentNullException(),
                    data.BitProducido ?? throw new global::System.ArgumentNullException(), data.IdTagAdiciones, 
                    data.EsTarifaHospedaje ?? throw new global::System.ArgumentNullException(), 
                    data.BitDescuentoComercialManual ?? throw new global::System.ArgumentNullException(), 
                    data.StrSearchKey, MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos(data.Merlin_ConceptosFacturacion_Grupos, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return returnValue;
        }

        /// <summary>
        /// Its only field, IntIdGrupoCondiciones, is passed through even when null, so the only way
        /// this mapper throws is an unexpected __typename.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos(global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_ConceptosFacturacion_GruposData? data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos returnValue;

            if (data?.__typename.Equals("Merlin_ConceptosFacturacion_Grupos", global::System.StringComparison.Ordinal) == true)
            {
                returnValue = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos_Merlin_ConceptosFacturacion_Grupos(
                     data.IntIdGrupoCondiciones);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return returnValue;
        }

        /// <summary>
        /// Same rules as the production list: a null list returns null, order is kept, and a null
        /// element is added as null.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones>? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_CondicionesArray(global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_x_PedidoData>? list, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list is null)
            {
                return null;
            }

            global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones> retVal = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones>();
            foreach (global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_x_PedidoData element in list)
            {
                retVal.Add(MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones(element, snapshot)!);
            }

            return retVal;
        }

        /// <summary>
        /// NumIdTransaccion and IntIdCondicion are required, while StrIdDocumento may be null. The
        /// nested condition item is mapped by the next method and is null when absent.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones(global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_x_PedidoData? data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones returnValue;

            if (data?.__typename.Equals("Merlin_BR_Condiciones_x_Pedido", global::System.StringComparison.Ordinal) == true)
            {
                returnValue = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_x_Pedido(
                     data.StrIdDocumento, data.NumIdTransaccion ?? throw new global::System.ArgumentNullException(), data.IntIdCondicion ?? throw new global::System.ArgumentNullException(), 
                     MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item(data.Merlin_BR_Condiciones_Item, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return returnValue;
        }

        /// <summary>
        /// IntIdCondicion, IntIdGrupoCondiciones and IsValid are required, while StrCondicion may
        /// be null. EstadoValidar here uses its own mapper, because the target interface differs
        /// from the detail-level one even though the source is the same EstadoProcesoData.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item(global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_ItemData? data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item returnValue;

            if (data?.__typename.Equals("Merlin_BR_Condiciones_Item", global::System.StringComparison.Ordinal) == true)
            {
                returnValue = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item(
                     data.IntIdCondicion ?? throw new global::System.ArgumentNullException(), data.IntIdGrupoCondiciones ?? throw new global::System.ArgumentNullException(), 
                     data.StrCondicion, data.IsValid ?? throw new global::System.ArgumentNullException(), MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar(data.EstadoValidar, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return returnValue;
        }

        /// <summary>
        /// Accepts the same "EstadoProceso" type name as the detail-level mapper further down, but
        /// builds the condition-item variant. IsValid is required, and the inconsistency list goes
        /// through the shared list mapper.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar(global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData? data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar returnValue;

            if (data?.__typename.Equals("EstadoProceso", global::System.StringComparison.Ordinal) == true)
            {
                returnValue = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso(
                     data.IsValid ?? throw new global::System.ArgumentNullException(), 
                     MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(data.ListaInconsistencias, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return returnValue;
        }

        /// <summary>
        /// Shared by both EstadoValidar mappers, so a change here affects the validation state of
        /// both the detail line and each condition item. A null list stays null.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData>? list, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list is null)
            {
                return null;
            }

            global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> retVal = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>();
            foreach (global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData element in list)
            {
                retVal.Add(MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias(element, snapshot)!);
            }

            return retVal;
        }

        /// <summary>
        /// ErrorCode and Tipo are required, while Descripcion may be null.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias(global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData? data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias returnValue;

            if (data?.__typename.Equals("InfoEstado", global::System.StringComparison.Ordinal) == true)
            {
                returnValue = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias_InfoEstado(
                     data.Descripcion, data.ErrorCode ?? throw new global::System.ArgumentNullException(), data.Tipo ?? throw new global::System.ArgumentNullException());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return returnValue;
        }

        /// <summary>
        /// Builds the validation state attached to the detail line itself. IsValid is required, and
        /// the inconsistencies go through the same shared list mapper as the condition-item
        /// variant.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar(global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData? data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar returnValue;

            if (data?.__typename.Equals("EstadoProceso", global::System.StringComparison.Ordinal) == true)
            {
                returnValue = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar_EstadoProceso(
                     data.IsValid ?? throw new global::System.ArgumentNullException(), 
                     MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(data.ListaInconsistencias, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return returnValue;
        }
        /// <summary>
        /// Forwards to the typed Create, so a null snapshot still falls back to the store's current
        /// snapshot, and the same exceptions apply.
        /// </summary>
        object global::StrawberryShake.IOperationResultDataFactory.Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot) =>
            Create(dataInfo, snapshot);
    }
}
#pragma warning restore CS0612
#nullable restore
