/*
 * Turns the raw data of an AgregarPedidoUbicacion operation result into the typed result object
 * that callers read. Create checks that the incoming data info is an
 * AgregarPedidoUbicacionResultInfo and passes its AgregarPedidoUbicacion payload, a DocModelData,
 * to a tree of private Map methods. Each single-record mapper returns null for null input, matches
 * the record's __typename ordinally and builds the one concrete type allowed at that position. It
 * recurses into nested records and lists. Required values are unwrapped with ?? throw, so a
 * missing one raises ArgumentNullException, and an unexpected __typename raises
 * NotSupportedException. The entity store only supplies a default snapshot, which is handed down
 * through every mapping call.
 */
#pragma warning disable CS8618
#pragma warning disable CS0219
#pragma warning disable CS8619
#pragma warning disable CS8620
#pragma warning disable CS8600
#pragma warning disable CS8601
#pragma warning disable CS8604

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    /// <summary>
    /// Implements both the generic and the non-generic result-data factory interfaces. The
    /// non-generic Create at the bottom forwards to the typed Create, so both entry points map data
    /// identically. The class holds no state besides the entity store, so mapping one result never
    /// affects another.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class AgregarPedidoUbicacionResultFactory : global::StrawberryShake.IOperationResultDataFactory<global::EvvaRex.UI.Blazor.GraphQL.AgregarPedidoUbicacionResult>
        , global::StrawberryShake.IOperationResultDataFactory
    {
        /// <summary>
        /// Set once in the constructor and never replaced. It is read only when Create receives no
        /// snapshot, and then only its CurrentSnapshot at that moment is taken.
        /// </summary>
        private readonly global::StrawberryShake.IEntityStore _entityStore;

        /// <summary>
        /// Rejecting a null store here lets Create dereference _entityStore later without its own
        /// check.
        /// </summary>
        public AgregarPedidoUbicacionResultFactory(global::StrawberryShake.IEntityStore entityStore)
        {
            _entityStore = entityStore ??
                throw new global::System.ArgumentNullException(nameof(entityStore));
        }

        /// <summary>
        /// Reports the interface IAgregarPedidoUbicacionResult rather than the concrete
        /// AgregarPedidoUbicacionResult class that Create returns. Code that works through the
        /// non-generic interface therefore sees the interface type.
        /// </summary>
        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType
        {
            get
            {
                return typeof(EvvaRex.UI.Blazor.GraphQL.IAgregarPedidoUbicacionResult);
            }
        }

        /// <summary>
        /// The snapshot is optional. A caller that maps several results against one view of the
        /// store can pass the same snapshot each time. Otherwise the store's current snapshot is
        /// used.
        /// </summary>
        public EvvaRex.UI.Blazor.GraphQL.AgregarPedidoUbicacionResult Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot snapshot = null)
        {
            // ??= replaces the snapshot only when it is null, so a snapshot the caller supplies is
            // kept. That value, defaulted or not, is the one threaded through every nested Map
            // call below.
            snapshot ??= _entityStore.CurrentSnapshot;

            // The pattern match accepts only AgregarPedidoUbicacionResultInfo. A null dataInfo or
            // any other IOperationResultDataInfo implementation skips this branch and reaches the
            // ArgumentException.
            if (dataInfo is global::EvvaRex.UI.Blazor.GraphQL.State.AgregarPedidoUbicacionResultInfo casted)
            {
                // A null AgregarPedidoUbicacion payload makes the mapper return null. In that case
                // the result object is still built, wrapping null instead of failing.
                return new global::EvvaRex.UI.Blazor.GraphQL.AgregarPedidoUbicacionResult (MapIAgregarPedidoUbicacion_AgregarPedidoUbicacion(casted.AgregarPedidoUbicacion, snapshot));
            }

            // Reached only when the type check above fails. No partial result is produced.
            throw new global::System.ArgumentException(
                "AgregarPedidoUbicacionResultInfo expected.");
        }

        /// <summary>
        /// Maps the root payload, a document record, into its read-only interface. For example, a
        /// DocModelData with __typename "DocModel" and non-null IdUbicacion, PersonId, Module and
        /// IsValid becomes an AgregarPedidoUbicacion_AgregarPedidoUbicacion_DocModel. Its
        /// EstadoValidar, DocInfo, EncAux, MovimientoCaja and Detalle are mapped by the methods
        /// below with the same snapshot. IdDoc is passed through as is and may be null.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IAgregarPedidoUbicacion_AgregarPedidoUbicacion MapIAgregarPedidoUbicacion_AgregarPedidoUbicacion(global::EvvaRex.UI.Blazor.GraphQL.State.DocModelData data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            // Starts as null and is assigned only in the matching branch. The other branch throws,
            // so a non-null record never returns null from this method.
            global::EvvaRex.UI.Blazor.GraphQL.IAgregarPedidoUbicacion_AgregarPedidoUbicacion entityType = null;

            // The ?. guards only data, which the check above has already ruled out. __typename
            // itself is dereferenced directly and must be non-null. The comparison is ordinal, so
            // "docmodel" in any other casing does not match.
            if (data?.__typename.Equals("DocModel", global::System.StringComparison.Ordinal) == true)
            {
                // C# evaluates arguments left to right. If IdUbicacion is null, the
                // ArgumentNullException is raised before PersonId is read or any nested record is
                // mapped. Likewise, an exception thrown inside the EstadoValidar mapping stops the
                // work before DocInfo, EncAux, MovimientoCaja or Detalle are touched.
                entityType = new AgregarPedidoUbicacion_AgregarPedidoUbicacion_DocModel(data.IdDoc, data.IdUbicacion ?? throw new global::System.ArgumentNullException(), data.PersonId ?? throw new global::System.ArgumentNullException(), data.Module ?? throw new global::System.ArgumentNullException(), data.IsValid ?? throw new global::System.ArgumentNullException(), MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar(data.EstadoValidar, snapshot), MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo(data.DocInfo, snapshot), MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux(data.EncAux, snapshot), MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCajaArray(data.MovimientoCaja, snapshot), MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DetalleArray(data.Detalle, snapshot));
            }
            else
            {
                // Any __typename other than "DocModel", such as a subtype the server might return,
                // is rejected rather than mapped partially.
                throw new global::System.NotSupportedException();
            }

            return entityType;
        }

        /// <summary>
        /// Maps the validation state attached directly to the document. It needs __typename
        /// "EstadoProceso" and a non-null IsValid. Its ListaInconsistencias goes through the shared
        /// list mapper.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar(global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar entityType = null;

            if (data?.__typename.Equals("EstadoProceso", global::System.StringComparison.Ordinal) == true)
            {
                // IsValid is checked before the inconsistency list is mapped. A null IsValid
                // therefore throws without walking the list.
                entityType = new GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_EstadoProceso(data.IsValid ?? throw new global::System.ArgumentNullException(), MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(data.ListaInconsistencias, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entityType;
        }

        /// <summary>
        /// Shared by all five EstadoProceso mappers in this class: document, ticket, cash movement,
        /// condition item and detail line. A null list yields null, and an empty list yields a new
        /// empty list. For example, three InfoEstadoData records yield a three-item list in the
        /// same order.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData> list, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list == null)
            {
                return null;
            }

            // A fresh List is built on each call, so the returned collection never aliases the
            // source list.
            global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> items = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>();

            // Each element is mapped on its own. A null element becomes a null entry at the same
            // index, because the per-item mapper returns null for null input. A bad __typename in
            // any element aborts the whole list.
            foreach (EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData current in list)
            {
                items.Add(MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias(current, snapshot));
            }

            return items;
        }

        /// <summary>
        /// Maps one inconsistency record with __typename "InfoEstado". ErrorCode and Tipo are
        /// required. Descripcion may be null.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias(global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias entityType = null;

            if (data?.__typename.Equals("InfoEstado", global::System.StringComparison.Ordinal) == true)
            {
                // Arguments are evaluated left to right, so a null ErrorCode throws before Tipo is
                // examined.
                entityType = new GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias_InfoEstado(data.Descripcion, data.ErrorCode ?? throw new global::System.ArgumentNullException(), data.Tipo ?? throw new global::System.ArgumentNullException());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entityType;
        }

        /// <summary>
        /// Maps the billing-document header, which must carry __typename
        /// "Merlin_MovimientoDocumentosFacturacion_Enc". EsDummie and NumDocumentonumero are
        /// required. StrIdDocumento and DatFechaDocumento may be null. Tickets are mapped through
        /// the list mapper that follows.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo(global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MovimientoDocumentosFacturacion_EncData data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo entityType = null;

            if (data?.__typename.Equals("Merlin_MovimientoDocumentosFacturacion_Enc", global::System.StringComparison.Ordinal) == true)
            {
                // NumDocumentonumero is checked before Tickets is mapped. A header missing its
                // number therefore fails without mapping any ticket.
                entityType = new GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc(data.StrIdDocumento, data.EsDummie ?? throw new global::System.ArgumentNullException(), data.DatFechaDocumento, data.NumDocumentonumero ?? throw new global::System.ArgumentNullException(), MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_TicketsArray(data.Tickets, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entityType;
        }

        /// <summary>
        /// Maps the header's Tickets list of AuthorizeRequestData. A null list stays null, an empty
        /// list gives an empty list, and source order is kept.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets> MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_TicketsArray(global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.AuthorizeRequestData> list, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list == null)
            {
                return null;
            }

            // Each call allocates a new list, so callers may hold the result independently of the
            // source data.
            global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets> items = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets>();

            // A null element maps to a null entry at the same position. An element with an
            // unexpected __typename ends the loop with NotSupportedException.
            foreach (EvvaRex.UI.Blazor.GraphQL.State.AuthorizeRequestData current in list)
            {
                items.Add(MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets(current, snapshot));
            }

            return items;
        }

        /// <summary>
        /// Maps one ticket record with __typename "AuthorizeRequest". AuthorizeTask,
        /// IsSupervisionRequired and TicketId are required. SupervisorPassword, RequestId,
        /// LogDetail and Permission pass through unchanged and may be null.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets(global::EvvaRex.UI.Blazor.GraphQL.State.AuthorizeRequestData data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets entityType = null;

            if (data?.__typename.Equals("AuthorizeRequest", global::System.StringComparison.Ordinal) == true)
            {
                // The nested SecurityTaskInfo and EstadoValidar records are mapped in argument
                // order. If TicketId is null, both have already been mapped when the exception is
                // raised.
                entityType = new GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_AuthorizeRequest(data.AuthorizeTask ?? throw new global::System.ArgumentNullException(), data.SupervisorPassword, data.RequestId, MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo(data.SecurityTaskInfo, snapshot), data.LogDetail, data.Permission, data.IsSupervisionRequired ?? throw new global::System.ArgumentNullException(), MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar(data.EstadoValidar, snapshot), data.TicketId ?? throw new global::System.ArgumentNullException());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entityType;
        }

        /// <summary>
        /// Maps a ticket's security flag record with __typename "SecurityFlagInfo". Flag,
        /// Supervisable and TicketId are required. AskText may be null.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo(global::EvvaRex.UI.Blazor.GraphQL.State.SecurityFlagInfoData data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo entityType = null;

            if (data?.__typename.Equals("SecurityFlagInfo", global::System.StringComparison.Ordinal) == true)
            {
                // Supervisable is checked before AskText and TicketId. With both Supervisable and
                // TicketId null, the exception comes from Supervisable.
                entityType = new GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo_SecurityFlagInfo(data.Flag ?? throw new global::System.ArgumentNullException(), data.Supervisable ?? throw new global::System.ArgumentNullException(), data.AskText, data.TicketId ?? throw new global::System.ArgumentNullException());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entityType;
        }

        /// <summary>
        /// Maps a ticket's validation state. The source type EstadoProcesoData is the same as for
        /// the document-level state, but the result is a different concrete type bound to the
        /// ticket's own interface. For that reason each position has its own mapper.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar(global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar entityType = null;

            if (data?.__typename.Equals("EstadoProceso", global::System.StringComparison.Ordinal) == true)
            {
                // The inconsistency list is mapped with the same shared list mapper used by the
                // other EstadoProceso mappers.
                entityType = new GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar_EstadoProceso(data.IsValid ?? throw new global::System.ArgumentNullException(), MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(data.ListaInconsistencias, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entityType;
        }

        /// <summary>
        /// Maps the order header auxiliary record with __typename
        /// "Merlin_MovimientoDocumentos_Pedidos_Enc". IntIdModeloCaptura, IdFlujoDetalle and
        /// Aprobado are required. IntIdEstadoPedido may be null. It has no nested records.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux(global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MovimientoDocumentos_Pedidos_EncData data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux entityType = null;

            if (data?.__typename.Equals("Merlin_MovimientoDocumentos_Pedidos_Enc", global::System.StringComparison.Ordinal) == true)
            {
                // IntIdEstadoPedido is the only argument passed without ?? throw, so a null state
                // is accepted while the other three values must be present.
                entityType = new GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc(data.IntIdModeloCaptura ?? throw new global::System.ArgumentNullException(), data.IntIdEstadoPedido, data.IdFlujoDetalle ?? throw new global::System.ArgumentNullException(), data.Aprobado ?? throw new global::System.ArgumentNullException());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entityType;
        }

        /// <summary>
        /// Maps the document's MovimientoCaja list of payment-method records. It follows the same
        /// pattern as the other list mappers: null stays null, empty stays empty, and order is
        /// kept.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja> MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCajaArray(global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MediosPagoData> list, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list == null)
            {
                return null;
            }

            // A new list is filled for each call and returned as IReadOnlyList.
            global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja> items = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja>();

            // Each entry is mapped independently. A null entry becomes null, and an unknown
            // __typename throws and discards the partial list.
            foreach (EvvaRex.UI.Blazor.GraphQL.State.Merlin_MediosPagoData current in list)
            {
                items.Add(MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja(current, snapshot));
            }

            return items;
        }

        /// <summary>
        /// Maps one payment-method record with __typename "Merlin_MediosPago". The amount, the cash
        /// and payment-method ids, the debit, credit and cash flags, the detail-capture flag,
        /// IsValid, the denominations flag and IntOrdenPos are required. The text fields
        /// StrDetalle, StrIdCr_Db, StrIdMedioPago, ImageSet, ShortCut, StrDescripcionMedioPago and
        /// StrDeNominaciones may be null.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja(global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MediosPagoData data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja entityType = null;

            if (data?.__typename.Equals("Merlin_MediosPago", global::System.StringComparison.Ordinal) == true)
            {
                // The nested EstadoValidar is the last argument. It is mapped only after every
                // required scalar has passed its null check.
                entityType = new GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_Merlin_MediosPago(data.IntIdCaja ?? throw new global::System.ArgumentNullException(), data.NumValor ?? throw new global::System.ArgumentNullException(), data.StrDetalle, data.StrIdCr_Db, data.StrIdMedioPago, data.ImageSet, data.ShortCut, data.IntIdmedioPago ?? throw new global::System.ArgumentNullException(), data.StrDescripcionMedioPago, data.BitDebito ?? throw new global::System.ArgumentNullException(), data.BitCredito ?? throw new global::System.ArgumentNullException(), data.BitEfectivo ?? throw new global::System.ArgumentNullException(), data.BitCapturaDetalle ?? throw new global::System.ArgumentNullException(), data.IsValid ?? throw new global::System.ArgumentNullException(), data.BitTieneDenominaciones ?? throw new global::System.ArgumentNullException(), data.StrDeNominaciones, data.IntOrdenPos ?? throw new global::System.ArgumentNullException(), MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar(data.EstadoValidar, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entityType;
        }

        /// <summary>
        /// Maps the validation state attached to a payment-method record. It needs __typename
        /// "EstadoProceso" and a non-null IsValid, and it reuses the shared inconsistency list
        /// mapper.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar(global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar entityType = null;

            if (data?.__typename.Equals("EstadoProceso", global::System.StringComparison.Ordinal) == true)
            {
                // A null ListaInconsistencias is allowed and yields a null list on the result, not
                // an empty one.
                entityType = new GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar_EstadoProceso(data.IsValid ?? throw new global::System.ArgumentNullException(), MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(data.ListaInconsistencias, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entityType;
        }

        /// <summary>
        /// Maps the document's Detalle list of line items. The result keeps source order, turns
        /// null entries into null, and returns null only when the list itself is null.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle> MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DetalleArray(global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseData> list, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list == null)
            {
                return null;
            }

            // Each call builds its own list, so results for different documents never share
            // storage.
            global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle> items = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle>();

            // An exception from any line item propagates out and no list is returned.
            foreach (EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseData current in list)
            {
                items.Add(MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle(current, snapshot));
            }

            return items;
        }

        /// <summary>
        /// Maps one line item with __typename "DocumentoDetalleBase". The transaction id, concept
        /// id, quantity, the two commercial-discount flags and IsValid are required. The document
        /// id, parent transaction, descriptions, typed quantity and condition group may be null.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle(global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseData data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle entityType = null;

            if (data?.__typename.Equals("DocumentoDetalleBase", global::System.StringComparison.Ordinal) == true)
            {
                // Argument order matters for failures. DetalleProduccion and Condiciones are both
                // fully mapped before IsValid is checked. A line with a null IsValid therefore
                // walks both nested lists first, and any exception inside them surfaces before the
                // IsValid one.
                entityType = new GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DocumentoDetalleBase(data.NumIdTransaccion ?? throw new global::System.ArgumentNullException(), data.StrIdDocumento, data.NumIdConcepto ?? throw new global::System.ArgumentNullException(), data.NumIdtransaccionParent, data.StrDescripcionConcepto, data.StrObservacionConcepto, data.NumCantidadDigitada, data.NumCantidad ?? throw new global::System.ArgumentNullException(), data.IntIdGrupoCondiciones, data.BitPermiteDesctoComercial ?? throw new global::System.ArgumentNullException(), data.BitDescuentoComercialManual ?? throw new global::System.ArgumentNullException(), MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccionArray(data.DetalleProduccion, snapshot), MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_CondicionesArray(data.Condiciones, snapshot), data.IsValid ?? throw new global::System.ArgumentNullException(), MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar(data.EstadoValidar, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entityType;
        }

        /// <summary>
        /// Maps a line item's DetalleProduccion list of production records, with the same null,
        /// empty and ordering rules as the other list mappers.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion> MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccionArray(global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseProduccionData> list, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list == null)
            {
                return null;
            }

            // The fresh list is returned directly as IReadOnlyList.
            global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion> items = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion>();

            // An entry whose __typename is not "DocumentoDetalleBaseProduccion" aborts the mapping
            // of this line item.
            foreach (EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseProduccionData current in list)
            {
                items.Add(MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion(current, snapshot));
            }

            return items;
        }

        /// <summary>
        /// Maps one production record. The transaction, concept and material concept ids, the
        /// standard consumption unit, the warehouse id and IdFichatecnica are required.
        /// IdProduccion and StrIdDocumento may be null.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion(global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseProduccionData data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion entityType = null;

            if (data?.__typename.Equals("DocumentoDetalleBaseProduccion", global::System.StringComparison.Ordinal) == true)
            {
                // ItemMaterial is mapped fourth, before IntIdUmConsumoEstandar is checked. A null
                // unit therefore throws only after the material record has been mapped.
                entityType = new GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_DocumentoDetalleBaseProduccion(data.NumIdTransaccion ?? throw new global::System.ArgumentNullException(), data.NumIdConcepto ?? throw new global::System.ArgumentNullException(), data.NumIdConceptoMaterial ?? throw new global::System.ArgumentNullException(), MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial(data.ItemMaterial, snapshot), data.IntIdUmConsumoEstandar ?? throw new global::System.ArgumentNullException(), data.IdProduccion, data.IntIdBodega ?? throw new global::System.ArgumentNullException(), data.StrIdDocumento, data.IdFichatecnica ?? throw new global::System.ArgumentNullException());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entityType;
        }

        /// <summary>
        /// Maps the material concept of a production record with __typename
        /// "Merlin_ConceptosFacturacion". Most flags, such as packaging material, commercial
        /// discount, conditions, always-edit, production order on sale, weight capture, guest
        /// registration, inactive, lot, produced and lodging rate, are required. Group ids, unit,
        /// time, quick list, tag and search key may be null.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial(global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_ConceptosFacturacionData data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial entityType = null;

            if (data?.__typename.Equals("Merlin_ConceptosFacturacion", global::System.StringComparison.Ordinal) == true)
            {
                // The nested Merlin_ConceptosFacturacion_Grupos record is the last argument. It is
                // mapped only after all required flags have been checked.
                entityType = new GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion(data.NumIdConcepto ?? throw new global::System.ArgumentNullException(), data.StrDescripcionConcepto, data.NumIdgrupoProducto, data.IntIdUM, data.IntTipoEspecialItem ?? throw new global::System.ArgumentNullException(), data.BitEsMaterialDeEmpaque ?? throw new global::System.ArgumentNullException(), data.BitPermiteDesctoComercial ?? throw new global::System.ArgumentNullException(), data.BitTieneCondiciones_BR ?? throw new global::System.ArgumentNullException(), data.IntIdGrupoCondiciones, data.BitSiempreEditar_BR ?? throw new global::System.ArgumentNullException(), data.NumIdQuickList, data.BitGenerarOPAlvender ?? throw new global::System.ArgumentNullException(), data.IntIdTiempo, data.BitCapturaPeso ?? throw new global::System.ArgumentNullException(), data.RequiereRegistroHuesped ?? throw new global::System.ArgumentNullException(), data.Inactivo ?? throw new global::System.ArgumentNullException(), data.RequiereLote ?? throw new global::System.ArgumentNullException(), data.BitProducido ?? throw new global::System.ArgumentNullException(), data.IdTagAdiciones, data.EsTarifaHospedaje ?? throw new global::System.ArgumentNullException(), data.BitDescuentoComercialManual ?? throw new global::System.ArgumentNullException(), data.StrSearchKey, MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos(data.Merlin_ConceptosFacturacion_Grupos, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entityType;
        }

        /// <summary>
        /// Maps the concept's group record with __typename "Merlin_ConceptosFacturacion_Grupos".
        /// Its only value, IntIdGrupoCondiciones, is passed without a null check. Apart from a null
        /// record, which returns null, only a wrong __typename can make this method fail.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos(global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_ConceptosFacturacion_GruposData data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos entityType = null;

            if (data?.__typename.Equals("Merlin_ConceptosFacturacion_Grupos", global::System.StringComparison.Ordinal) == true)
            {
                // This is the one mapper in the class whose constructor call contains no required
                // field, so a group with a null condition id is still mapped.
                entityType = new GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos_Merlin_ConceptosFacturacion_Grupos(data.IntIdGrupoCondiciones);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entityType;
        }

        /// <summary>
        /// Maps a line item's Condiciones list of per-order condition records. A null list gives
        /// null, and an empty list gives an empty list in the same order.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones> MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_CondicionesArray(global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_x_PedidoData> list, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list == null)
            {
                return null;
            }

            // A new list is allocated for each line item's conditions.
            global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones> items = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones>();

            // Each record is mapped with the shared snapshot. A failure in any record ends the
            // whole line item's mapping.
            foreach (EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_x_PedidoData current in list)
            {
                items.Add(MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones(current, snapshot));
            }

            return items;
        }

        /// <summary>
        /// Maps one per-order condition with __typename "Merlin_BR_Condiciones_x_Pedido".
        /// NumIdTransaccion and IntIdCondicion are required. StrIdDocumento may be null. The nested
        /// condition item goes through its own mapper.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones(global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_x_PedidoData data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones entityType = null;

            if (data?.__typename.Equals("Merlin_BR_Condiciones_x_Pedido", global::System.StringComparison.Ordinal) == true)
            {
                // The nested Merlin_BR_Condiciones_Item is mapped only after both required ids
                // have passed their null checks.
                entityType = new GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_x_Pedido(data.StrIdDocumento, data.NumIdTransaccion ?? throw new global::System.ArgumentNullException(), data.IntIdCondicion ?? throw new global::System.ArgumentNullException(), MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item(data.Merlin_BR_Condiciones_Item, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entityType;
        }

        /// <summary>
        /// Maps the condition item with __typename "Merlin_BR_Condiciones_Item". IntIdCondicion,
        /// IntIdGrupoCondiciones and IsValid are required. StrCondicion may be null. Its validation
        /// state is mapped last.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item(global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_ItemData data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item entityType = null;

            if (data?.__typename.Equals("Merlin_BR_Condiciones_Item", global::System.StringComparison.Ordinal) == true)
            {
                // The item's IntIdCondicion is checked on its own and is not compared with the
                // condition record's id. The two values are mapped independently.
                entityType = new GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item(data.IntIdCondicion ?? throw new global::System.ArgumentNullException(), data.IntIdGrupoCondiciones ?? throw new global::System.ArgumentNullException(), data.StrCondicion, data.IsValid ?? throw new global::System.ArgumentNullException(), MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar(data.EstadoValidar, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entityType;
        }

        /// <summary>
        /// Maps the validation state of a condition item. It needs __typename "EstadoProceso" and a
        /// non-null IsValid, and it reuses the shared inconsistency list mapper.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar(global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar entityType = null;

            if (data?.__typename.Equals("EstadoProceso", global::System.StringComparison.Ordinal) == true)
            {
                // A missing IsValid here fails the whole AgregarPedidoUbicacion result, because
                // the exception passes up through every enclosing mapper.
                entityType = new GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso(data.IsValid ?? throw new global::System.ArgumentNullException(), MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(data.ListaInconsistencias, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entityType;
        }

        /// <summary>
        /// Maps the validation state of a line item. It has the same shape as the other
        /// EstadoProceso mappers but produces the line item's own concrete type.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar(global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar entityType = null;

            if (data?.__typename.Equals("EstadoProceso", global::System.StringComparison.Ordinal) == true)
            {
                // As in the other state mappers, IsValid is checked before the inconsistency list
                // is walked.
                entityType = new GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar_EstadoProceso(data.IsValid ?? throw new global::System.ArgumentNullException(), MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(data.ListaInconsistencias, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entityType;
        }

        /// <summary>
        /// Explicit implementation of the non-generic interface. Here the snapshot parameter is not
        /// optional, but a null passed in still falls back to the store's current snapshot inside
        /// the typed Create.
        /// </summary>
        object global::StrawberryShake.IOperationResultDataFactory.Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            // The typed result is returned as object, and the type checks and exceptions are the
            // same as on the typed path.
            return Create(dataInfo, snapshot);
        }
    }
}
#pragma warning restore CS8618
#pragma warning restore CS0219
#pragma warning restore CS8619
#pragma warning restore CS8620
#pragma warning restore CS8600
#pragma warning restore CS8601
#pragma warning restore CS8604
