/*
 * Holds immutable result classes from the StrawberryShake client for the GetOrderById query: the
 * top-level document model, its validation result, the billing header reached through DocInfo and
 * the order header reached through EncAux. The top-level class types its nested members with
 * interfaces named for GetDetalleUbicacion, so objects implementing those interfaces can fill
 * these fields. Every class receives all values through its constructor and exposes them through
 * get-only properties. Equals compares every field by value after requiring the exact same runtime
 * type. GetHashCode XORs 397 times each present field's hash into a seed of 5.
 */
namespace EvvaRex.UI.Blazor.GraphQL
{
    using global::System;
    using global::System.Threading;
    using global::System.Threading.Tasks;
    using global::System.Collections.Generic;
    using global::System.Runtime.CompilerServices;
    using global::StrawberryShake;
    using global::StrawberryShake.Json;
    using global::StrawberryShake.Transport;
    using global::StrawberryShake.Transport.Http;
    using global::StrawberryShake.Razor;
    using global::StrawberryShake.Serialization;
    using global::EvvaRex.UI.Blazor.GraphQL;

#pragma warning disable 1591

    /// <summary>
    /// Nested members are compared and hashed through their own Equals and GetHashCode. Equality of
    /// the whole model therefore depends on every nested object and list element as well.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetOrderById_GetOrderById_DocModel
         : global::System.IEquatable<global::EvvaRex.UI.Blazor.GraphQL.GetOrderById_GetOrderById_DocModel>
         , global::EvvaRex.UI.Blazor.GraphQL.IGetOrderById_GetOrderById_DocModel
         , global::EvvaRex.UI.Blazor.GraphQL.IGetOrderById_GetOrderById
         , global::EvvaRex.UI.Blazor.GraphQL.IDocModelCore
    {
        /// <summary>
        /// Stores idDoc, the nested objects and the lists as given, with no checks. List references
        /// are kept rather than copied.
        /// </summary>
        public GetOrderById_GetOrderById_DocModel(
            string? idDoc,
            int idUbicacion,
            decimal personId,
            global::EvvaRex.UI.Blazor.GraphQL.Modules module,
            bool isValid,
            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar? estadoValidar,
            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo? docInfo,
            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux? encAux,
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja>? movimientoCaja,
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle>? detalle)
        {
            IdDoc = idDoc;
            IdUbicacion = idUbicacion;
            PersonId = personId;
            Module = module;
            IsValid = isValid;
            EstadoValidar = estadoValidar;
            DocInfo = docInfo;
            EncAux = encAux;
            MovimientoCaja = movimientoCaja;
            Detalle = detalle;
        }

        public string? IdDoc { get; }

        public int IdUbicacion { get; }

        public decimal PersonId { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.Modules Module { get; }

        public bool IsValid { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar? EstadoValidar { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo? DocInfo { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux? EncAux { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja>? MovimientoCaja { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle>? Detalle { get; }

        /// <summary>
        /// Fields are joined with &amp;&amp; in declaration order, so the first mismatch ends the
        /// comparison. A differing IdUbicacion or PersonId stops it before either list is walked.
        /// </summary>
        public virtual global::System.Boolean Equals(global::EvvaRex.UI.Blazor.GraphQL.GetOrderById_GetOrderById_DocModel? other)
        {
            if (other is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            // A null IdDoc matches only a null IdDoc; strings otherwise compare ordinally.
            // PersonId is a decimal compared by numeric value, so 1.0m equals 1.00m. A nested
            // object that is null here equals only a null one on the other side; otherwise its own
            // Equals decides.
            return (IdDoc is null && other.IdDoc is null || IdDoc is not null && IdDoc.Equals(other.IdDoc)) &&
                object.Equals(IdUbicacion, other.IdUbicacion) &&
                object.Equals(PersonId, other.PersonId) &&
                Module.Equals(other.Module) &&
                object.Equals(IsValid, other.IsValid) &&
                (EstadoValidar is null && other.EstadoValidar is null || EstadoValidar is not null && EstadoValidar.Equals(other.EstadoValidar)) &&
                (DocInfo is null && other.DocInfo is null || DocInfo is not null && DocInfo.Equals(other.DocInfo)) &&
                (EncAux is null && other.EncAux is null || EncAux is not null && EncAux.Equals(other.EncAux)) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(
                    MovimientoCaja,
                    other.MovimientoCaja) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(
                    Detalle,
                    other.Detalle);
        }

        /// <summary>
        /// Uses the same null, reference and type guards as the typed overload, which make the cast
        /// safe before delegating.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((GetOrderById_GetOrderById_DocModel)obj);
        }

        /// <summary>
        /// Mixes fields in the same order Equals checks them. A null IdDoc or null nested object
        /// adds nothing, in line with two nulls being equal. Module is an enum, whose hash comes
        /// from its underlying value.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;

                if (IdDoc is not null)
                {
                    hash = hash ^ (397 * IdDoc.GetHashCode());
                }

                // IdUbicacion 3 hashes to 3, so 397 * 3 = 1191 is XORed into the running value.
                hash = hash ^ (397 * IdUbicacion.GetHashCode());

                // Equal decimals hash alike, so 1.0m and 1.00m contribute the same amount,
                // consistent with Equals.
                hash = hash ^ (397 * PersonId.GetHashCode());

                hash = hash ^ (397 * Module.GetHashCode());

                hash = hash ^ (397 * IsValid.GetHashCode());

                if (EstadoValidar is not null)
                {
                    hash = hash ^ (397 * EstadoValidar.GetHashCode());
                }

                if (DocInfo is not null)
                {
                    hash = hash ^ (397 * DocInfo.GetHashCode());
                }

                if (EncAux is not null)
                {
                    hash = hash ^ (397 * EncAux.GetHashCode());
                }

                // Each non-null entry of MovimientoCaja and then of Detalle is mixed in. Since XOR
                // ignores order, reordering either list leaves the hash unchanged, while
                // SequenceEqual in Equals still sees the change. A null list and an empty list
                // both add nothing.
                if (MovimientoCaja is not null)
                {
                    foreach (var item in MovimientoCaja)
                    {
                        if (item is not null)
                        {
                            hash = hash ^ (397 * item.GetHashCode());
                        }
                    }
                }

                if (Detalle is not null)
                {
                    foreach (var item in Detalle)
                    {
                        if (item is not null)
                        {
                            hash = hash ^ (397 * item.GetHashCode());
                        }
                    }
                }

                return hash;
            }
        }
    }

    /// <summary>
    /// Has the same structure and rules as the EstadoProceso class for GetDetalleUbicacion, and its
    /// list uses the same element interface. The exact type check in Equals keeps the two classes
    /// unequal despite matching values.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetOrderById_GetOrderById_EstadoValidar_EstadoProceso
         : global::System.IEquatable<global::EvvaRex.UI.Blazor.GraphQL.GetOrderById_GetOrderById_EstadoValidar_EstadoProceso>
         , global::EvvaRex.UI.Blazor.GraphQL.IGetOrderById_GetOrderById_EstadoValidar_EstadoProceso
         , global::EvvaRex.UI.Blazor.GraphQL.IGetOrderById_GetOrderById_EstadoValidar
         , global::EvvaRex.UI.Blazor.GraphQL.IEstadoResult
    {
        public GetOrderById_GetOrderById_EstadoValidar_EstadoProceso(
            bool isValid,
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> listaInconsistencias)
        {
            IsValid = isValid;
            // The list is stored by reference, so later changes to it show up in Equals and
            // GetHashCode.
            ListaInconsistencias = listaInconsistencias;
        }

        public bool IsValid { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }

        public virtual global::System.Boolean Equals(global::EvvaRex.UI.Blazor.GraphQL.GetOrderById_GetOrderById_EstadoValidar_EstadoProceso? other)
        {
            if (other is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            return object.Equals(IsValid, other.IsValid) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(
                    ListaInconsistencias,
                    other.ListaInconsistencias);
        }

        public override bool Equals(object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((GetOrderById_GetOrderById_EstadoValidar_EstadoProceso)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;

                // IsValid false adds 397 * 0 = 0. An invalid result with an empty or null list
                // therefore hashes to plain 5.
                hash = hash ^ (397 * IsValid.GetHashCode());

                if (ListaInconsistencias is not null)
                {
                    foreach (var item in ListaInconsistencias)
                    {
                        if (item is not null)
                        {
                            hash = hash ^ (397 * item.GetHashCode());
                        }
                    }
                }

                return hash;
            }
        }
    }

    /// <summary>
    /// Represents the billing document header. Its Tickets list reuses the GetDetalleUbicacion
    /// tickets interface, so ticket objects of that shape can appear here.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetOrderById_GetOrderById_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc
         : global::System.IEquatable<global::EvvaRex.UI.Blazor.GraphQL.GetOrderById_GetOrderById_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc>
         , global::EvvaRex.UI.Blazor.GraphQL.IGetOrderById_GetOrderById_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc
         , global::EvvaRex.UI.Blazor.GraphQL.IGetOrderById_GetOrderById_DocInfo
         , global::EvvaRex.UI.Blazor.GraphQL.IMerlin_MovimientoDocumentosFacturacion_EncCore
    {
        /// <summary>
        /// strIdDocumento, datFechaDocumento and tickets may be absent. esDummie and
        /// numDocumentonumero always carry a value.
        /// </summary>
        public GetOrderById_GetOrderById_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc(
            string? strIdDocumento,
            bool esDummie,
            global::System.DateTimeOffset? datFechaDocumento,
            decimal numDocumentonumero,
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets>? tickets)
        {
            StrIdDocumento = strIdDocumento;
            EsDummie = esDummie;
            DatFechaDocumento = datFechaDocumento;
            NumDocumentonumero = numDocumentonumero;
            Tickets = tickets;
        }

        public string? StrIdDocumento { get; }

        public bool EsDummie { get; }

        public global::System.DateTimeOffset? DatFechaDocumento { get; }

        public decimal NumDocumentonumero { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets>? Tickets { get; }

        public virtual global::System.Boolean Equals(global::EvvaRex.UI.Blazor.GraphQL.GetOrderById_GetOrderById_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc? other)
        {
            if (other is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            // The date counts as equal when both sides lack a value; otherwise Nullable.Equals
            // compares the DateTimeOffset values. DateTimeOffset equality compares points in time,
            // so one instant written with two different offsets is equal. NumDocumentonumero is a
            // decimal compared by numeric value.
            return (StrIdDocumento is null && other.StrIdDocumento is null || StrIdDocumento is not null && StrIdDocumento.Equals(other.StrIdDocumento)) &&
                object.Equals(EsDummie, other.EsDummie) &&
                (!DatFechaDocumento.HasValue && !other.DatFechaDocumento.HasValue || DatFechaDocumento.HasValue && DatFechaDocumento.Equals(other.DatFechaDocumento)) &&
                object.Equals(NumDocumentonumero, other.NumDocumentonumero) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(
                    Tickets,
                    other.Tickets);
        }

        public override bool Equals(object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((GetOrderById_GetOrderById_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;

                if (StrIdDocumento is not null)
                {
                    hash = hash ^ (397 * StrIdDocumento.GetHashCode());
                }

                hash = hash ^ (397 * EsDummie.GetHashCode());

                // A missing date is skipped. DateTimeOffset hashes from its UTC time, so equal
                // instants with different offsets hash alike, consistent with Equals.
                if (DatFechaDocumento.HasValue)
                {
                    hash = hash ^ (397 * DatFechaDocumento.GetHashCode());
                }

                hash = hash ^ (397 * NumDocumentonumero.GetHashCode());

                // Tickets follow the same order-insensitive XOR over non-null items as the other
                // lists, and a null list adds nothing.
                if (Tickets is not null)
                {
                    foreach (var item in Tickets)
                    {
                        if (item is not null)
                        {
                            hash = hash ^ (397 * item.GetHashCode());
                        }
                    }
                }

                return hash;
            }
        }
    }

    /// <summary>
    /// Holds four scalar values from EncAux; only IntIdEstadoPedido may be absent.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetOrderById_GetOrderById_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc
         : global::System.IEquatable<global::EvvaRex.UI.Blazor.GraphQL.GetOrderById_GetOrderById_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc>
         , global::EvvaRex.UI.Blazor.GraphQL.IGetOrderById_GetOrderById_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc
         , global::EvvaRex.UI.Blazor.GraphQL.IGetOrderById_GetOrderById_EncAux
         , global::EvvaRex.UI.Blazor.GraphQL.IMerlin_MovimientoDocumentos_Pedidos_EncCore
    {
        public GetOrderById_GetOrderById_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc(
            int intIdModeloCaptura,
            short? intIdEstadoPedido,
            int idFlujoDetalle,
            bool aprobado)
        {
            IntIdModeloCaptura = intIdModeloCaptura;
            IntIdEstadoPedido = intIdEstadoPedido;
            IdFlujoDetalle = idFlujoDetalle;
            Aprobado = aprobado;
        }

        public int IntIdModeloCaptura { get; }

        public short? IntIdEstadoPedido { get; }

        public int IdFlujoDetalle { get; }

        public bool Aprobado { get; }

        public virtual global::System.Boolean Equals(global::EvvaRex.UI.Blazor.GraphQL.GetOrderById_GetOrderById_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc? other)
        {
            if (other is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            // All four values go through object.Equals. Boxing a short? without a value yields
            // null, so two absent IntIdEstadoPedido values are equal, and an absent one never
            // equals a present one, 0 included.
            return object.Equals(IntIdModeloCaptura, other.IntIdModeloCaptura) &&
                object.Equals(IntIdEstadoPedido, other.IntIdEstadoPedido) &&
                object.Equals(IdFlujoDetalle, other.IdFlujoDetalle) &&
                object.Equals(Aprobado, other.Aprobado);
        }

        public override bool Equals(object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((GetOrderById_GetOrderById_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;

                hash = hash ^ (397 * IntIdModeloCaptura.GetHashCode());

                // An absent state adds nothing. A present 0 hashes to 0 and also adds 397 * 0 = 0,
                // so the two cases hash alike while Equals still separates them.
                if (IntIdEstadoPedido is not null)
                {
                    hash = hash ^ (397 * IntIdEstadoPedido.GetHashCode());
                }

                hash = hash ^ (397 * IdFlujoDetalle.GetHashCode());

                // Aprobado true adds 397 and false adds 0, following the bool hash of 1 or 0.
                hash = hash ^ (397 * Aprobado.GetHashCode());
                return hash;
            }
        }
    }
}
