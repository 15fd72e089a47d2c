#pragma warning disable 1591

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    /// <summary>
    /// Fulfils the StrawberryShake data-factory contract for this one operation; apart from the
    /// readonly store it keeps nothing between calls, so repeated Create calls do not affect one
    /// another.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class GetOrderByIdResultFactory
        : global::StrawberryShake.IOperationResultDataFactory<global::EvvaRex.UI.Blazor.GraphQL.GetOrderByIdResult>
    {
        /// <summary>
        /// Source of the snapshot that Create falls back to when the caller supplies none; it is
        /// set once in the constructor and never replaced.
        /// </summary>
        private readonly global::StrawberryShake.IEntityStore _entityStore;

        /// <summary>
        /// Takes the entity store the factory will read its default snapshot from.
        /// </summary>
        public GetOrderByIdResultFactory(global::StrawberryShake.IEntityStore entityStore)
        {
            // Failing here rather than later means Create can read CurrentSnapshot without a null
            // check of its own.
            _entityStore = entityStore ?? throw new global::System.ArgumentNullException(nameof(entityStore));
        }

        /// <summary>
        /// Reports the result interface rather than the concrete GetOrderByIdResult that Create
        /// builds, and is reachable only through IOperationResultDataFactory because it is
        /// implemented explicitly.
        /// </summary>
        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType { get; } =
            typeof(global::EvvaRex.UI.Blazor.GraphQL.IGetOrderByIdResult);

        /// <summary>
        /// Entry point that turns one GetOrderByIdResultInfo into a GetOrderByIdResult; the
        /// optional snapshot lets a caller pin the store state the whole mapping is given.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.GetOrderByIdResult Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot = null)
        {
            // Only fills in a missing snapshot: a caller that passes one keeps it, while passing
            // null or omitting the argument uses whatever the store holds at this moment, and that
            // single value is then handed to every mapper below.
            snapshot ??= _entityStore.CurrentSnapshot;

            // A pattern match instead of a cast, so any other IOperationResultDataInfo falls
            // through to the ArgumentException below rather than an InvalidCastException.
            if (dataInfo is global::EvvaRex.UI.Blazor.GraphQL.State.GetOrderByIdResultInfo resultInfo1)
            {
                // The result wraps a single member, the mapped GetOrderById object; any exception
                // thrown while mapping the tree escapes from here and no partial result is
                // returned.
                return new global::EvvaRex.UI.Blazor.GraphQL.GetOrderByIdResult(
                    MapNonNullableIGetOrderById_GetOrderById(resultInfo1.GetOrderById, snapshot));
            }

            // Reached for any info object that is not a GetOrderByIdResultInfo, including a null
            // dataInfo, since the pattern match fails on null.
            throw new global::System.ArgumentException("GetOrderByIdResultInfo expected.");
        }

        /// <summary>
        /// Maps the root DocModelData; unlike the nested mappers it has no null branch, and the
        /// input is dereferenced directly on the next line.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetOrderById_GetOrderById
            MapNonNullableIGetOrderById_GetOrderById(
                global::EvvaRex.UI.Blazor.GraphQL.State.DocModelData data,
                global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            global::EvvaRex.UI.Blazor.GraphQL.IGetOrderById_GetOrderById entity;
            // Ordinal comparison is exact and case-sensitive, so a typename of "docModel" or
            // "DocModel " does not match and the else branch throws NotSupportedException.
            if (data.__typename.Equals("DocModel", global::System.StringComparison.Ordinal))
            {
                // The four values below are unwrapped by the explicit casts in the constructor
                // call, so each is checked first; checks run top to bottom and the first missing
                // one ends the mapping.
                if (data.IdUbicacion is null)
                {
                    // The parameterless ArgumentNullException carries no parameter name, so the
                    // message does not say which field was missing; only the order of these checks
                    // tells them apart.
                    throw new global::System.ArgumentNullException();
                }

                if (data.PersonId is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.Module is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.IsValid is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                // Arguments bind by position, so their order has to match the constructor's
                // parameters; C# evaluates them left to right, which means the five nested mappers
                // run in this order and an exception in any of them discards the whole entity.
                // IdDoc is passed without a check.
                entity = new global::EvvaRex.UI.Blazor.GraphQL.GetOrderById_GetOrderById_DocModel(
                    data.IdDoc,
                    (int) data.IdUbicacion,
                    (decimal) data.PersonId,
                    (global::EvvaRex.UI.Blazor.GraphQL.Modules) data.Module,
                    (bool) data.IsValid,
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar(data.EstadoValidar, snapshot),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo(data.DocInfo, snapshot),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux(data.EncAux, snapshot),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCajaArray(data.MovimientoCaja, snapshot),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DetalleArray(data.Detalle, snapshot));
            }
            else
            {
                // Any typename other than DocModel ends here, so a new concrete type for this
                // field needs its own branch above.
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Maps the top-level EstadoValidar object; the same EstadoProcesoData shape is mapped by
        /// four other methods further down, which differ only in the result interface and class
        /// they produce.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar
            MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar(
                global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData data,
                global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            // A missing EstadoValidar becomes a null property on the entity instead of an error.
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar
                entity;
            // The comparison yields a nullable bool, and == true turns a null into false so the
            // branch is skipped rather than failing to compile or throwing.
            if (data?.__typename.Equals("EstadoProceso", global::System.StringComparison.Ordinal) == true)
            {
                // IsValid is the only required value of EstadoProceso; ListaInconsistencias may be
                // absent.
                if (data.IsValid is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                // The list of inconsistencies goes through the shared list mapper, so a null list
                // stays null and an empty list stays empty.
                entity = new global::EvvaRex.UI.Blazor.GraphQL
                    .GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_EstadoProceso(
                        (bool) data.IsValid,
                        MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(data.ListaInconsistencias, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Shared list mapper for InfoEstadoData, called by all five EstadoValidar mappers in this
        /// class, so a change to it affects every validation state in the tree.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>?
            MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(
                global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData> list,
                global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            // Keeps null distinct from empty: a null input returns null, while an empty input
            // skips the loop and returns a new empty list.
            if (list == null)
            {
                return null;
            }

            // A new List is filled instead of reusing the input, so the result does not share
            // storage with the data object.
            var indexedList =
                new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>();

            // Output order follows input order one to one; for three items the result holds three
            // entries at the same indexes, and a null item becomes a null entry because the item
            // mapper returns null for it.
            foreach (var item in list)
            {
                indexedList.Add(
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias(
                        item,
                        snapshot));
            }

            return indexedList;
        }

        /// <summary>
        /// Maps one inconsistency entry of typename InfoEstado.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias
            MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias(
                global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData data,
                global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                // Null entries of the list arrive here and come back as null list elements.
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias
                entity;
            if (data?.__typename.Equals("InfoEstado", global::System.StringComparison.Ordinal) == true)
            {
                // ErrorCode and Tipo are cast to non-nullable types below, so they are required;
                // Descripcion is passed without a check.
                if (data.ErrorCode is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.Tipo is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                // Tipo is converted to the TipoInconsistencia enum by an explicit cast, which does
                // not check that the value is a defined member of that enum.
                entity = new global::EvvaRex.UI.Blazor.GraphQL
                    .GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias_InfoEstado(
                        data.Descripcion,
                        (int) data.ErrorCode,
                        (global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia) data.Tipo);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Maps DocInfo of typename Merlin_MovimientoDocumentosFacturacion_Enc, including its list
        /// of tickets.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo
            MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo(
                global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MovimientoDocumentosFacturacion_EncData data,
                global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo entity;
            if (data?.__typename.Equals(
                    "Merlin_MovimientoDocumentosFacturacion_Enc",
                    global::System.StringComparison.Ordinal) == true)
            {
                // EsDummie and NumDocumentonumero are required because they are cast below;
                // StrIdDocumento and DatFechaDocumento are passed as they arrive.
                if (data.EsDummie is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.NumDocumentonumero is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                // NumDocumentonumero is cast to decimal; the Tickets mapper runs last among the
                // arguments, after the scalar values are already read.
                entity = new global::EvvaRex.UI.Blazor.GraphQL
                    .GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc(
                        data.StrIdDocumento,
                        (bool) data.EsDummie,
                        data.DatFechaDocumento,
                        (decimal) data.NumDocumentonumero,
                        MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_TicketsArray(data.Tickets, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// List mapper for the Tickets of DocInfo; same rules as the other list mappers: null in,
        /// null out, empty in, empty out, order kept.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets>?
            MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_TicketsArray(
                global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.AuthorizeRequestData> list,
                global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list == null)
            {
                return null;
            }

            var indexedList =
                new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets>();

            foreach (var item in list)
            {
                indexedList.Add(
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets(item, snapshot));
            }

            return indexedList;
        }

        /// <summary>
        /// Maps one ticket of typename AuthorizeRequest, which nests a SecurityFlagInfo and its own
        /// EstadoValidar.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets
            MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets(
                global::EvvaRex.UI.Blazor.GraphQL.State.AuthorizeRequestData data,
                global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets
                entity;
            if (data?.__typename.Equals("AuthorizeRequest", global::System.StringComparison.Ordinal) == true)
            {
                // Three values are cast below and therefore required; SupervisorPassword,
                // RequestId, LogDetail and Permission are passed without checks.
                if (data.AuthorizeTask is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.IsSupervisionRequired is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.TicketId is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                // AuthorizeTask becomes the SecurityFlags enum through an explicit cast, and
                // TicketId here is unwrapped as decimal; with nine positional arguments, swapping
                // two of matching type would still compile but assign the wrong fields.
                entity = new global::EvvaRex.UI.Blazor.GraphQL
                    .GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_AuthorizeRequest(
                        (global::EvvaRex.UI.Blazor.GraphQL.SecurityFlags) data.AuthorizeTask,
                        data.SupervisorPassword,
                        data.RequestId,
                        MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo(data.SecurityTaskInfo, snapshot),
                        data.LogDetail,
                        data.Permission,
                        (bool) data.IsSupervisionRequired,
                        MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar(data.EstadoValidar, snapshot),
                        (decimal) data.TicketId);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Maps SecurityTaskInfo of typename SecurityFlagInfo from inside a ticket.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo
            MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo(
                global::EvvaRex.UI.Blazor.GraphQL.State.SecurityFlagInfoData data,
                global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo
                entity;
            if (data?.__typename.Equals("SecurityFlagInfo", global::System.StringComparison.Ordinal) == true)
            {
                // Flag, Supervisable and TicketId are all cast below; AskText may be null.
                if (data.Flag is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.Supervisable is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.TicketId is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                // TicketId is cast to double here, whereas the ticket above casts its own TicketId
                // to decimal, so comparing the two needs an explicit conversion in the calling
                // code; Flag uses the same SecurityFlags enum as AuthorizeTask.
                entity = new global::EvvaRex.UI.Blazor.GraphQL
                    .GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo_SecurityFlagInfo(
                        (global::EvvaRex.UI.Blazor.GraphQL.SecurityFlags) data.Flag,
                        (bool) data.Supervisable,
                        data.AskText,
                        (double) data.TicketId);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Ticket-level EstadoValidar; same fields and rules as the top-level one, but it must
        /// produce its own result interface, so the top-level mapper cannot be reused here.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar
            MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar(
                global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData data,
                global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar
                entity;
            if (data?.__typename.Equals("EstadoProceso", global::System.StringComparison.Ordinal) == true)
            {
                // As in every EstadoProceso mapper, IsValid is the only required value.
                if (data.IsValid is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                entity = new global::EvvaRex.UI.Blazor.GraphQL
                    .GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar_EstadoProceso(
                        (bool) data.IsValid,
                        MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(data.ListaInconsistencias, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Maps EncAux of typename Merlin_MovimientoDocumentos_Pedidos_Enc, a flat object with no
        /// nested mappers.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux
            MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux(
                global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MovimientoDocumentos_Pedidos_EncData data,
                global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux entity;
            if (data?.__typename.Equals(
                    "Merlin_MovimientoDocumentos_Pedidos_Enc",
                    global::System.StringComparison.Ordinal) == true)
            {
                // IntIdModeloCaptura, IdFlujoDetalle and Aprobado are required; IntIdEstadoPedido
                // is passed through unchecked and uncast.
                if (data.IntIdModeloCaptura is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.IdFlujoDetalle is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.Aprobado is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                // Two int casts and one bool cast; the argument order mixes checked and unchecked
                // values, so keep it aligned with the constructor.
                entity = new global::EvvaRex.UI.Blazor.GraphQL
                    .GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc(
                        (int) data.IntIdModeloCaptura,
                        data.IntIdEstadoPedido,
                        (int) data.IdFlujoDetalle,
                        (bool) data.Aprobado);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// List mapper for MovimientoCaja; same null, empty and ordering rules as the other list
        /// mappers.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja>?
            MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCajaArray(
                global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MediosPagoData> list,
                global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list == null)
            {
                return null;
            }

            var indexedList =
                new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja>();

            foreach (var item in list)
            {
                indexedList.Add(
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja(item, snapshot));
            }

            return indexedList;
        }

        /// <summary>
        /// Maps one Merlin_MediosPago entry together with its own EstadoValidar.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja
            MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja(
                global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MediosPagoData data,
                global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja
                entity;
            if (data?.__typename.Equals("Merlin_MediosPago", global::System.StringComparison.Ordinal) == true)
            {
                // Ten values are cast in the constructor call and are checked here in turn; the
                // first one found missing ends the mapping with an ArgumentNullException.
                if (data.IntIdCaja is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.NumValor is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.IntIdmedioPago is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.BitDebito is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.BitCredito is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.BitEfectivo is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.BitCapturaDetalle is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.IsValid is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.BitTieneDenominaciones is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.IntOrdenPos is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                // Eighteen positional arguments with several bool flags in a row, so the compiler
                // cannot catch two flags swapped; the string values such as StrIdMedioPago,
                // ImageSet and StrDeNominaciones are passed without checks, and NumValor becomes
                // decimal.
                entity = new global::EvvaRex.UI.Blazor.GraphQL
                    .GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_Merlin_MediosPago(
                        (int) data.IntIdCaja,
                        (decimal) data.NumValor,
                        data.StrDetalle,
                        data.StrIdCr_Db,
                        data.StrIdMedioPago,
                        data.ImageSet,
                        data.ShortCut,
                        (int) data.IntIdmedioPago,
                        data.StrDescripcionMedioPago,
                        (bool) data.BitDebito,
                        (bool) data.BitCredito,
                        (bool) data.BitEfectivo,
                        (bool) data.BitCapturaDetalle,
                        (bool) data.IsValid,
                        (bool) data.BitTieneDenominaciones,
                        data.StrDeNominaciones,
                        (int) data.IntOrdenPos,
                        MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar(data.EstadoValidar, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// MovimientoCaja-level EstadoValidar, one of the five EstadoProceso mappers, each tied to
        /// a different result interface.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar
            MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar(
                global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData data,
                global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar
                entity;
            if (data?.__typename.Equals("EstadoProceso", global::System.StringComparison.Ordinal) == true)
            {
                if (data.IsValid is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                // Inconsistencies again go through the shared InfoEstado list mapper.
                entity = new global::EvvaRex.UI.Blazor.GraphQL
                    .GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar_EstadoProceso(
                        (bool) data.IsValid,
                        MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(data.ListaInconsistencias, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// List mapper for Detalle, the line items of the document; same null, empty and ordering
        /// rules as the other list mappers.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle>?
            MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DetalleArray(
                global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseData> list,
                global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list == null)
            {
                return null;
            }

            var indexedList =
                new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle>();

            foreach (var item in list)
            {
                indexedList.Add(MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle(item, snapshot));
            }

            return indexedList;
        }

        /// <summary>
        /// Maps one DocumentoDetalleBase line item, which nests production details, conditions and
        /// a validation state.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle
            MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle(
                global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseData data,
                global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle entity;
            if (data?.__typename.Equals("DocumentoDetalleBase", global::System.StringComparison.Ordinal) == true)
            {
                // Six values are cast below and are required; NumIdtransaccionParent,
                // NumCantidadDigitada and IntIdGrupoCondiciones are passed unchecked.
                if (data.NumIdTransaccion is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.NumIdConcepto is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.NumCantidad is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.BitPermiteDesctoComercial is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.BitDescuentoComercialManual is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.IsValid is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                // Three decimals are unwrapped here; the nested mappers run in argument order:
                // production list, then conditions list, then EstadoValidar, so a failure in the
                // production list stops the mapping before the conditions are read.
                entity = new global::EvvaRex.UI.Blazor.GraphQL
                    .GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DocumentoDetalleBase(
                        (decimal) data.NumIdTransaccion,
                        data.StrIdDocumento,
                        (decimal) data.NumIdConcepto,
                        data.NumIdtransaccionParent,
                        data.StrDescripcionConcepto,
                        data.StrObservacionConcepto,
                        data.NumCantidadDigitada,
                        (decimal) data.NumCantidad,
                        data.IntIdGrupoCondiciones,
                        (bool) data.BitPermiteDesctoComercial,
                        (bool) data.BitDescuentoComercialManual,
                        MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccionArray(data.DetalleProduccion, snapshot),
                        MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_CondicionesArray(data.Condiciones, snapshot),
                        (bool) data.IsValid,
                        MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar(data.EstadoValidar, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// List mapper for DetalleProduccion inside a line item; same null, empty and ordering
        /// rules.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion>?
            MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccionArray(
                global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseProduccionData> list,
                global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list == null)
            {
                return null;
            }

            var indexedList =
                new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion>();

            foreach (var item in list)
            {
                indexedList.Add(
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion(
                        item,
                        snapshot));
            }

            return indexedList;
        }

        /// <summary>
        /// Maps one DocumentoDetalleBaseProduccion entry with its ItemMaterial.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion
            MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion(
                global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseProduccionData data,
                global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion
                entity;
            if (data?.__typename.Equals(
                    "DocumentoDetalleBaseProduccion",
                    global::System.StringComparison.Ordinal) == true)
            {
                // Six required values; IdProduccion and StrIdDocumento are passed without checks.
                if (data.NumIdTransaccion is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.NumIdConcepto is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.NumIdConceptoMaterial is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.IntIdUmConsumoEstandar is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.IntIdBodega is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.IdFichatecnica is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                // ItemMaterial is mapped fourth in argument order, after the three decimals have
                // been read; IdFichatecnica is cast to decimal while IntIdBodega is cast to int.
                entity = new global::EvvaRex.UI.Blazor.GraphQL
                    .GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_DocumentoDetalleBaseProduccion(
                        (decimal) data.NumIdTransaccion,
                        (decimal) data.NumIdConcepto,
                        (decimal) data.NumIdConceptoMaterial,
                        MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial(data.ItemMaterial, snapshot),
                        (int) data.IntIdUmConsumoEstandar,
                        data.IdProduccion,
                        (int) data.IntIdBodega,
                        data.StrIdDocumento,
                        (decimal) data.IdFichatecnica);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Maps ItemMaterial of typename Merlin_ConceptosFacturacion, the widest object in the
        /// tree.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial
            MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial(
                global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_ConceptosFacturacionData data,
                global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial
                entity;
            if (data?.__typename.Equals("Merlin_ConceptosFacturacion", global::System.StringComparison.Ordinal) == true)
            {
                // Fourteen values are cast below and are checked one by one in the same order as
                // their arguments; the first missing one ends the mapping with an unnamed
                // ArgumentNullException.
                if (data.NumIdConcepto is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.IntTipoEspecialItem is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.BitEsMaterialDeEmpaque is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.BitPermiteDesctoComercial is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.BitTieneCondiciones_BR is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.BitSiempreEditar_BR is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.BitGenerarOPAlvender is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.BitCapturaPeso is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.RequiereRegistroHuesped is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.Inactivo is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.RequiereLote is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.BitProducido is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.EsTarifaHospedaje is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.BitDescuentoComercialManual is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                // Twenty-three positional arguments with long runs of bool flags, so adding or
                // moving a field needs care to keep every value on the parameter it belongs to;
                // nullable values such as NumIdgrupoProducto, IntIdUM, IntIdTiempo and
                // IdTagAdiciones pass through unchanged.
                entity = new global::EvvaRex.UI.Blazor.GraphQL
                    .GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion(
                        (decimal) data.NumIdConcepto,
                        data.StrDescripcionConcepto,
                        data.NumIdgrupoProducto,
                        data.IntIdUM,
                        (int) data.IntTipoEspecialItem,
                        (bool) data.BitEsMaterialDeEmpaque,
                        (bool) data.BitPermiteDesctoComercial,
                        (bool) data.BitTieneCondiciones_BR,
                        data.IntIdGrupoCondiciones,
                        (bool) data.BitSiempreEditar_BR,
                        data.NumIdQuickList,
                        (bool) data.BitGenerarOPAlvender,
                        data.IntIdTiempo,
                        (bool) data.BitCapturaPeso,
                        (bool) data.RequiereRegistroHuesped,
                        (bool) data.Inactivo,
                        (bool) data.RequiereLote,
                        (bool) data.BitProducido,
                        data.IdTagAdiciones,
                        (bool) data.EsTarifaHospedaje,
                        (bool) data.BitDescuentoComercialManual,
                        data.StrSearchKey,
                        MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos(data.Merlin_ConceptosFacturacion_Grupos, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Maps a single Merlin_ConceptosFacturacion_Grupos object, not a list, even though the
        /// name ends in a plural.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos
            MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos(
                global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_ConceptosFacturacion_GruposData data,
                global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos
                entity;
            if (data?.__typename.Equals(
                    "Merlin_ConceptosFacturacion_Grupos",
                    global::System.StringComparison.Ordinal) == true)
            {
                // No required values here: IntIdGrupoCondiciones is passed as it arrives, so this
                // mapper fails only on a typename mismatch.
                entity = new global::EvvaRex.UI.Blazor.GraphQL
                    .GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos_Merlin_ConceptosFacturacion_Grupos(
                        data.IntIdGrupoCondiciones);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// List mapper for the Condiciones of a line item; same null, empty and ordering rules as
        /// the others.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones>?
            MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_CondicionesArray(
                global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_x_PedidoData> list,
                global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list == null)
            {
                return null;
            }

            var indexedList =
                new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones>();

            foreach (var item in list)
            {
                indexedList.Add(
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones(item, snapshot));
            }

            return indexedList;
        }

        /// <summary>
        /// Maps one Merlin_BR_Condiciones_x_Pedido entry and its linked condition item.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones
            MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones(
                global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_x_PedidoData data,
                global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones
                entity;
            if (data?.__typename.Equals("Merlin_BR_Condiciones_x_Pedido", global::System.StringComparison.Ordinal) ==
                true)
            {
                // NumIdTransaccion and IntIdCondicion are cast below; StrIdDocumento is not
                // checked.
                if (data.NumIdTransaccion is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.IntIdCondicion is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                // The linked condition item is mapped last, after the scalar values are read.
                entity = new global::EvvaRex.UI.Blazor.GraphQL
                    .GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_x_Pedido(
                        data.StrIdDocumento,
                        (decimal) data.NumIdTransaccion,
                        (int) data.IntIdCondicion,
                        MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item(data.Merlin_BR_Condiciones_Item, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Maps the condition item of typename Merlin_BR_Condiciones_Item, which carries its own
        /// validation state.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item
            MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item(
                global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_ItemData data,
                global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item
                entity;
            if (data?.__typename.Equals("Merlin_BR_Condiciones_Item", global::System.StringComparison.Ordinal) == true)
            {
                // Three values are required; StrCondicion may be null.
                if (data.IntIdCondicion is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.IntIdGrupoCondiciones is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (data.IsValid is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                // The condition item's EstadoValidar is the deepest nesting level in the tree,
                // reached through line item, condition and condition item.
                entity = new global::EvvaRex.UI.Blazor.GraphQL
                    .GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item(
                        (int) data.IntIdCondicion,
                        (int) data.IntIdGrupoCondiciones,
                        data.StrCondicion,
                        (bool) data.IsValid,
                        MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar(data.EstadoValidar, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Condition-item EstadoValidar, another EstadoProceso mapper that differs from the others
        /// only in its result types.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar
            MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar(
                global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData data,
                global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar
                entity;
            if (data?.__typename.Equals("EstadoProceso", global::System.StringComparison.Ordinal) == true)
            {
                if (data.IsValid is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                // Shares the InfoEstado list mapper with the other validation states.
                entity = new global::EvvaRex.UI.Blazor.GraphQL
                    .GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso(
                        (bool) data.IsValid,
                        MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(data.ListaInconsistencias, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Line-item EstadoValidar, the fifth EstadoProceso mapper; it is called last among the
        /// line item's arguments.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar
            MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar(
                global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData data,
                global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar
                entity;
            if (data?.__typename.Equals("EstadoProceso", global::System.StringComparison.Ordinal) == true)
            {
                if (data.IsValid is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                // Same construction as the other validation states: IsValid unwrapped,
                // inconsistencies mapped by the shared list mapper.
                entity = new global::EvvaRex.UI.Blazor.GraphQL
                    .GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar_EstadoProceso(
                        (bool) data.IsValid,
                        MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(data.ListaInconsistencias, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Untyped entry used through IOperationResultDataFactory; it takes the snapshot without a
        /// default, and a null value is resolved to the store's current snapshot inside the typed
        /// Create.
        /// </summary>
        object? global::StrawberryShake.IOperationResultDataFactory.Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot)
        {
            // Delegates to the typed Create, so both entry points share the same checks and
            // exceptions.
            return Create(dataInfo, snapshot);
        }
    }
}
#pragma warning restore 1591
