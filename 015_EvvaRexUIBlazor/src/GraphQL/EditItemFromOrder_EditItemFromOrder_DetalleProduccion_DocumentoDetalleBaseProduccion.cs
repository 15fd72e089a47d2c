/*
 * Represents one result object as an immutable set of nine values fixed by the constructor, with
 * value equality. The typed Equals compares every value, and the object overload forwards to it
 * after the same type guards. GetHashCode folds in exactly the values that Equals compares, so
 * instances that are equal by value hash alike.
 */
namespace EvvaRex.UI.Blazor.GraphQL;

[global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
public class EditItemFromOrder_EditItemFromOrder_DetalleProduccion_DocumentoDetalleBaseProduccion
    : global::System.IEquatable<EditItemFromOrder_EditItemFromOrder_DetalleProduccion_DocumentoDetalleBaseProduccion>
    , IEditItemFromOrder_EditItemFromOrder_DetalleProduccion_DocumentoDetalleBaseProduccion
    , IEditItemFromOrder_EditItemFromOrder_DetalleProduccion
    , IDetalleBaseProduccionCore
{
    /// <summary>
    /// Arguments are positional, and several neighbours share a type: three leading decimals, plus
    /// two strings and two ints further on. Swapping two of them still compiles and silently stores
    /// values in the wrong properties. No argument is validated.
    /// </summary>
    public EditItemFromOrder_EditItemFromOrder_DetalleProduccion_DocumentoDetalleBaseProduccion(
            decimal numIdTransaccion,
            decimal numIdConcepto,
            decimal numIdConceptoMaterial,
            IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial itemMaterial,
            int intIdUmConsumoEstandar,
            string idProduccion,
            int intIdBodega,
            string strIdDocumento,
            decimal idFichatecnica)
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

    public IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial ItemMaterial { get; }

    public int IntIdUmConsumoEstandar { get; }

    public string IdProduccion { get; }

    public int IntIdBodega { get; }

    public string StrIdDocumento { get; }

    public decimal IdFichatecnica { get; }

    /// <summary>
    /// Guards run in order: null, then the same reference, then the exact runtime type. Only then
    /// are the fields compared, so a derived-class instance never matches.
    /// </summary>
    public virtual bool Equals(EditItemFromOrder_EditItemFromOrder_DetalleProduccion_DocumentoDetalleBaseProduccion? other)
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

        // Short-circuits on the first differing value. The nested ItemMaterial is compared through
        // its own Equals. Two null strings, or two null items, count as equal.
        return NumIdTransaccion.Equals(other.NumIdTransaccion) &&
            NumIdConcepto.Equals(other.NumIdConcepto) &&
            NumIdConceptoMaterial.Equals(other.NumIdConceptoMaterial) &&
            (ItemMaterial is null && other.ItemMaterial is null || ItemMaterial is not null && ItemMaterial.Equals(other.ItemMaterial)) &&
            IntIdUmConsumoEstandar.Equals(other.IntIdUmConsumoEstandar) &&
            (IdProduccion is null && other.IdProduccion is null || IdProduccion is not null && IdProduccion.Equals(other.IdProduccion)) &&
            IntIdBodega.Equals(other.IntIdBodega) &&
            (StrIdDocumento is null && other.StrIdDocumento is null || StrIdDocumento is not null && StrIdDocumento.Equals(other.StrIdDocumento)) &&
            IdFichatecnica.Equals(other.IdFichatecnica);
    }

    /// <summary>
    /// Mirrors the typed overload's guards, which makes the later cast safe from failure.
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

        return Equals((EditItemFromOrder_EditItemFromOrder_DetalleProduccion_DocumentoDetalleBaseProduccion)obj);
    }

    /// <summary>
    /// Starts at 5 and XORs in 397 times each value's hash inside unchecked. Decimals that are
    /// equal by value, such as 3m and 3.0m, give the same hash, so hashing stays consistent with
    /// Equals.
    /// </summary>
    public override int GetHashCode()
    {
        unchecked
        {
            int hashCode = 5;
            hashCode ^= 397 * NumIdTransaccion.GetHashCode();
            hashCode ^= 397 * NumIdConcepto.GetHashCode();
            hashCode ^= 397 * NumIdConceptoMaterial.GetHashCode();

            // A null reference contributes nothing instead of throwing, matching Equals, where two
            // nulls are equal.
            if (ItemMaterial is not null)
            {
                hashCode ^= 397 * ItemMaterial.GetHashCode();
            }

            hashCode ^= 397 * IntIdUmConsumoEstandar.GetHashCode();

            if (IdProduccion is not null)
            {
                hashCode ^= 397 * IdProduccion.GetHashCode();
            }

            hashCode ^= 397 * IntIdBodega.GetHashCode();

            if (StrIdDocumento is not null)
            {
                hashCode ^= 397 * StrIdDocumento.GetHashCode();
            }

            hashCode ^= 397 * IdFichatecnica.GetHashCode();

            return hashCode;
        }
    }
}
