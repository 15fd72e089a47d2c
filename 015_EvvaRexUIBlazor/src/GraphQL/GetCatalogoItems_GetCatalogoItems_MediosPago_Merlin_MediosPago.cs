/*
 * Represents one payment method as an immutable set of flags, ids and optional strings, with
 * value-based equality. The constructor sets fourteen values: two optional strings, one nullable
 * integer, and otherwise booleans and integers. The typed Equals compares every field in
 * declaration order. The object overload adds the null, reference and exact-type checks and then
 * delegates. GetHashCode combines the same fields, skipping null ones.
 */
using System;
using StrawberryShake;
using System.Text.Json;
using System.Runtime.CompilerServices;

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Callers typed to either interface get this same instance and its equality behaviour.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetCatalogoItems_GetCatalogoItems_MediosPago_Merlin_MediosPago 
        : global::System.IEquatable<GetCatalogoItems_GetCatalogoItems_MediosPago_Merlin_MediosPago>
        , IGetCatalogoItems_GetCatalogoItems_MediosPago_Merlin_MediosPago
        , IGetCatalogoItems_GetCatalogoItems_MediosPago
    {
        /// <summary>
        /// Values are stored as given. StrDescripcionMedioPago, StrCodigoBanco and
        /// IdCajaPredeterminada may be null, and the remaining fields always carry a value.
        /// </summary>
        public GetCatalogoItems_GetCatalogoItems_MediosPago_Merlin_MediosPago(
            global::System.Int32 intIdmedioPago,
            global::System.String? strDescripcionMedioPago,
            global::System.Boolean bitDebito,
            global::System.Boolean bitCredito,
            global::System.Boolean bitEfectivo,
            global::System.Boolean bitCheque,
            global::System.Boolean bitConsignacion,
            global::System.Boolean bitCapturaBanco,
            global::System.String? strCodigoBanco,
            global::System.Boolean bitCapturaDetalle,
            global::System.Boolean bitTieneDenominaciones,
            global::System.Int32 intOrdenPos,
            global::System.Boolean activo,
            global::System.Int32? idCajaPredeterminada)
        {
            IntIdmedioPago = intIdmedioPago;
            StrDescripcionMedioPago = strDescripcionMedioPago;
            BitDebito = bitDebito;
            BitCredito = bitCredito;
            BitEfectivo = bitEfectivo;
            BitCheque = bitCheque;
            BitConsignacion = bitConsignacion;
            BitCapturaBanco = bitCapturaBanco;
            StrCodigoBanco = strCodigoBanco;
            BitCapturaDetalle = bitCapturaDetalle;
            BitTieneDenominaciones = bitTieneDenominaciones;
            IntOrdenPos = intOrdenPos;
            Activo = activo;
            IdCajaPredeterminada = idCajaPredeterminada;
        }

        public global::System.Int32 IntIdmedioPago { get; }

        public global::System.String? StrDescripcionMedioPago { get; }

        public global::System.Boolean BitDebito { get; }

        public global::System.Boolean BitCredito { get; }

        public global::System.Boolean BitEfectivo { get; }

        public global::System.Boolean BitCheque { get; }

        public global::System.Boolean BitConsignacion { get; }

        public global::System.Boolean BitCapturaBanco { get; }

        public global::System.String? StrCodigoBanco { get; }

        public global::System.Boolean BitCapturaDetalle { get; }

        public global::System.Boolean BitTieneDenominaciones { get; }

        public global::System.Int32 IntOrdenPos { get; }

        public global::System.Boolean Activo { get; }

        /// <summary>
        /// Null here is a distinct state from 0: object.Equals treats null and a boxed 0 as
        /// unequal.
        /// </summary>
        public global::System.Int32? IdCajaPredeterminada { get; }

        public virtual global::System.Boolean Equals(global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItems_GetCatalogoItems_MediosPago_Merlin_MediosPago? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // An instance of a derived type is never equal to this one, even with matching fields.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // Fields are checked in declaration order, and the chain stops at the first
            // difference. The booleans and integers are boxed and compared by value. The two
            // strings compare ordinally, with two nulls counting as equal. IdCajaPredeterminada
            // equals only an identical value or null on both sides.
            return object.Equals(IntIdmedioPago, other.IntIdmedioPago) && (StrDescripcionMedioPago == null && other.StrDescripcionMedioPago == null || StrDescripcionMedioPago != null && StrDescripcionMedioPago.Equals(other.StrDescripcionMedioPago)) && object.Equals(BitDebito, other.BitDebito) && object.Equals(BitCredito, other.BitCredito) && object.Equals(BitEfectivo, other.BitEfectivo) && object.Equals(BitCheque, other.BitCheque) && object.Equals(BitConsignacion, other.BitConsignacion) && object.Equals(BitCapturaBanco, other.BitCapturaBanco) && (StrCodigoBanco == null && other.StrCodigoBanco == null || StrCodigoBanco != null && StrCodigoBanco.Equals(other.StrCodigoBanco)) && object.Equals(BitCapturaDetalle, other.BitCapturaDetalle) && object.Equals(BitTieneDenominaciones, other.BitTieneDenominaciones) && object.Equals(IntOrdenPos, other.IntOrdenPos) && object.Equals(Activo, other.Activo) && object.Equals(IdCajaPredeterminada, other.IdCajaPredeterminada);
        }

        public override global::System.Boolean Equals(object? obj)
        {
            if (obj is null)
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

            return Equals((global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItems_GetCatalogoItems_MediosPago_Merlin_MediosPago)obj);
        }

        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                // Boolean.GetHashCode is 1 for true and 0 for false, so each true flag adds 397
                // and each false flag adds nothing. Under XOR, two true flags cancel. BitDebito
                // and BitCredito both true give 397 ^ 397 = 0, the same contribution as both
                // false, although Equals still tells those cases apart.
                var hashCode = 5;
                hashCode ^= 397 * IntIdmedioPago.GetHashCode();
                if (StrDescripcionMedioPago is not null) hashCode ^= 397 * StrDescripcionMedioPago.GetHashCode();
                hashCode ^= 397 * BitDebito.GetHashCode();
                hashCode ^= 397 * BitCredito.GetHashCode();
                hashCode ^= 397 * BitEfectivo.GetHashCode();
                hashCode ^= 397 * BitCheque.GetHashCode();
                hashCode ^= 397 * BitConsignacion.GetHashCode();
                hashCode ^= 397 * BitCapturaBanco.GetHashCode();
                if (StrCodigoBanco is not null) hashCode ^= 397 * StrCodigoBanco.GetHashCode();
                hashCode ^= 397 * BitCapturaDetalle.GetHashCode();
                hashCode ^= 397 * BitTieneDenominaciones.GetHashCode();
                hashCode ^= 397 * IntOrdenPos.GetHashCode();
                hashCode ^= 397 * Activo.GetHashCode();
                // A null IdCajaPredeterminada is skipped. A value of 0 also contributes 397 * 0 =
                // 0, so null and 0 hash alike even though Equals separates them.
                if (IdCajaPredeterminada is not null) hashCode ^= 397 * IdCajaPredeterminada.GetHashCode();
                return hashCode;
            }
        }
    }
}
