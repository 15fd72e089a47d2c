/*
 * Turns the result info of one operation into the typed result object that callers read. Create
 * checks that the info is an EditItemFromOrderResultInfo, picks a store snapshot and hands the
 * root DocumentoDetalleBaseData to a chain of private mappers. Each mapper compares the record's
 * __typename, builds the matching result object and calls the next mapper for nested records or
 * lists. The detail leads to production lines, then material, then group. It also leads to
 * conditions, then condition item, then validation state, then inconsistency list, and to its own
 * validation state. The same snapshot is passed unchanged down the whole chain.
 */
#nullable enable
using System;
using EvvaRex.UI.Blazor.GraphQL;
using StrawberryShake;
using StrawberryShake.Internal;
using StrawberryShake.Serialization;
using StrawberryShake.Transport;
namespace EvvaRex.UI.Blazor.GraphQL.State
{
    /// <summary>
    /// A factory for creating <see cref="T:EvvaRex.UI.Blazor.GraphQL.EditItemFromOrderResult" />
    /// instances.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class EditItemFromOrderResultFactory
        : global::StrawberryShake.IOperationResultDataFactory<global::EvvaRex.UI.Blazor.GraphQL.EditItemFromOrderResult>
    {
        /// <summary>
        /// Create falls back to this store's current snapshot when the caller passes none; the
        /// field is set once in the constructor and is never null afterwards.
        /// </summary>
        private readonly global::StrawberryShake.IEntityStore _entityStore;
        public EditItemFromOrderResultFactory(global::StrawberryShake.IEntityStore entityStore)
        {
            // Rejecting a null store here lets Create read CurrentSnapshot later without its own
            // null check.
            _entityStore = entityStore ?? throw new global::System.ArgumentNullException(nameof(entityStore));
        }

        /// <summary>
        /// Gets the type of the data that is supported by this factory.
        /// </summary>
        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType => typeof(global::EvvaRex.UI.Blazor.GraphQL.IEditItemFromOrderResult);
        /// <summary>
        /// Creates a new instance of <see cref="T:EvvaRex.UI.Blazor.GraphQL.EditItemFromOrderResult" />.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.EditItemFromOrderResult Create(global::StrawberryShake.IOperationResultDataInfo dataInfo, global::StrawberryShake.IEntityStoreSnapshot? snapshot = null)
        {
            // A null snapshot is replaced with the store's current one, so both the one-argument
            // call and the non-generic Create, which forwards its snapshot as given, work against
            // the latest store state.
            if(snapshot is null)
            {
                snapshot = _entityStore.CurrentSnapshot;
            }

            // Only EditItemFromOrderResultInfo carries the DocumentoDetalleBaseData root; any
            // other IOperationResultDataInfo, such as RemoveItemFromOrderResultInfo, falls through
            // to the exception below.
            if(dataInfo is global::EvvaRex.UI.Blazor.GraphQL.State.EditItemFromOrderResultInfo EditItemFromOrderResult__info)
            {
               // The root field must yield a value, so it goes through the non-nullable mapper,
               // which throws rather than returning null.
               return new global::EvvaRex.UI.Blazor.GraphQL.EditItemFromOrderResult(MapNonNullableIEditItemFromOrder_EditItemFromOrder(EditItemFromOrderResult__info.EditItemFromOrder, snapshot));
            }

            // Reached for an info of the wrong type and also for a null dataInfo, because a type
            // pattern never matches null.
            throw new global::System.ArgumentException(@"EditItemFromOrderResultInfo expected.");
        }

        /// <summary>
        /// Maps the root detail record. Unlike the nested mappers it has no null shortcut and its
        /// return type is not nullable, so a record it cannot map ends in an exception, never in a
        /// null result.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IEditItemFromOrder_EditItemFromOrder MapNonNullableIEditItemFromOrder_EditItemFromOrder(global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseData data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            global::EvvaRex.UI.Blazor.GraphQL.IEditItemFromOrder_EditItemFromOrder? value = null;
            // The comparison is ordinal, so the name must match exactly, case included; a record
            // whose __typename is "documentoDetalleBase" leaves value null and reaches the
            // NotSupportedException below.
            if (data.__typename.Equals("DocumentoDetalleBase", global::System.StringComparison.Ordinal))
            {
                // Arguments follow the result type's parameter order. Fields written with ?? throw
                // are required: a null in any of them, for example NumCantidad, throws
                // ArgumentNullException with no parameter name, while the other fields pass null
                // through. The three nested members are built by the mappers below with the same
                // snapshot.
                value = new global::EvvaRex.UI.Blazor.GraphQL.EditItemFromOrder_EditItemFromOrder_DocumentoDetalleBase
                (
                    data.NumIdTransaccion ?? throw new System.ArgumentNullException(),
                    data.StrIdDocumento,
                    data.NumIdConcepto ?? throw new System.ArgumentNullException(),
                    data.NumIdtransaccionParent,
                    data.StrDescripcionConcepto,
                    data.StrObservacionConcepto,
                    data.NumCantidadDigitada,
                    data.NumCantidad ?? throw new System.ArgumentNullException(),
                    data.IntIdGrupoCondiciones,
                    data.BitPermiteDesctoComercial ?? throw new System.ArgumentNullException(),
                    data.BitDescuentoComercialManual ?? throw new System.ArgumentNullException(),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccionArray(data.DetalleProduccion, snapshot),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_CondicionesArray(data.Condiciones, snapshot),
                    data.IsValid ?? throw new System.ArgumentNullException(),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar(data.EstadoValidar, snapshot)
                );
            }

            // This is the fallback for every unrecognised __typename; each mapper in this class
            // ends with the same guard.
            if (value is null)
            {
                throw new global::System.NotSupportedException();
            }

            return value;
        }

