/*
 * Holds one result object, fixed at construction. It carries scalar ids, texts, quantities and
 * flags, two read-only lists of nested objects, a validity flag and a nested validation state.
 * Equals compares scalars directly, nested objects through their own Equals, and the lists through
 * ComparisonHelper.SequenceEqual. GetHashCode folds in the same values, walking each list element
 * by element so that list contents, not list references, drive the result.
 */
namespace EvvaRex.UI.Blazor.GraphQL;

[global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
public class EditItemFromOrder_EditItemFromOrder_DocumentoDetalleBase
    : global::System.IEquatable<EditItemFromOrder_EditItemFromOrder_DocumentoDetalleBase>
    , IEditItemFromOrder_EditItemFromOrder_DocumentoDetalleBase
    , IEditItemFromOrder_EditItemFromOrder
    , IDetalleBaseCore
{
    /// <summary>
    /// Stores the two list references as passed, without copying them, and rejects no nulls. If a
    /// caller's list is mutable and later changes, this object's equality and hash change with it.
    /// </summary>
    public EditItemFromOrder_EditItemFromOrder_DocumentoDetalleBase(
            decimal numIdTransaccion,
            string strIdDocumento,
            decimal numIdConcepto,
            decimal? numIdtransaccionParent,
            string strDescripcionConcepto,
            string strObservacionConcepto,
            decimal? numCantidadDigitada,
            decimal numCantidad,
            int? intIdGrupoCondiciones,
            bool bitPermiteDesctoComercial,
            bool bitDescuentoComercialManual,
            global::System.Collections.Generic.IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion> detalleProduccion,
            global::System.Collections.Generic.IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones> condiciones,
            bool isValid,
            IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar estadoValidar)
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

    public string StrIdDocumento { get; }

    public decimal NumIdConcepto { get; }

    public decimal? NumIdtransaccionParent { get; }

    public string StrDescripcionConcepto { get; }

    public string StrObservacionConcepto { get; }

    /// <summary>
    /// Unlike NumCantidad, this value is nullable, so under Equals a missing value is distinct from
    /// zero.
    /// </summary>
    public decimal? NumCantidadDigitada { get; }

    public decimal NumCantidad { get; }

    public int? IntIdGrupoCondiciones { get; }

    public bool BitPermiteDesctoComercial { get; }

    public bool BitDescuentoComercialManual { get; }

    public global::System.Collections.Generic.IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion> DetalleProduccion { get; }

    public global::System.Collections.Generic.IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones> Condiciones { get; }

    public bool IsValid { get; }

    public IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar EstadoValidar { get; }

    /// <summary>
    /// Guards run in order: null, then the same reference, then the exact runtime type. A
    /// derived-class instance is never equal.
    /// </summary>
    public virtual bool Equals(EditItemFromOrder_EditItemFromOrder_DocumentoDetalleBase? other)
    {
        if (other is null)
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

        // Lists go through ComparisonHelper.SequenceEqual because a list's own Equals would
        // normally compare references. All other values use the null-aware pattern, and evaluation
        // stops at the first difference.
        return NumIdTransaccion.Equals(other.NumIdTransaccion) &&
            (StrIdDocumento is null && other.StrIdDocumento is null || StrIdDocumento is not null && StrIdDocumento.Equals(other.StrIdDocumento)) &&
            NumIdConcepto.Equals(other.NumIdConcepto) &&
            NumIdtransaccionParent.Equals(other.NumIdtransaccionParent) &&
            (StrDescripcionConcepto is null && other.StrDescripcionConcepto is null || StrDescripcionConcepto is not null && StrDescripcionConcepto.Equals(other.StrDescripcionConcepto)) &&
            (StrObservacionConcepto is null && other.StrObservacionConcepto is null || StrObservacionConcepto is not null && StrObservacionConcepto.Equals(other.StrObservacionConcepto)) &&
            NumCantidadDigitada.Equals(other.NumCantidadDigitada) &&
            NumCantidad.Equals(other.NumCantidad) &&
            IntIdGrupoCondiciones.Equals(other.IntIdGrupoCondiciones) &&
            BitPermiteDesctoComercial.Equals(other.BitPermiteDesctoComercial) &&
            BitDescuentoComercialManual.Equals(other.BitDescuentoComercialManual) &&
            global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(DetalleProduccion, other.DetalleProduccion) &&
            global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(Condiciones, other.Condiciones) &&
            IsValid.Equals(other.IsValid) &&
            (EstadoValidar is null && other.EstadoValidar is null || EstadoValidar is not null && EstadoValidar.Equals(other.EstadoValidar));
    }

    /// <summary>
    /// Repeats the typed overload's guards, so the cast that follows cannot fail.
    /// </summary>
    public override bool Equals(object? obj)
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

        return Equals((EditItemFromOrder_EditItemFromOrder_DocumentoDetalleBase)obj);
    }

    /// <summary>
    /// Starts at 5 and XORs in 397 times each value's hash, unchecked so the multiply may wrap.
    /// </summary>
    public override int GetHashCode()
    {
        unchecked
        {
            int hashCode = 5;
            hashCode ^= 397 * NumIdTransaccion.GetHashCode();

            if (StrIdDocumento is not null)
            {
                hashCode ^= 397 * StrIdDocumento.GetHashCode();
            }

            hashCode ^= 397 * NumIdConcepto.GetHashCode();

            if (NumIdtransaccionParent is not null)
            {
                hashCode ^= 397 * NumIdtransaccionParent.GetHashCode();
            }

            if (StrDescripcionConcepto is not null)
            {
                hashCode ^= 397 * StrDescripcionConcepto.GetHashCode();
            }

            if (StrObservacionConcepto is not null)
            {
                hashCode ^= 397 * StrObservacionConcepto.GetHashCode();
            }

            if (NumCantidadDigitada is not null)
            {
                hashCode ^= 397 * NumCantidadDigitada.GetHashCode();
            }

            hashCode ^= 397 * NumCantidad.GetHashCode();

            if (IntIdGrupoCondiciones is not null)
            {
                hashCode ^= 397 * IntIdGrupoCondiciones.GetHashCode();
            }

            hashCode ^= 397 * BitPermiteDesctoComercial.GetHashCode();
            hashCode ^= 397 * BitDescuentoComercialManual.GetHashCode();

            // Each non-null element adds its own term. A null list, an empty list and a list
            // holding only nulls therefore leave the hash the same. Reordering the elements does
            // not change it either, and Equals decides the rest.
            if (DetalleProduccion is not null)
            {
                foreach (var item in DetalleProduccion)
                {
                    if (item is not null)
                    {
                        hashCode ^= 397 * item.GetHashCode();
                    }
                }
            }

            // Condiciones is walked the same way. Its terms mix with DetalleProduccion's by XOR,
            // so the hash does not record which list an element came from.
            if (Condiciones is not null)
            {
                foreach (var item in Condiciones)
                {
                    if (item is not null)
                    {
                        hashCode ^= 397 * item.GetHashCode();
                    }
                }
            }

            // A true IsValid hashes to 1 and XORs in 397; false leaves the hash unchanged.
            hashCode ^= 397 * IsValid.GetHashCode();

            // A null EstadoValidar is skipped, matching Equals, where two null states are equal.
            if (EstadoValidar is not null)
            {
                hashCode ^= 397 * EstadoValidar.GetHashCode();
            }

            return hashCode;
        }
    }
}
