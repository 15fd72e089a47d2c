/*
 * Turns the stored data records of an AnularDocumento result into the read-only result objects
 * callers receive, with one private mapper for each nested shape. The entry point in the other
 * part of this class, MapNonNullableIAnularDocumento_AnularDocumento, passes the DocModel record's
 * EstadoValidar, DocInfo, EncAux, MovimientoCaja and Detalle fields to the mappers here. From
 * there the mappers recurse through tickets, payment entries, detail lines, production lines,
 * materials and conditions. Each single-record mapper returns null for a null record, requires an
 * exact ordinal __typename match, and throws ArgumentNullException when a required value is null.
 * List mappers keep the input's order and length, and the snapshot from Create is only passed
 * down; no mapper here reads from it.
 */
using EvvaRex.UI.Blazor;
using EvvaRex.Modelos.Shared;
using System;
using System.Collections.Generic;
using StrawberryShake;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    public partial class AnularDocumentoResultFactory
    {
        /// <summary>
        /// Maps the DocModel's top-level EstadoValidar record into a result that holds the validity
        /// flag and the mapped inconsistency list. Four more mappers in this class repeat this
        /// logic for other result interfaces: ticket, payment entry, detail line and condition
        /// item. All five share
        /// MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray,
        /// so an inconsistency list maps the same way wherever it appears.
        /// </summary>
        private EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar(
            global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData? data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            // A missing state is not an error here: null is returned and the parent result holds
            // null for this field.
            if (data is null)
            {
                return null;
            }

            // Declared without a value; it is assigned only in the matching branch, because the
            // other branch throws.
            EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar entity;
            
            // The comparison is ordinal, so it is exact and case-sensitive, and a name such as
            // "estadoProceso" falls through to the NotSupportedException branch. The == true turns
            // the nullable bool produced by the ?. chain into a plain condition.
            if (data?.__typename.Equals(
                "EstadoProceso",
                 global::System.StringComparison.Ordinal) == true)
            {
                // Arguments run left to right, so a null IsValid throws ArgumentNullException,
                // with no parameter name, before the inconsistency list is mapped. A null
                // ListaInconsistencias is allowed and becomes a null list in the result.
                entity = new EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_EstadoProceso(
                    data.IsValid ?? throw new ArgumentNullException(),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(
                        data.ListaInconsistencias,
                        snapshot));
            }
            else
            {
                // Any other __typename aborts the whole mapping, so the caller of Create gets this
                // exception rather than a partly built result.
                throw new global::System.NotSupportedException();
            }

            // entity is definitely assigned at this point, because the only path that skips the
            // assignment throws.
            return entity;
        }

        /// <summary>
        /// Converts an inconsistency list. A null list gives null, an empty list gives a new empty
        /// list, and otherwise each element is mapped in order, so the output always has the same
        /// count as the input.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(
            global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData?>? list,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            // Null and empty are kept distinct: null stays null, while an empty input falls
            // through and returns an empty list.
            if (list is null)
            {
                return null;
            }

            // A new list is built, so the returned list does not share storage with the input
            // list.
            var inner = new global::System.Collections.Generic.List<EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>();

            foreach (var item in list)
            {
                // A null element maps to null and is still added, so input [a, null, b] yields [A,
                // null, B] with three entries. If any element has the wrong __typename or lacks a
                // required value, the exception escapes the loop and no list is returned.
                inner.Add(MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias(
                    item,
                    snapshot));
            }

            return inner;
        }

        /// <summary>
        /// Converts one InfoEstado record into an inconsistency entry; it is called only from the
        /// list mapper above.
        /// </summary>
        private EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias(
            global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData? data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias entity;
            
            // The record is matched only under the exact name InfoEstado; an entry under any other
            // type name throws.
            if (data?.__typename.Equals(
                "InfoEstado",
                 global::System.StringComparison.Ordinal) == true)
            {
                // Descripcion is copied as is, while ErrorCode and Tipo must both be present. A
                // record with ErrorCode set but Tipo null still throws.
                entity = new EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias_InfoEstado(
                    data.Descripcion,
                    data.ErrorCode ?? throw new ArgumentNullException(),
                    data.Tipo ?? throw new ArgumentNullException());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            // Only reached after the InfoEstado branch has assigned entity.
            return entity;
        }

        /// <summary>
        /// Maps the DocInfo record, of type Merlin_MovimientoDocumentosFacturacion_Enc, together
        /// with its Tickets list.
        /// </summary>
        private EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo(
            global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MovimientoDocumentosFacturacion_EncData? data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo entity;
            
            // Same exact, case-sensitive type check as the other mappers; the expected name here
            // is Merlin_MovimientoDocumentosFacturacion_Enc.
            if (data?.__typename.Equals(
                "Merlin_MovimientoDocumentosFacturacion_Enc",
                 global::System.StringComparison.Ordinal) == true)
            {
                // StrIdDocumento and DatFechaDocumento pass through without a check, while
                // EsDummie and NumDocumentonumero are required. Because arguments run in order, a
                // null EsDummie throws before Tickets is touched, so no ticket mapper runs for
                // that record.
                entity = new EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc(
                    data.StrIdDocumento,
                    data.EsDummie ?? throw new ArgumentNullException(),
                    data.DatFechaDocumento,
                    data.NumDocumentonumero ?? throw new ArgumentNullException(),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_TicketsArray(
                        data.Tickets,
                        snapshot));
            }
            else
            {
                // Reached for any other type name; the document's tickets are then never mapped.
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Maps the DocInfo Tickets list of AuthorizeRequestData records, with the same null,
        /// empty, order and null-element rules as the inconsistency list mapper.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets>? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_TicketsArray(
            global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.State.AuthorizeRequestData?>? list,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list is null)
            {
                return null;
            }

            var inner = new global::System.Collections.Generic.List<EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets>();

            foreach (var item in list)
            {
                // Each ticket is mapped in full, including its security info and state, before the
                // next ticket is read.
                inner.Add(MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets(
                    item,
                    snapshot));
            }

            return inner;
        }

        /// <summary>
        /// Converts one AuthorizeRequest record into a ticket result with two nested values, its
        /// SecurityTaskInfo and its own EstadoValidar.
        /// </summary>
        private EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets(
            global::EvvaRex.UI.Blazor.GraphQL.State.AuthorizeRequestData? data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets entity;
            
            if (data?.__typename.Equals(
                "AuthorizeRequest",
                 global::System.StringComparison.Ordinal) == true)
            {
                // AuthorizeTask, IsSupervisionRequired and TicketId are required.
                // SupervisorPassword, RequestId, LogDetail and Permission are copied as is.
                // TicketId is the last argument, so when it is null both nested mappers have
                // already run before the exception, and their results are discarded.
                entity = new EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_AuthorizeRequest(
                    data.AuthorizeTask ?? throw new ArgumentNullException(),
                    data.SupervisorPassword,
                    data.RequestId,
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo(
                        data.SecurityTaskInfo,
                        snapshot),
                    data.LogDetail,
                    data.Permission,
                    data.IsSupervisionRequired ?? throw new ArgumentNullException(),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar(
                        data.EstadoValidar,
                        snapshot),
                    data.TicketId ?? throw new ArgumentNullException());
            }
            else
            {
                // A ticket with a different type name aborts the whole list and, with it, the
                // enclosing DocInfo mapping.
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Converts a ticket's SecurityFlagInfo record; a null record leaves SecurityTaskInfo null
        /// on the ticket.
        /// </summary>
        private EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo(
            global::EvvaRex.UI.Blazor.GraphQL.State.SecurityFlagInfoData? data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo entity;
            
            if (data?.__typename.Equals(
                "SecurityFlagInfo",
                 global::System.StringComparison.Ordinal) == true)
            {
                // Flag, Supervisable and TicketId are required; AskText is not. This TicketId is
                // read from the SecurityFlagInfo record itself, and nothing here compares it with
                // the enclosing ticket's TicketId.
                entity = new EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo_SecurityFlagInfo(
                    data.Flag ?? throw new ArgumentNullException(),
                    data.Supervisable ?? throw new ArgumentNullException(),
                    data.AskText,
                    data.TicketId ?? throw new ArgumentNullException());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Converts a ticket's EstadoValidar record; the logic matches the top-level state mapper,
        /// but the result uses the ticket's own state interface.
        /// </summary>
        private EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar(
            global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData? data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar entity;
            
            if (data?.__typename.Equals(
                "EstadoProceso",
                 global::System.StringComparison.Ordinal) == true)
            {
                // IsValid is required; the inconsistencies go through the shared list mapper, so a
                // null list stays null and null entries stay in place.
                entity = new EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar_EstadoProceso(
                    data.IsValid ?? throw new ArgumentNullException(),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(
                        data.ListaInconsistencias,
                        snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Converts the EncAux record, of type Merlin_MovimientoDocumentos_Pedidos_Enc. It has no
        /// nested records, so this mapper does not use snapshot at all.
        /// </summary>
        private EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux(
            global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MovimientoDocumentos_Pedidos_EncData? data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux entity;
            
            if (data?.__typename.Equals(
                "Merlin_MovimientoDocumentos_Pedidos_Enc",
                 global::System.StringComparison.Ordinal) == true)
            {
                // IntIdModeloCaptura, IdFlujoDetalle and Aprobado are required. IntIdEstadoPedido
                // is passed as is, without the null check the other three get.
                entity = new EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc(
                    data.IntIdModeloCaptura ?? throw new ArgumentNullException(),
                    data.IntIdEstadoPedido,
                    data.IdFlujoDetalle ?? throw new ArgumentNullException(),
                    data.Aprobado ?? throw new ArgumentNullException());
            }
            else
            {
                // A type name other than Merlin_MovimientoDocumentos_Pedidos_Enc throws even
                // though every field might be present.
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Maps the DocModel's MovimientoCaja list of Merlin_MediosPagoData records, keeping order
        /// and count, with null elements kept as null.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja>? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCajaArray(
            global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.State.Merlin_MediosPagoData?>? list,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list is null)
            {
                return null;
            }

            var inner = new global::System.Collections.Generic.List<EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja>();

            foreach (var item in list)
            {
                // One failing payment entry aborts the list, so no partial payment list reaches
                // the result.
                inner.Add(MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja(
                    item,
                    snapshot));
            }

            return inner;
        }

        /// <summary>
        /// Converts one Merlin_MediosPago record into a payment entry that carries its own nested
        /// EstadoValidar.
        /// </summary>
        private EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja(
            global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MediosPagoData? data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja entity;
            
            if (data?.__typename.Equals(
                "Merlin_MediosPago",
                 global::System.StringComparison.Ordinal) == true)
            {
                // Ten values are required: IntIdCaja, NumValor, IntIdmedioPago, the four Bit flags
                // for debit, credit, cash and detail capture, IsValid, BitTieneDenominaciones and
                // IntOrdenPos. The string-like fields pass through unchecked. Arguments are
                // positional, so swapping two same-typed values such as BitDebito and BitCredito
                // would still compile but would mix up the flags.
                entity = new EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_Merlin_MediosPago(
                    data.IntIdCaja ?? throw new ArgumentNullException(),
                    data.NumValor ?? throw new ArgumentNullException(),
                    data.StrDetalle,
                    data.StrIdCr_Db,
                    data.StrIdMedioPago,
                    data.ImageSet,
                    data.ShortCut,
                    data.IntIdmedioPago ?? throw new ArgumentNullException(),
                    data.StrDescripcionMedioPago,
                    data.BitDebito ?? throw new ArgumentNullException(),
                    data.BitCredito ?? throw new ArgumentNullException(),
                    data.BitEfectivo ?? throw new ArgumentNullException(),
                    data.BitCapturaDetalle ?? throw new ArgumentNullException(),
                    data.IsValid ?? throw new ArgumentNullException(),
                    data.BitTieneDenominaciones ?? throw new ArgumentNullException(),
                    data.StrDeNominaciones,
                    data.IntOrdenPos ?? throw new ArgumentNullException(),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar(
                        data.EstadoValidar,
                        snapshot));
            }
            else
            {
                // Reached when __typename is anything but Merlin_MediosPago.
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Converts a payment entry's EstadoValidar into the payment-entry state interface, with
        /// the same rules as the other state mappers.
        /// </summary>
        private EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar(
            global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData? data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar entity;
            
            if (data?.__typename.Equals(
                "EstadoProceso",
                 global::System.StringComparison.Ordinal) == true)
            {
                // A null IsValid throws here, even though the payment entry's own IsValid was
                // already checked separately.
                entity = new EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar_EstadoProceso(
                    data.IsValid ?? throw new ArgumentNullException(),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(
                        data.ListaInconsistencias,
                        snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Maps the DocModel's Detalle list of DocumentoDetalleBaseData records into detail-line
        /// results, with the same list rules as the other list mappers.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle>? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DetalleArray(
            global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseData?>? list,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list is null)
            {
                return null;
            }

            var inner = new global::System.Collections.Generic.List<EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle>();

            foreach (var item in list)
            {
                // Each detail line maps its production lines, conditions and state before the next
                // line is read, so the first failing line stops the whole list.
                inner.Add(MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle(
                    item,
                    snapshot));
            }

            return inner;
        }

        /// <summary>
        /// Converts one DocumentoDetalleBase record, which has the deepest nesting in this class:
        /// production lines lead to materials and then to material groups, and conditions lead to
        /// condition items and then to their state.
        /// </summary>
        private EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle(
            global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseData? data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle entity;
            
            if (data?.__typename.Equals(
                "DocumentoDetalleBase",
                 global::System.StringComparison.Ordinal) == true)
            {
                // NumIdTransaccion, NumIdConcepto, NumCantidad, both discount flags and IsValid
                // are required, while NumIdtransaccionParent, NumCantidadDigitada,
                // IntIdGrupoCondiciones and the strings pass through. The nested mappings run in
                // argument order (DetalleProduccion, then Condiciones, then EstadoValidar), so an
                // error in a production line surfaces before any condition is examined.
                entity = new EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DocumentoDetalleBase(
                    data.NumIdTransaccion ?? throw new ArgumentNullException(),
                    data.StrIdDocumento,
                    data.NumIdConcepto ?? throw new ArgumentNullException(),
                    data.NumIdtransaccionParent,
                    data.StrDescripcionConcepto,
                    data.StrObservacionConcepto,
                    data.NumCantidadDigitada,
                    data.NumCantidad ?? throw new ArgumentNullException(),
                    data.IntIdGrupoCondiciones,
                    data.BitPermiteDesctoComercial ?? throw new ArgumentNullException(),
                    data.BitDescuentoComercialManual ?? throw new ArgumentNullException(),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccionArray(
                        data.DetalleProduccion,
                        snapshot),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_CondicionesArray(
                        data.Condiciones,
                        snapshot),
                    data.IsValid ?? throw new ArgumentNullException(),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar(
                        data.EstadoValidar,
                        snapshot));
            }
            else
            {
                // Any type name other than DocumentoDetalleBase throws and discards the whole
                // Detalle list.
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Maps a detail line's DetalleProduccion list of DocumentoDetalleBaseProduccionData
        /// records; a null list gives null and an empty list gives an empty list.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion>? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccionArray(
            global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseProduccionData?>? list,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list is null)
            {
                return null;
            }

            var inner = new global::System.Collections.Generic.List<EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion>();

            foreach (var item in list)
            {
                inner.Add(MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion(
                    item,
                    snapshot));
            }

            return inner;
        }

        /// <summary>
        /// Converts one DocumentoDetalleBaseProduccion record, with its ItemMaterial mapped in
        /// place.
        /// </summary>
        private EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion(
            global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseProduccionData? data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion entity;
            
            if (data?.__typename.Equals(
                "DocumentoDetalleBaseProduccion",
                 global::System.StringComparison.Ordinal) == true)
            {
                // NumIdTransaccion, NumIdConcepto, NumIdConceptoMaterial, IntIdUmConsumoEstandar,
                // IntIdBodega and IdFichatecnica are required; IdProduccion and StrIdDocumento
                // pass as is. ItemMaterial is mapped between NumIdConceptoMaterial and
                // IntIdUmConsumoEstandar, so a null IntIdUmConsumoEstandar throws only after the
                // material has been fully mapped.
                entity = new EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_DocumentoDetalleBaseProduccion(
                    data.NumIdTransaccion ?? throw new ArgumentNullException(),
                    data.NumIdConcepto ?? throw new ArgumentNullException(),
                    data.NumIdConceptoMaterial ?? throw new ArgumentNullException(),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial(
                        data.ItemMaterial,
                        snapshot),
                    data.IntIdUmConsumoEstandar ?? throw new ArgumentNullException(),
                    data.IdProduccion,
                    data.IntIdBodega ?? throw new ArgumentNullException(),
                    data.StrIdDocumento,
                    data.IdFichatecnica ?? throw new ArgumentNullException());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Converts a production line's ItemMaterial, a Merlin_ConceptosFacturacion record; a null
        /// material leaves ItemMaterial null rather than failing.
        /// </summary>
        private EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial(
            global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_ConceptosFacturacionData? data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial entity;
            
            if (data?.__typename.Equals(
                "Merlin_ConceptosFacturacion",
                 global::System.StringComparison.Ordinal) == true)
            {
                // Fourteen flags and IDs are required here, starting with NumIdConcepto and
                // covering every Bit flag plus RequiereRegistroHuesped, Inactivo, RequiereLote and
                // EsTarifaHospedaje. NumIdgrupoProducto, IntIdUM, IntIdGrupoCondiciones,
                // NumIdQuickList, IntIdTiempo, IdTagAdiciones and the strings are not checked. The
                // groups record is the last argument, so it is mapped only after every required
                // check has passed.
                entity = new EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion(
                    data.NumIdConcepto ?? throw new ArgumentNullException(),
                    data.StrDescripcionConcepto,
                    data.NumIdgrupoProducto,
                    data.IntIdUM,
                    data.IntTipoEspecialItem ?? throw new ArgumentNullException(),
                    data.BitEsMaterialDeEmpaque ?? throw new ArgumentNullException(),
                    data.BitPermiteDesctoComercial ?? throw new ArgumentNullException(),
                    data.BitTieneCondiciones_BR ?? throw new ArgumentNullException(),
                    data.IntIdGrupoCondiciones,
                    data.BitSiempreEditar_BR ?? throw new ArgumentNullException(),
                    data.NumIdQuickList,
                    data.BitGenerarOPAlvender ?? throw new ArgumentNullException(),
                    data.IntIdTiempo,
                    data.BitCapturaPeso ?? throw new ArgumentNullException(),
                    data.RequiereRegistroHuesped ?? throw new ArgumentNullException(),
                    data.Inactivo ?? throw new ArgumentNullException(),
                    data.RequiereLote ?? throw new ArgumentNullException(),
                    data.BitProducido ?? throw new ArgumentNullException(),
                    data.IdTagAdiciones,
                    data.EsTarifaHospedaje ?? throw new ArgumentNullException(),
                    data.BitDescuentoComercialManual ?? throw new ArgumentNullException(),
                    data.StrSearchKey,
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos(
                        data.Merlin_ConceptosFacturacion_Grupos,
                        snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Converts a material's Merlin_ConceptosFacturacion_Grupos record. Its one value is passed
        /// without a check, so a non-null record of the right type cannot fail here.
        /// </summary>
        private EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos(
            global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_ConceptosFacturacion_GruposData? data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos entity;
            
            if (data?.__typename.Equals(
                "Merlin_ConceptosFacturacion_Grupos",
                 global::System.StringComparison.Ordinal) == true)
            {
                // IntIdGrupoCondiciones is copied as is, so a null value is carried into the
                // result unchanged.
                entity = new EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos_Merlin_ConceptosFacturacion_Grupos(
                    data.IntIdGrupoCondiciones);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Maps a detail line's Condiciones list of Merlin_BR_Condiciones_x_PedidoData records,
        /// with the same list rules as the other list mappers.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones>? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_CondicionesArray(
            global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_x_PedidoData?>? list,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list is null)
            {
                return null;
            }

            var inner = new global::System.Collections.Generic.List<EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones>();

            foreach (var item in list)
            {
                inner.Add(MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones(
                    item,
                    snapshot));
            }

            return inner;
        }

        /// <summary>
        /// Converts one Merlin_BR_Condiciones_x_Pedido record, a condition attached to a detail
        /// line, together with its nested condition item.
        /// </summary>
        private EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones(
            global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_x_PedidoData? data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones entity;
            
            if (data?.__typename.Equals(
                "Merlin_BR_Condiciones_x_Pedido",
                 global::System.StringComparison.Ordinal) == true)
            {
                // StrIdDocumento is optional, while NumIdTransaccion and IntIdCondicion are
                // required; both are checked before the nested Merlin_BR_Condiciones_Item is
                // mapped.
                entity = new EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_x_Pedido(
                    data.StrIdDocumento,
                    data.NumIdTransaccion ?? throw new ArgumentNullException(),
                    data.IntIdCondicion ?? throw new ArgumentNullException(),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item(
                        data.Merlin_BR_Condiciones_Item,
                        snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Converts the condition item referenced by a condition; a null item leaves the
        /// condition's item field null.
        /// </summary>
        private EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item(
            global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_ItemData? data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item entity;
            
            if (data?.__typename.Equals(
                "Merlin_BR_Condiciones_Item",
                 global::System.StringComparison.Ordinal) == true)
            {
                // IntIdCondicion, IntIdGrupoCondiciones and IsValid are required and StrCondicion
                // is not. IntIdGrupoCondiciones is required here, while the value with the same
                // name on a detail line, a material and a material group passes without a check.
                entity = new EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item(
                    data.IntIdCondicion ?? throw new ArgumentNullException(),
                    data.IntIdGrupoCondiciones ?? throw new ArgumentNullException(),
                    data.StrCondicion,
                    data.IsValid ?? throw new ArgumentNullException(),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar(
                        data.EstadoValidar,
                        snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Converts a condition item's EstadoValidar into that item's own state interface; the
        /// logic matches the other state mappers.
        /// </summary>
        private EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar(
            global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData? data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar entity;
            
            if (data?.__typename.Equals(
                "EstadoProceso",
                 global::System.StringComparison.Ordinal) == true)
            {
                // The inconsistency list again goes through the shared mapper, so an item with an
                // empty list has an empty, non-null result list.
                entity = new EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso(
                    data.IsValid ?? throw new ArgumentNullException(),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(
                        data.ListaInconsistencias,
                        snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Converts a detail line's EstadoValidar record. It is the last nested value the detail
        /// mapper requests, after production lines and conditions.
        /// </summary>
        private EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar(
            global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData? data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar entity;
            
            if (data?.__typename.Equals(
                "EstadoProceso",
                 global::System.StringComparison.Ordinal) == true)
            {
                // IsValid must be present; the detail line's own IsValid is checked separately by
                // the detail mapper.
                entity = new EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar_EstadoProceso(
                    data.IsValid ?? throw new ArgumentNullException(),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(
                        data.ListaInconsistencias,
                        snapshot));
            }
            else
            {
                // As in every mapper here, any unexpected type name raises NotSupportedException
                // and nothing is returned for the document.
                throw new global::System.NotSupportedException();
            }

            return entity;
        }
    }
}