        /// <summary>
        /// Maps the production list one element at a time. A null list stays null and an empty list
        /// gives a new empty list, so callers can tell a missing field from an empty one.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion>? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccionArray(global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseProduccionData>? list, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if(list is null)
            {
               return null;
            }

            // A new list is built because the element type changes from the stored data record to
            // the result interface.
            var newList = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion>();

            // Input order is kept, and null elements are not skipped: the element mapper returns
            // null for them, so an input of [a, null] yields [mapped a, null] with the same count.
            foreach(global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseProduccionData item in list)
            {
                newList.Add(MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion(item, snapshot));
            }

            return newList;
        }

        /// <summary>
        /// Maps one production line and maps its material record through the ItemMaterial mapper.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion(global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseProduccionData? data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            // A null element maps to null, which is how the list mapper keeps null entries in
            // their places.
            if(data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion? value = null;
            // Only a record whose __typename is exactly DocumentoDetalleBaseProduccion is built;
            // any other name falls through to the NotSupportedException.
            if(data?.__typename.Equals("DocumentoDetalleBaseProduccion", global::System.StringComparison.Ordinal) == true)
            {
                // IdProduccion and StrIdDocumento pass through as given; the other scalar fields
                // are required and throw ArgumentNullException when they are null.
                value = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_DocumentoDetalleBaseProduccion
                (
                    data.NumIdTransaccion ?? throw new System.ArgumentNullException(),
                    data.NumIdConcepto ?? throw new System.ArgumentNullException(),
                    data.NumIdConceptoMaterial ?? throw new System.ArgumentNullException(),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial(data.ItemMaterial, snapshot),
                    data.IntIdUmConsumoEstandar ?? throw new System.ArgumentNullException(),
                    data.IdProduccion,
                    data.IntIdBodega ?? throw new System.ArgumentNullException(),
                    data.StrIdDocumento,
                    data.IdFichatecnica ?? throw new System.ArgumentNullException()
                );
            }

            if (value is null)
            {
                throw new global::System.NotSupportedException();
            }

            return value;
        }

        /// <summary>
        /// Maps the material record attached to a production line. Its constructor arguments mix
        /// required flags, which throw when null, with optional fields that pass through; the last
        /// argument nests the group record.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial(global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_ConceptosFacturacionData? data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            // A null material maps to null, so a production line without a material is accepted.
            if(data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial? value = null;
            if(data?.__typename.Equals("Merlin_ConceptosFacturacion", global::System.StringComparison.Ordinal) == true)
            {
                // A single null among the required fields, for instance Inactivo, aborts the whole
                // Create call, because nothing in this mapper chain catches the exception.
                value = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion
                (
                    data.NumIdConcepto ?? throw new System.ArgumentNullException(),
                    data.StrDescripcionConcepto,
                    data.NumIdgrupoProducto,
                    data.IntIdUM,
                    data.IntTipoEspecialItem ?? throw new System.ArgumentNullException(),
                    data.BitEsMaterialDeEmpaque ?? throw new System.ArgumentNullException(),
                    data.BitPermiteDesctoComercial ?? throw new System.ArgumentNullException(),
                    data.BitTieneCondiciones_BR ?? throw new System.ArgumentNullException(),
                    data.IntIdGrupoCondiciones,
                    data.BitSiempreEditar_BR ?? throw new System.ArgumentNullException(),
                    data.NumIdQuickList,
                    data.BitGenerarOPAlvender ?? throw new System.ArgumentNullException(),
                    data.IntIdTiempo,
                    data.BitCapturaPeso ?? throw new System.ArgumentNullException(),
                    data.RequiereRegistroHuesped ?? throw new System.ArgumentNullException(),
                    data.Inactivo ?? throw new System.ArgumentNullException(),
                    data.RequiereLote ?? throw new System.ArgumentNullException(),
                    data.BitProducido ?? throw new System.ArgumentNullException(),
                    data.IdTagAdiciones,
                    data.EsTarifaHospedaje ?? throw new System.ArgumentNullException(),
                    data.BitDescuentoComercialManual ?? throw new System.ArgumentNullException(),
                    data.StrSearchKey,
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos(data.Merlin_ConceptosFacturacion_Grupos, snapshot)
                );
            }

            if (value is null)
            {
                throw new global::System.NotSupportedException();
            }

            return value;
        }

        /// <summary>
        /// Maps the group record nested in a material; its only field, IntIdGrupoCondiciones, is
        /// passed as is, null included.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos(global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_ConceptosFacturacion_GruposData? data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if(data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos? value = null;
            if(data?.__typename.Equals("Merlin_ConceptosFacturacion_Grupos", global::System.StringComparison.Ordinal) == true)
            {
                value = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos_Merlin_ConceptosFacturacion_Grupos
                (
                    data.IntIdGrupoCondiciones
                );
            }

            if (value is null)
            {
                throw new global::System.NotSupportedException();
            }

            return value;
        }

        /// <summary>
        /// Follows the same list pattern as the production list: a null list stays null, and order
        /// and null entries are kept.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones>? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_CondicionesArray(global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_x_PedidoData>? list, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if(list is null)
            {
               return null;
            }

            var newList = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones>();

            foreach(global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_x_PedidoData item in list)
            {
                newList.Add(MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones(item, snapshot));
            }

            return newList;
        }

        /// <summary>
        /// Maps one condition row and its condition item; StrIdDocumento may be null, but
        /// NumIdTransaccion and IntIdCondicion may not.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones(global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_x_PedidoData? data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if(data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones? value = null;
            if(data?.__typename.Equals("Merlin_BR_Condiciones_x_Pedido", global::System.StringComparison.Ordinal) == true)
            {
                value = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_x_Pedido
                (
                    data.StrIdDocumento,
                    data.NumIdTransaccion ?? throw new System.ArgumentNullException(),
                    data.IntIdCondicion ?? throw new System.ArgumentNullException(),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item(data.Merlin_BR_Condiciones_Item, snapshot)
                );
            }

            if (value is null)
            {
                throw new global::System.NotSupportedException();
            }

            return value;
        }

        /// <summary>
        /// Maps the condition item and maps its own validation state through the condition-item
        /// EstadoValidar mapper.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item(global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_ItemData? data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if(data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item? value = null;
            if(data?.__typename.Equals("Merlin_BR_Condiciones_Item", global::System.StringComparison.Ordinal) == true)
            {
                value = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item
                (
                    data.IntIdCondicion ?? throw new System.ArgumentNullException(),
                    data.IntIdGrupoCondiciones ?? throw new System.ArgumentNullException(),
                    data.StrCondicion,
                    data.IsValid ?? throw new System.ArgumentNullException(),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar(data.EstadoValidar, snapshot)
                );
            }

            if (value is null)
            {
                throw new global::System.NotSupportedException();
            }

            return value;
        }

        /// <summary>
        /// Maps an EstadoProcesoData that belongs to a condition item. It builds the same fields as
        /// the detail-level EstadoValidar mapper below but returns a different result interface, so
        /// each interface has its own mapper.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar(global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData? data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if(data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar? value = null;
            // IsValid is required here, while the inconsistency list may be null.
            if(data?.__typename.Equals("EstadoProceso", global::System.StringComparison.Ordinal) == true)
            {
                value = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso
                (
                    data.IsValid ?? throw new System.ArgumentNullException(),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(data.ListaInconsistencias, snapshot)
                );
            }

            if (value is null)
            {
                throw new global::System.NotSupportedException();
            }

            return value;
        }

        /// <summary>
        /// Both EstadoValidar mappers use this list mapper, so a change here affects the detail's
        /// validation list and the condition item's validation list alike. A null input stays null,
        /// and each InfoEstadoData element is mapped in order.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData>? list, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if(list is null)
            {
               return null;
            }

            var newList = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>();

            foreach(global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData item in list)
            {
                newList.Add(MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias(item, snapshot));
            }

            return newList;
        }

        /// <summary>
        /// Maps one inconsistency entry; Descripcion may be null, while ErrorCode and Tipo are
        /// required.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias(global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData? data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if(data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias? value = null;
            if(data?.__typename.Equals("InfoEstado", global::System.StringComparison.Ordinal) == true)
            {
                value = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias_InfoEstado
                (
                    data.Descripcion,
                    data.ErrorCode ?? throw new System.ArgumentNullException(),
                    data.Tipo ?? throw new System.ArgumentNullException()
                );
            }

            if (value is null)
            {
                throw new global::System.NotSupportedException();
            }

            return value;
        }

        /// <summary>
        /// Maps the detail's own validation state; the root mapper calls it with
        /// data.EstadoValidar, and a null state maps to null.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar(global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData? data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if(data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar? value = null;
            if(data?.__typename.Equals("EstadoProceso", global::System.StringComparison.Ordinal) == true)
            {
                value = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar_EstadoProceso
                (
                    data.IsValid ?? throw new System.ArgumentNullException(),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(data.ListaInconsistencias, snapshot)
                );
            }

            if (value is null)
            {
                throw new global::System.NotSupportedException();
            }

            return value;
        }

        /// <summary>
        /// This non-generic entry point serves callers that hold only the
        /// IOperationResultDataFactory interface. It forwards to the typed Create, so the same
        /// snapshot fallback and type check apply, and it returns the typed result as object.
        /// </summary>
        object? global::StrawberryShake.IOperationResultDataFactory.Create(global::StrawberryShake.IOperationResultDataInfo dataInfo, global::StrawberryShake.IEntityStoreSnapshot? snapshot) => Create(dataInfo, snapshot);
    }
}
