/*
 * Six immutable classes, one per nested object, each carry the values of one object inside a
 * result read from a GraphQL service through the StrawberryShake client library. Each class takes
 * all its values in its constructor and exposes them through get-only properties, so an instance
 * never changes after construction. Value equality compares fields in declaration order and stops
 * at the first mismatch. A matching hash code XORs each field's hash, multiplied by 397, into a
 * seed of 5. Nested objects and lists are typed by interfaces, so their part of equality and
 * hashing depends on whatever implementation the caller passes in.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using Microsoft.Extensions.DependencyInjection;
using StrawberryShake;
using StrawberryShake.Transport.Http;
using StrawberryShake.Transport.WebSockets;

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Holds eighteen values for one MediosPago entry under MovimientoCaja, through the
    /// IGetOrderById_GetOrderById_MovimientoCaja_Merlin_MediosPago interface. Two instances are
    /// equal when every one of the eighteen values matches, whichever objects they are.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetOrderById_GetOrderById_MovimientoCaja_Merlin_MediosPago : global::System.IEquatable<global::EvvaRex.UI.Blazor.GraphQL.GetOrderById_GetOrderById_MovimientoCaja_Merlin_MediosPago>, global::EvvaRex.UI.Blazor.GraphQL.IGetOrderById_GetOrderById_MovimientoCaja_Merlin_MediosPago
    {
        /// <summary>
        /// Stores every argument unchanged, with no range or null checks. A nullable string or a
        /// null EstadoValidar is kept as null, and EstadoValidar keeps the caller's reference
        /// rather than a copy of that object.
        /// </summary>
        public GetOrderById_GetOrderById_MovimientoCaja_Merlin_MediosPago(int intIdCaja, decimal numValor, string? strDetalle, string? strIdCr_Db, string? strIdMedioPago, string? imageSet, string? shortCut, int intIdmedioPago, string? strDescripcionMedioPago, bool bitDebito, bool bitCredito, bool bitEfectivo, bool bitCapturaDetalle, bool isValid, bool bitTieneDenominaciones, string? strDeNominaciones, int intOrdenPos, global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar? estadoValidar)
        {
            IntIdCaja = intIdCaja;
            NumValor = numValor;
            StrDetalle = strDetalle;
            StrIdCr_Db = strIdCr_Db;
            StrIdMedioPago = strIdMedioPago;
            ImageSet = imageSet;
            ShortCut = shortCut;
            IntIdmedioPago = intIdmedioPago;
            StrDescripcionMedioPago = strDescripcionMedioPago;
            BitDebito = bitDebito;
            BitCredito = bitCredito;
            BitEfectivo = bitEfectivo;
            BitCapturaDetalle = bitCapturaDetalle;
            IsValid = isValid;
            BitTieneDenominaciones = bitTieneDenominaciones;
            StrDeNominaciones = strDeNominaciones;
            IntOrdenPos = intOrdenPos;
            EstadoValidar = estadoValidar;
        }
        
        public int IntIdCaja { get; }
        
        /// <summary>
        /// Equality goes through decimal's own Equals, which compares numeric value and ignores
        /// trailing zeros, so 10.5m and 10.50m count as the same NumValor.
        /// </summary>
        public decimal NumValor { get; }
        
        public string? StrDetalle { get; }
        
        public string? StrIdCr_Db { get; }
        
        public string? StrIdMedioPago { get; }
        
        public string? ImageSet { get; }
        
        public string? ShortCut { get; }
        
        public int IntIdmedioPago { get; }
        
        public string? StrDescripcionMedioPago { get; }
        
        public bool BitDebito { get; }
        
        public bool BitCredito { get; }
        
        public bool BitEfectivo { get; }
        
        public bool BitCapturaDetalle { get; }
        
        public bool IsValid { get; }
        
        public bool BitTieneDenominaciones { get; }
        
        public string? StrDeNominaciones { get; }
        
        public int IntOrdenPos { get; }
        
        /// <summary>
        /// Typed by an interface named for the GetDetalleUbicacion path, so any implementation of
        /// it can be stored here. Equality and hashing call that object's own Equals and
        /// GetHashCode.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar? EstadoValidar { get; }
        
        /// <summary>
        /// Checks run cheapest first: null, then the same reference, then the exact runtime type,
        /// and only then each field. The &amp;&amp; chain returns false at the first field that
        /// differs, so later fields are not read.
        /// </summary>
        public virtual global::System.Boolean Equals(global::EvvaRex.UI.Blazor.GraphQL.GetOrderById_GetOrderById_MovimientoCaja_Merlin_MediosPago? other)
        {
            if (other == null)
            {
                return false;
            }
        
            if (ReferenceEquals(this, other))
            {
                return true;
            }
        
            // Requires exactly the same runtime type rather than an is-check, so an instance of a
            // derived class never equals an instance of this class, even with identical fields.
            // This keeps a.Equals(b) and b.Equals(a) in agreement.
            if (other.GetType() != GetType())
            {
                return false;
            }
        
            // Value-type fields go through Object.Equals, which boxes both sides and calls the
            // value's Equals. For each string, both null counts as equal and exactly one null as
            // unequal. Otherwise string.Equals compares ordinally and case-sensitively, so
            // "Efectivo" and "efectivo" differ.
            return global::System.Object.Equals(IntIdCaja, other.IntIdCaja) &&
                global::System.Object.Equals(NumValor, other.NumValor) &&
                (StrDetalle == null && other.StrDetalle == null || StrDetalle != null && StrDetalle.Equals(other.StrDetalle)) &&
                (StrIdCr_Db == null && other.StrIdCr_Db == null || StrIdCr_Db != null && StrIdCr_Db.Equals(other.StrIdCr_Db)) &&
                (StrIdMedioPago == null && other.StrIdMedioPago == null || StrIdMedioPago != null && StrIdMedioPago.Equals(other.StrIdMedioPago)) &&
                (ImageSet == null && other.ImageSet == null || ImageSet != null && ImageSet.Equals(other.ImageSet)) &&
                (ShortCut == null && other.ShortCut == null || ShortCut != null && ShortCut.Equals(other.ShortCut)) &&
                global::System.Object.Equals(IntIdmedioPago, other.IntIdmedioPago) &&
                (StrDescripcionMedioPago == null && other.StrDescripcionMedioPago == null || StrDescripcionMedioPago != null && StrDescripcionMedioPago.Equals(other.StrDescripcionMedioPago)) &&
                global::System.Object.Equals(BitDebito, other.BitDebito) &&
                global::System.Object.Equals(BitCredito, other.BitCredito) &&
                global::System.Object.Equals(BitEfectivo, other.BitEfectivo) &&
                global::System.Object.Equals(BitCapturaDetalle, other.BitCapturaDetalle) &&
                global::System.Object.Equals(IsValid, other.IsValid) &&
                global::System.Object.Equals(BitTieneDenominaciones, other.BitTieneDenominaciones) &&
                (StrDeNominaciones == null && other.StrDeNominaciones == null || StrDeNominaciones != null && StrDeNominaciones.Equals(other.StrDeNominaciones)) &&
                global::System.Object.Equals(IntOrdenPos, other.IntOrdenPos) &&
                (EstadoValidar == null && other.EstadoValidar == null || EstadoValidar != null && EstadoValidar.Equals(other.EstadoValidar));
        }
        
        /// <summary>
        /// Repeats the three guards so that any object can be passed in. Once GetType has matched,
        /// the cast cannot fail, and the field comparison is left to the typed overload.
        /// </summary>
        public override global::System.Boolean Equals(global::System.Object? obj)
        {
            if (obj == null)
            {
                return false;
            }
        
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
        
            if (obj.GetType() != GetType())
            {
                return false;
            }
        
            return Equals((global::EvvaRex.UI.Blazor.GraphQL.GetOrderById_GetOrderById_MovimientoCaja_Merlin_MediosPago)obj);
        }
        
        /// <summary>
        /// Starts from 5 and XORs in 397 times each field's hash. For example, IntIdCaja = 3 gives
        /// 397 * 3 = 1191, and 5 ^ 1191 = 1186. Equal instances always give equal hashes, but equal
        /// hashes do not prove equality, so hashed lookups still call Equals.
        /// </summary>
        public override global::System.Int32 GetHashCode()
        {
            global::System.Int32 hashCode = 5;
        
            hashCode ^= 397 * IntIdCaja.GetHashCode();
        
            hashCode ^= 397 * NumValor.GetHashCode();
        
            // A null string adds nothing to the hash. Two instances whose StrDetalle are both null
            // are equal under Equals, so they still get the same hash.
            if (StrDetalle != null)
            {
                hashCode ^= 397 * StrDetalle.GetHashCode();
            }
        
            if (StrIdCr_Db != null)
            {
                hashCode ^= 397 * StrIdCr_Db.GetHashCode();
            }
        
            if (StrIdMedioPago != null)
            {
                hashCode ^= 397 * StrIdMedioPago.GetHashCode();
            }
        
            if (ImageSet != null)
            {
                hashCode ^= 397 * ImageSet.GetHashCode();
            }
        
            if (ShortCut != null)
            {
                hashCode ^= 397 * ShortCut.GetHashCode();
            }
        
            hashCode ^= 397 * IntIdmedioPago.GetHashCode();
        
            if (StrDescripcionMedioPago != null)
            {
                hashCode ^= 397 * StrDescripcionMedioPago.GetHashCode();
            }
        
            // bool hashes to 1 for true and 0 for false, so a false flag adds nothing. Two true
            // flags each add 397 and cancel under XOR (397 ^ 397 = 0), so the hash matches the one
            // with both flags false. Equals still tells these instances apart.
            hashCode ^= 397 * BitDebito.GetHashCode();
        
            hashCode ^= 397 * BitCredito.GetHashCode();
        
            hashCode ^= 397 * BitEfectivo.GetHashCode();
        
            hashCode ^= 397 * BitCapturaDetalle.GetHashCode();
        
            hashCode ^= 397 * IsValid.GetHashCode();
        
            hashCode ^= 397 * BitTieneDenominaciones.GetHashCode();
        
            if (StrDeNominaciones != null)
            {
                hashCode ^= 397 * StrDeNominaciones.GetHashCode();
            }
        
            hashCode ^= 397 * IntOrdenPos.GetHashCode();
        
            // The interface-typed value adds its own hash only when present. Its GetHashCode must
            // agree with its Equals for this class's hash to stay consistent.
            if (EstadoValidar != null)
            {
                hashCode ^= 397 * EstadoValidar.GetHashCode();
            }
        
            // The hash is fixed for the life of the instance, because no property can be
            // reassigned. It can only change if a referenced nested object changes its own hash.
            return hashCode;
        }
    }
}
namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Holds one DocumentoDetalleBase line of Detalle: ids, quantities, discount flags, two nested
    /// lists and a validation state. Equality covers all fifteen values, including the list
    /// contents.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetOrderById_GetOrderById_Detalle_DocumentoDetalleBase : global::System.IEquatable<global::EvvaRex.UI.Blazor.GraphQL.GetOrderById_GetOrderById_Detalle_DocumentoDetalleBase>, global::EvvaRex.UI.Blazor.GraphQL.IGetOrderById_GetOrderById_Detalle_DocumentoDetalleBase
    {
        /// <summary>
        /// Keeps both lists as the references passed in. If the caller later changes the underlying
        /// collection, this instance's equality and hash change with it.
        /// </summary>
        public GetOrderById_GetOrderById_Detalle_DocumentoDetalleBase(decimal numIdTransaccion, string? strIdDocumento, decimal numIdConcepto, decimal? numIdtransaccionParent, string? strDescripcionConcepto, string? strObservacionConcepto, decimal? numCantidadDigitada, decimal numCantidad, int? intIdGrupoCondiciones, bool bitPermiteDesctoComercial, bool bitDescuentoComercialManual, global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion>? detalleProduccion, global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones>? condiciones, bool isValid, global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar? estadoValidar)
        {
            NumIdTransaccion = numIdTransaccion;
            StrIdDocumento = strIdDocumento;
            NumIdConcepto = numIdConcepto;
            NumIdtransaccionParent = numIdtransaccionParent;
            StrDescripcionConcepto = strDescripcionConcepto;
            StrObservacionConcepto = strObservacionConcepto;
            NumCantidadDigitada = numCantidadDigitada;
            NumCantidad = numCantidad;
            IntIdGrupoCondiciones = intIdGrupoCondiciones;
            BitPermiteDesctoComercial = bitPermiteDesctoComercial;
            BitDescuentoComercialManual = bitDescuentoComercialManual;
            DetalleProduccion = detalleProduccion;
            Condiciones = condiciones;
            IsValid = isValid;
            EstadoValidar = estadoValidar;
        }
        
        public decimal NumIdTransaccion { get; }
        
        public string? StrIdDocumento { get; }
        
        public decimal NumIdConcepto { get; }
        
        /// <summary>
        /// Null here means no value. Object.Equals treats two null values as equal and null against
        /// a value as unequal, and the hash skips it.
        /// </summary>
        public decimal? NumIdtransaccionParent { get; }
        
        public string? StrDescripcionConcepto { get; }
        
        public string? StrObservacionConcepto { get; }
        
        /// <summary>
        /// Kept apart from NumCantidad, which is not nullable, so this value can be absent while
        /// NumCantidad always carries a number.
        /// </summary>
        public decimal? NumCantidadDigitada { get; }
        
        public decimal NumCantidad { get; }
        
        public int? IntIdGrupoCondiciones { get; }
        
        public bool BitPermiteDesctoComercial { get; }
        
        public bool BitDescuentoComercialManual { get; }
        
        /// <summary>
        /// A nullable read-only list of interface-typed items. The list is compared item by item in
        /// Equals and folded item by item into the hash.
        /// </summary>
        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion>? DetalleProduccion { get; }
        
        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones>? Condiciones { get; }
        
        public bool IsValid { get; }
        
        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar? EstadoValidar { get; }
        
        /// <summary>
        /// Same guard order as the other typed Equals overloads: null, then the same reference,
        /// then the exact runtime type, then each field with a stop at the first mismatch.
        /// </summary>
        public virtual global::System.Boolean Equals(global::EvvaRex.UI.Blazor.GraphQL.GetOrderById_GetOrderById_Detalle_DocumentoDetalleBase? other)
        {
            if (other == null)
            {
                return false;
            }
        
            if (ReferenceEquals(this, other))
            {
                return true;
            }
        
            if (other.GetType() != GetType())
            {
                return false;
            }
        
            // Both lists are compared with StrawberryShake's ComparisonHelper.SequenceEqual, so
            // two separately built lists with matching items can be equal. Scalars use
            // Object.Equals, and strings use the null-aware ordinal check.
            return global::System.Object.Equals(NumIdTransaccion, other.NumIdTransaccion) &&
                (StrIdDocumento == null && other.StrIdDocumento == null || StrIdDocumento != null && StrIdDocumento.Equals(other.StrIdDocumento)) &&
                global::System.Object.Equals(NumIdConcepto, other.NumIdConcepto) &&
                global::System.Object.Equals(NumIdtransaccionParent, other.NumIdtransaccionParent) &&
                (StrDescripcionConcepto == null && other.StrDescripcionConcepto == null || StrDescripcionConcepto != null && StrDescripcionConcepto.Equals(other.StrDescripcionConcepto)) &&
                (StrObservacionConcepto == null && other.StrObservacionConcepto == null || StrObservacionConcepto != null && StrObservacionConcepto.Equals(other.StrObservacionConcepto)) &&
                global::System.Object.Equals(NumCantidadDigitada, other.NumCantidadDigitada) &&
                global::System.Object.Equals(NumCantidad, other.NumCantidad) &&
                global::System.Object.Equals(IntIdGrupoCondiciones, other.IntIdGrupoCondiciones) &&
                global::System.Object.Equals(BitPermiteDesctoComercial, other.BitPermiteDesctoComercial) &&
                global::System.Object.Equals(BitDescuentoComercialManual, other.BitDescuentoComercialManual) &&
                StrawberryShake.Internal.ComparisonHelper.SequenceEqual<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion>(DetalleProduccion, other.DetalleProduccion) &&
                StrawberryShake.Internal.ComparisonHelper.SequenceEqual<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones>(Condiciones, other.Condiciones) &&
                global::System.Object.Equals(IsValid, other.IsValid) &&
                (EstadoValidar == null && other.EstadoValidar == null || EstadoValidar != null && EstadoValidar.Equals(other.EstadoValidar));
        }
        
        /// <summary>
        /// Accepts any object and filters out null and other types before casting. The cast only
        /// runs once GetType has matched, so it cannot throw.
        /// </summary>
        public override global::System.Boolean Equals(global::System.Object? obj)
        {
            if (obj == null)
            {
                return false;
            }
        
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
        
            if (obj.GetType() != GetType())
            {
                return false;
            }
        
            return Equals((global::EvvaRex.UI.Blazor.GraphQL.GetOrderById_GetOrderById_Detalle_DocumentoDetalleBase)obj);
        }
        
        /// <summary>
        /// Uses the same seed of 5 and the same 397 multiplier as the other classes. Nullable
        /// values and lists only add to the hash when they hold something.
        /// </summary>
        public override global::System.Int32 GetHashCode()
        {
            global::System.Int32 hashCode = 5;
        
            hashCode ^= 397 * NumIdTransaccion.GetHashCode();
        
            if (StrIdDocumento != null)
            {
                hashCode ^= 397 * StrIdDocumento.GetHashCode();
            }
        
            hashCode ^= 397 * NumIdConcepto.GetHashCode();
        
            // HasValue skips an absent NumIdtransaccionParent. Its hash contribution is then the
            // same as for another instance whose value is also absent, which matches Equals
            // treating two nulls as equal.
            if (NumIdtransaccionParent.HasValue)
            {
                hashCode ^= 397 * NumIdtransaccionParent.GetHashCode();
            }
        
            if (StrDescripcionConcepto != null)
            {
                hashCode ^= 397 * StrDescripcionConcepto.GetHashCode();
            }
        
            if (StrObservacionConcepto != null)
            {
                hashCode ^= 397 * StrObservacionConcepto.GetHashCode();
            }
        
            if (NumCantidadDigitada.HasValue)
            {
                hashCode ^= 397 * NumCantidadDigitada.GetHashCode();
            }
        
            hashCode ^= 397 * NumCantidad.GetHashCode();
        
            if (IntIdGrupoCondiciones.HasValue)
            {
                hashCode ^= 397 * IntIdGrupoCondiciones.GetHashCode();
            }
        
            hashCode ^= 397 * BitPermiteDesctoComercial.GetHashCode();
        
            hashCode ^= 397 * BitDescuentoComercialManual.GetHashCode();
        
            // Each non-null item's hash is XORed in, and null items are skipped. Because XOR
            // ignores order, the lists [a, b] and [b, a] give the same hash, and a null list and
            // an empty list both add nothing. Equals still compares the sequences.
            if (DetalleProduccion != null)
            {
                foreach (var item_1 in DetalleProduccion)
                {
                    if (item_1 != null)
                    {
                    hashCode ^= 397 * item_1.GetHashCode();
                    }
                }
            }
        
            // Condiciones is folded in the same way as DetalleProduccion. Its items are XORed into
            // the same running value, so neither list's share can be told apart in the result.
            if (Condiciones != null)
            {
                foreach (var item_2 in Condiciones)
                {
                    if (item_2 != null)
                    {
                    hashCode ^= 397 * item_2.GetHashCode();
                    }
                }
            }
        
            // IsValid is hashed after both lists. XOR gives the same result whatever the order, so
            // this placement does not change the final value.
            hashCode ^= 397 * IsValid.GetHashCode();
        
            if (EstadoValidar != null)
            {
                hashCode ^= 397 * EstadoValidar.GetHashCode();
            }
        
            return hashCode;
        }
    }
}
namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Holds one inconsistency entry: a text, an int ErrorCode and a TipoInconsistencia value.
    /// Equality needs all three to match.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetOrderById_GetOrderById_EstadoValidar_ListaInconsistencias_InfoEstado : global::System.IEquatable<global::EvvaRex.UI.Blazor.GraphQL.GetOrderById_GetOrderById_EstadoValidar_ListaInconsistencias_InfoEstado>, global::EvvaRex.UI.Blazor.GraphQL.IGetOrderById_GetOrderById_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        /// <summary>
        /// Stores the three arguments as given. Descripcion may be null, and the other two are
        /// always supplied.
        /// </summary>
        public GetOrderById_GetOrderById_EstadoValidar_ListaInconsistencias_InfoEstado(string? descripcion, int errorCode, global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia tipo)
        {
            Descripcion = descripcion;
            ErrorCode = errorCode;
            Tipo = tipo;
        }
        
        public string? Descripcion { get; }
        
        public int ErrorCode { get; }
        
        /// <summary>
        /// Compared and hashed with no null guard, unlike the nullable fields.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
        
        /// <summary>
        /// Same four-step check as the other classes: null, reference, exact type, then fields.
        /// Here only three fields are compared.
        /// </summary>
        public virtual global::System.Boolean Equals(global::EvvaRex.UI.Blazor.GraphQL.GetOrderById_GetOrderById_EstadoValidar_ListaInconsistencias_InfoEstado? other)
        {
            if (other == null)
            {
                return false;
            }
        
            if (ReferenceEquals(this, other))
            {
                return true;
            }
        
            if (other.GetType() != GetType())
            {
                return false;
            }
        
            // Descripcion is compared ordinally with the null-aware pattern, and ErrorCode through
            // Object.Equals. Tipo calls its own Equals directly.
            return (Descripcion == null && other.Descripcion == null || Descripcion != null && Descripcion.Equals(other.Descripcion)) &&
                global::System.Object.Equals(ErrorCode, other.ErrorCode) &&
                Tipo.Equals(other.Tipo);
        }
        
        public override global::System.Boolean Equals(global::System.Object? obj)
        {
            if (obj == null)
            {
                return false;
            }
        
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
        
            if (obj.GetType() != GetType())
            {
                return false;
            }
        
            return Equals((global::EvvaRex.UI.Blazor.GraphQL.GetOrderById_GetOrderById_EstadoValidar_ListaInconsistencias_InfoEstado)obj);
        }
        
        /// <summary>
        /// Example: Descripcion null and ErrorCode 0 give 5 ^ 0, which is still 5, because the null
        /// string is skipped and 0 * 397 is 0. Only Tipo's hash times 397 then changes the value.
        /// </summary>
        public override global::System.Int32 GetHashCode()
        {
            global::System.Int32 hashCode = 5;
        
            if (Descripcion != null)
            {
                hashCode ^= 397 * Descripcion.GetHashCode();
            }
        
            hashCode ^= 397 * ErrorCode.GetHashCode();
        
            hashCode ^= 397 * Tipo.GetHashCode();
        
            return hashCode;
        }
    }
}
namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Holds one AuthorizeRequest under DocInfo Tickets: a SecurityFlags value, several optional
    /// strings, two interface-typed nested objects, a supervision flag and a decimal TicketId.
    /// Equality compares all nine values.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetOrderById_GetOrderById_DocInfo_Tickets_AuthorizeRequest : global::System.IEquatable<global::EvvaRex.UI.Blazor.GraphQL.GetOrderById_GetOrderById_DocInfo_Tickets_AuthorizeRequest>, global::EvvaRex.UI.Blazor.GraphQL.IGetOrderById_GetOrderById_DocInfo_Tickets_AuthorizeRequest
    {
        /// <summary>
        /// TicketId is the last parameter but is stored like the rest. All nullable arguments are
        /// kept as passed, with no checks.
        /// </summary>
        public GetOrderById_GetOrderById_DocInfo_Tickets_AuthorizeRequest(global::EvvaRex.UI.Blazor.GraphQL.SecurityFlags authorizeTask, string? supervisorPassword, string? requestId, global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo? securityTaskInfo, string? logDetail, string? permission, bool isSupervisionRequired, global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar? estadoValidar, decimal ticketId)
        {
            AuthorizeTask = authorizeTask;
            SupervisorPassword = supervisorPassword;
            RequestId = requestId;
            SecurityTaskInfo = securityTaskInfo;
            LogDetail = logDetail;
            Permission = permission;
            IsSupervisionRequired = isSupervisionRequired;
            EstadoValidar = estadoValidar;
            TicketId = ticketId;
        }
        
        /// <summary>
        /// Compared first in Equals through its own Equals, and hashed with no null guard.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.SecurityFlags AuthorizeTask { get; }
        
        public string? SupervisorPassword { get; }
        
        public string? RequestId { get; }
        
        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo? SecurityTaskInfo { get; }
        
        public string? LogDetail { get; }
        
        public string? Permission { get; }
        
        public bool IsSupervisionRequired { get; }
        
        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar? EstadoValidar { get; }
        
        /// <summary>
        /// A decimal, so TicketId 7m and 7.00m compare equal and hash alike.
        /// </summary>
        public decimal TicketId { get; }
        
        /// <summary>
        /// Guards first: null, then the same reference, then the exact runtime type. It then
        /// compares all nine values in declaration order.
        /// </summary>
        public virtual global::System.Boolean Equals(global::EvvaRex.UI.Blazor.GraphQL.GetOrderById_GetOrderById_DocInfo_Tickets_AuthorizeRequest? other)
        {
            if (other == null)
            {
                return false;
            }
        
            if (ReferenceEquals(this, other))
            {
                return true;
            }
        
            if (other.GetType() != GetType())
            {
                return false;
            }
        
            // Every string, SupervisorPassword included, uses the null-aware ordinal check. The
            // two nested objects defer to their own Equals, and IsSupervisionRequired and TicketId
            // go through Object.Equals.
            return AuthorizeTask.Equals(other.AuthorizeTask) &&
                (SupervisorPassword == null && other.SupervisorPassword == null || SupervisorPassword != null && SupervisorPassword.Equals(other.SupervisorPassword)) &&
                (RequestId == null && other.RequestId == null || RequestId != null && RequestId.Equals(other.RequestId)) &&
                (SecurityTaskInfo == null && other.SecurityTaskInfo == null || SecurityTaskInfo != null && SecurityTaskInfo.Equals(other.SecurityTaskInfo)) &&
                (LogDetail == null && other.LogDetail == null || LogDetail != null && LogDetail.Equals(other.LogDetail)) &&
                (Permission == null && other.Permission == null || Permission != null && Permission.Equals(other.Permission)) &&
                global::System.Object.Equals(IsSupervisionRequired, other.IsSupervisionRequired) &&
                (EstadoValidar == null && other.EstadoValidar == null || EstadoValidar != null && EstadoValidar.Equals(other.EstadoValidar)) &&
                global::System.Object.Equals(TicketId, other.TicketId);
        }
        
        /// <summary>
        /// Same null, reference and runtime-type guards as the typed overload, then a cast that
        /// cannot fail because the types already match.
        /// </summary>
        public override global::System.Boolean Equals(global::System.Object? obj)
        {
            if (obj == null)
            {
                return false;
            }
        
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
        
            if (obj.GetType() != GetType())
            {
                return false;
            }
        
            return Equals((global::EvvaRex.UI.Blazor.GraphQL.GetOrderById_GetOrderById_DocInfo_Tickets_AuthorizeRequest)obj);
        }
        
        /// <summary>
        /// Folds all nine values into a seed of 5, each multiplied by 397. The five optional
        /// strings and the two nested objects are skipped when null.
        /// </summary>
        public override global::System.Int32 GetHashCode()
        {
            global::System.Int32 hashCode = 5;
        
            hashCode ^= 397 * AuthorizeTask.GetHashCode();
        
            if (SupervisorPassword != null)
            {
                hashCode ^= 397 * SupervisorPassword.GetHashCode();
            }
        
            if (RequestId != null)
            {
                hashCode ^= 397 * RequestId.GetHashCode();
            }
        
            // The nested SecurityTaskInfo adds its own hash only when present, so this hash
            // depends on that implementation's GetHashCode.
            if (SecurityTaskInfo != null)
            {
                hashCode ^= 397 * SecurityTaskInfo.GetHashCode();
            }
        
            if (LogDetail != null)
            {
                hashCode ^= 397 * LogDetail.GetHashCode();
            }
        
            if (Permission != null)
            {
                hashCode ^= 397 * Permission.GetHashCode();
            }
        
            // A false IsSupervisionRequired adds 0, and a true one adds 397.
            hashCode ^= 397 * IsSupervisionRequired.GetHashCode();
        
            if (EstadoValidar != null)
            {
                hashCode ^= 397 * EstadoValidar.GetHashCode();
            }
        
            hashCode ^= 397 * TicketId.GetHashCode();
        
            return hashCode;
        }
    }
}
namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Holds a validity flag and an optional list of inconsistency entries. Two instances are equal
    /// when the flags match and the lists match item by item.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetOrderById_GetOrderById_MovimientoCaja_EstadoValidar_EstadoProceso : global::System.IEquatable<global::EvvaRex.UI.Blazor.GraphQL.GetOrderById_GetOrderById_MovimientoCaja_EstadoValidar_EstadoProceso>, global::EvvaRex.UI.Blazor.GraphQL.IGetOrderById_GetOrderById_MovimientoCaja_EstadoValidar_EstadoProceso
    {
        /// <summary>
        /// Keeps the caller's list reference, so later changes to the underlying collection show up
        /// in this instance's Equals and GetHashCode.
        /// </summary>
        public GetOrderById_GetOrderById_MovimientoCaja_EstadoValidar_EstadoProceso(bool isValid, global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>? listaInconsistencias)
        {
            IsValid = isValid;
            ListaInconsistencias = listaInconsistencias;
        }
        
        public bool IsValid { get; }
        
        /// <summary>
        /// Items are typed by an interface from the GetDetalleUbicacion path, so each item's
        /// equality and hash come from its own implementation.
        /// </summary>
        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>? ListaInconsistencias { get; }
        
        /// <summary>
        /// After the null, reference and exact-type guards, only two comparisons remain: the flag,
        /// then the list.
        /// </summary>
        public virtual global::System.Boolean Equals(global::EvvaRex.UI.Blazor.GraphQL.GetOrderById_GetOrderById_MovimientoCaja_EstadoValidar_EstadoProceso? other)
        {
            if (other == null)
            {
                return false;
            }
        
            if (ReferenceEquals(this, other))
            {
                return true;
            }
        
            if (other.GetType() != GetType())
            {
                return false;
            }
        
            // The list goes through ComparisonHelper.SequenceEqual, so distinct list objects with
            // matching items compare equal.
            return global::System.Object.Equals(IsValid, other.IsValid) &&
                StrawberryShake.Internal.ComparisonHelper.SequenceEqual<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>(ListaInconsistencias, other.ListaInconsistencias);
        }
        
        /// <summary>
        /// Filters out null and other runtime types, then casts and hands the comparison to the
        /// typed overload.
        /// </summary>
        public override global::System.Boolean Equals(global::System.Object? obj)
        {
            if (obj == null)
            {
                return false;
            }
        
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
        
            if (obj.GetType() != GetType())
            {
                return false;
            }
        
            return Equals((global::EvvaRex.UI.Blazor.GraphQL.GetOrderById_GetOrderById_MovimientoCaja_EstadoValidar_EstadoProceso)obj);
        }
        
        /// <summary>
        /// Example: IsValid false with a null list returns the seed 5 unchanged, because false
        /// hashes to 0 and a null list adds nothing.
        /// </summary>
        public override global::System.Int32 GetHashCode()
        {
            global::System.Int32 hashCode = 5;
        
            hashCode ^= 397 * IsValid.GetHashCode();
        
            if (ListaInconsistencias != null)
            {
                // Null items are skipped, and XOR makes item order irrelevant. Two equal items
                // cancel each other, since h ^ h = 0.
                foreach (var item_1 in ListaInconsistencias)
                {
                    if (item_1 != null)
                    {
                    hashCode ^= 397 * item_1.GetHashCode();
                    }
                }
            }
        
            return hashCode;
        }
    }
}
namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Holds one DocumentoDetalleBaseProduccion entry of DetalleProduccion: decimal ids, an
    /// optional nested ItemMaterial, int ids and two optional strings. Equality covers all nine
    /// values.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetOrderById_GetOrderById_Detalle_DetalleProduccion_DocumentoDetalleBaseProduccion : global::System.IEquatable<global::EvvaRex.UI.Blazor.GraphQL.GetOrderById_GetOrderById_Detalle_DetalleProduccion_DocumentoDetalleBaseProduccion>, global::EvvaRex.UI.Blazor.GraphQL.IGetOrderById_GetOrderById_Detalle_DetalleProduccion_DocumentoDetalleBaseProduccion
    {
        /// <summary>
        /// Stores the nine arguments unchanged. ItemMaterial keeps the caller's reference, and the
        /// two strings may be null.
        /// </summary>
        public GetOrderById_GetOrderById_Detalle_DetalleProduccion_DocumentoDetalleBaseProduccion(decimal numIdTransaccion, decimal numIdConcepto, decimal numIdConceptoMaterial, global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial? itemMaterial, int intIdUmConsumoEstandar, string? idProduccion, int intIdBodega, string? strIdDocumento, decimal idFichatecnica)
        {
            NumIdTransaccion = numIdTransaccion;
            NumIdConcepto = numIdConcepto;
            NumIdConceptoMaterial = numIdConceptoMaterial;
            ItemMaterial = itemMaterial;
            IntIdUmConsumoEstandar = intIdUmConsumoEstandar;
            IdProduccion = idProduccion;
            IntIdBodega = intIdBodega;
            StrIdDocumento = strIdDocumento;
            IdFichatecnica = idFichatecnica;
        }
        
        public decimal NumIdTransaccion { get; }
        
        public decimal NumIdConcepto { get; }
        
        public decimal NumIdConceptoMaterial { get; }
        
        /// <summary>
        /// The one nested object in this class. It takes part in equality and hashing through its
        /// own Equals and GetHashCode, and only when not null.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial? ItemMaterial { get; }
        
        public int IntIdUmConsumoEstandar { get; }
        
        public string? IdProduccion { get; }
        
        public int IntIdBodega { get; }
        
        public string? StrIdDocumento { get; }
        
        /// <summary>
        /// A decimal compared by numeric value, so scale differences such as 4m against 4.0m do not
        /// make instances unequal.
        /// </summary>
        public decimal IdFichatecnica { get; }
        
        /// <summary>
        /// Applies the same null, reference and exact-type guards before any field is read. A
        /// derived class therefore never equals this one.
        /// </summary>
        public virtual global::System.Boolean Equals(global::EvvaRex.UI.Blazor.GraphQL.GetOrderById_GetOrderById_Detalle_DetalleProduccion_DocumentoDetalleBaseProduccion? other)
        {
            if (other == null)
            {
                return false;
            }
        
            if (ReferenceEquals(this, other))
            {
                return true;
            }
        
            if (other.GetType() != GetType())
            {
                return false;
            }
        
            // The three decimals and two ints go through Object.Equals. IdProduccion and
            // StrIdDocumento use the ordinal, null-aware string check, and ItemMaterial defers to
            // its implementation.
            return global::System.Object.Equals(NumIdTransaccion, other.NumIdTransaccion) &&
                global::System.Object.Equals(NumIdConcepto, other.NumIdConcepto) &&
                global::System.Object.Equals(NumIdConceptoMaterial, other.NumIdConceptoMaterial) &&
                (ItemMaterial == null && other.ItemMaterial == null || ItemMaterial != null && ItemMaterial.Equals(other.ItemMaterial)) &&
                global::System.Object.Equals(IntIdUmConsumoEstandar, other.IntIdUmConsumoEstandar) &&
                (IdProduccion == null && other.IdProduccion == null || IdProduccion != null && IdProduccion.Equals(other.IdProduccion)) &&
                global::System.Object.Equals(IntIdBodega, other.IntIdBodega) &&
                (StrIdDocumento == null && other.StrIdDocumento == null || StrIdDocumento != null && StrIdDocumento.Equals(other.StrIdDocumento)) &&
                global::System.Object.Equals(IdFichatecnica, other.IdFichatecnica);
        }
        
        /// <summary>
        /// Same guards as the typed overload, then a cast that cannot fail once GetType has
        /// matched.
        /// </summary>
        public override global::System.Boolean Equals(global::System.Object? obj)
        {
            if (obj == null)
            {
                return false;
            }
        
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
        
            if (obj.GetType() != GetType())
            {
                return false;
            }
        
            return Equals((global::EvvaRex.UI.Blazor.GraphQL.GetOrderById_GetOrderById_Detalle_DetalleProduccion_DocumentoDetalleBaseProduccion)obj);
        }
        
        /// <summary>
        /// XORs 397 times each field's hash into a seed of 5, skipping ItemMaterial and the two
        /// strings when null.
        /// </summary>
        public override global::System.Int32 GetHashCode()
        {
            global::System.Int32 hashCode = 5;
        
            hashCode ^= 397 * NumIdTransaccion.GetHashCode();
        
            hashCode ^= 397 * NumIdConcepto.GetHashCode();
        
            hashCode ^= 397 * NumIdConceptoMaterial.GetHashCode();
        
            if (ItemMaterial != null)
            {
                hashCode ^= 397 * ItemMaterial.GetHashCode();
            }
        
            hashCode ^= 397 * IntIdUmConsumoEstandar.GetHashCode();
        
            if (IdProduccion != null)
            {
                hashCode ^= 397 * IdProduccion.GetHashCode();
            }
        
            hashCode ^= 397 * IntIdBodega.GetHashCode();
        
            if (StrIdDocumento != null)
            {
                hashCode ^= 397 * StrIdDocumento.GetHashCode();
            }
        
            // IdFichatecnica is always folded in because it cannot be null. A zero value still
            // adds nothing, since 0m hashes to 0.
            hashCode ^= 397 * IdFichatecnica.GetHashCode();
        
            return hashCode;
        }
    }
}
