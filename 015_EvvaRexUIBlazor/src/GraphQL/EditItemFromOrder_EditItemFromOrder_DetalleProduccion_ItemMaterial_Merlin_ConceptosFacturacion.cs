/*
 * Holds the 23 constructor values of one result object, all fixed at construction. They are mostly
 * flags and optional ids, plus two strings and a nested group object. Equals compares every value
 * in declaration order, and GetHashCode mixes in the same values. Equal instances therefore hash
 * alike, provided the nested object's own Equals and GetHashCode agree. The class is reachable
 * through three interfaces, but comparison always happens on this concrete type.
 */
namespace EvvaRex.UI.Blazor.GraphQL;

[global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
public class EditItemFromOrder_EditItemFromOrder_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion
    : global::System.IEquatable<EditItemFromOrder_EditItemFromOrder_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion>
    , IEditItemFromOrder_EditItemFromOrder_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion
    , IEditItemFromOrder_EditItemFromOrder_DetalleProduccion_ItemMaterial
    , IMerlin_ConceptosFacturacionCore
{
    /// <summary>
    /// Takes 23 positional arguments with no checks. Twelve are bools, five of them in an unbroken
    /// run from bitCapturaPeso to bitProducido. A transposed pair compiles and only shows up as
    /// wrong flags at run time.
    /// </summary>
    public EditItemFromOrder_EditItemFromOrder_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion(
            decimal numIdConcepto,
            string strDescripcionConcepto,
            decimal? numIdgrupoProducto,
            int? intIdUM,
            int intTipoEspecialItem,
            bool bitEsMaterialDeEmpaque,
            bool bitPermiteDesctoComercial,
            bool bitTieneCondiciones_BR,
            int? intIdGrupoCondiciones,
            bool bitSiempreEditar_BR,
            decimal? numIdQuickList,
            bool bitGenerarOPAlvender,
            int? intIdTiempo,
            bool bitCapturaPeso,
            bool requiereRegistroHuesped,
            bool inactivo,
            bool requiereLote,
            bool bitProducido,
            int? idTagAdiciones,
            bool esTarifaHospedaje,
            bool bitDescuentoComercialManual,
            string strSearchKey,
            IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos merlin_ConceptosFacturacion_Grupos)
    {
        NumIdConcepto = numIdConcepto;
        StrDescripcionConcepto = strDescripcionConcepto;
        NumIdgrupoProducto = numIdgrupoProducto;
        IntIdUM = intIdUM;
        IntTipoEspecialItem = intTipoEspecialItem;
        BitEsMaterialDeEmpaque = bitEsMaterialDeEmpaque;
        BitPermiteDesctoComercial = bitPermiteDesctoComercial;
        BitTieneCondiciones_BR = bitTieneCondiciones_BR;
        IntIdGrupoCondiciones = intIdGrupoCondiciones;
        BitSiempreEditar_BR = bitSiempreEditar_BR;
        NumIdQuickList = numIdQuickList;
        BitGenerarOPAlvender = bitGenerarOPAlvender;
        IntIdTiempo = intIdTiempo;
        BitCapturaPeso = bitCapturaPeso;
        RequiereRegistroHuesped = requiereRegistroHuesped;
        Inactivo = inactivo;
        RequiereLote = requiereLote;
        BitProducido = bitProducido;
        IdTagAdiciones = idTagAdiciones;
        EsTarifaHospedaje = esTarifaHospedaje;
        BitDescuentoComercialManual = bitDescuentoComercialManual;
        StrSearchKey = strSearchKey;
        Merlin_ConceptosFacturacion_Grupos = merlin_ConceptosFacturacion_Grupos;
    }

    public decimal NumIdConcepto { get; }

    public string StrDescripcionConcepto { get; }

    public decimal? NumIdgrupoProducto { get; }

    /// <summary>
    /// For this nullable int, null and 0 differ under Equals, yet both add nothing to the hash:
    /// null is skipped, and 397 * 0 is 0.
    /// </summary>
    public int? IntIdUM { get; }

    public int IntTipoEspecialItem { get; }

    public bool BitEsMaterialDeEmpaque { get; }

    public bool BitPermiteDesctoComercial { get; }

    public bool BitTieneCondiciones_BR { get; }

    public int? IntIdGrupoCondiciones { get; }

    public bool BitSiempreEditar_BR { get; }

    public decimal? NumIdQuickList { get; }

    public bool BitGenerarOPAlvender { get; }

    public int? IntIdTiempo { get; }

    public bool BitCapturaPeso { get; }

    public bool RequiereRegistroHuesped { get; }

    public bool Inactivo { get; }

    public bool RequiereLote { get; }

    public bool BitProducido { get; }

    public int? IdTagAdiciones { get; }

    public bool EsTarifaHospedaje { get; }

    public bool BitDescuentoComercialManual { get; }

    public string StrSearchKey { get; }

    public IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos Merlin_ConceptosFacturacion_Grupos { get; }

    /// <summary>
    /// Guard order is null, then the same reference, then the exact runtime type. A subclass
    /// instance with identical values is never equal.
    /// </summary>
    public virtual bool Equals(EditItemFromOrder_EditItemFromOrder_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion? other)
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

        // Nullable ids compare through Nullable<T>.Equals, so two nulls match and null never
        // matches a value. Strings use case-sensitive ordinal comparison, and the nested group
        // defers to its own Equals. Evaluation stops at the first mismatch.
        return NumIdConcepto.Equals(other.NumIdConcepto) &&
            (StrDescripcionConcepto is null && other.StrDescripcionConcepto is null || StrDescripcionConcepto is not null && StrDescripcionConcepto.Equals(other.StrDescripcionConcepto)) &&
            NumIdgrupoProducto.Equals(other.NumIdgrupoProducto) &&
            IntIdUM.Equals(other.IntIdUM) &&
            IntTipoEspecialItem.Equals(other.IntTipoEspecialItem) &&
            BitEsMaterialDeEmpaque.Equals(other.BitEsMaterialDeEmpaque) &&
            BitPermiteDesctoComercial.Equals(other.BitPermiteDesctoComercial) &&
            BitTieneCondiciones_BR.Equals(other.BitTieneCondiciones_BR) &&
            IntIdGrupoCondiciones.Equals(other.IntIdGrupoCondiciones) &&
            BitSiempreEditar_BR.Equals(other.BitSiempreEditar_BR) &&
            NumIdQuickList.Equals(other.NumIdQuickList) &&
            BitGenerarOPAlvender.Equals(other.BitGenerarOPAlvender) &&
            IntIdTiempo.Equals(other.IntIdTiempo) &&
            BitCapturaPeso.Equals(other.BitCapturaPeso) &&
            RequiereRegistroHuesped.Equals(other.RequiereRegistroHuesped) &&
            Inactivo.Equals(other.Inactivo) &&
            RequiereLote.Equals(other.RequiereLote) &&
            BitProducido.Equals(other.BitProducido) &&
            IdTagAdiciones.Equals(other.IdTagAdiciones) &&
            EsTarifaHospedaje.Equals(other.EsTarifaHospedaje) &&
            BitDescuentoComercialManual.Equals(other.BitDescuentoComercialManual) &&
            (StrSearchKey is null && other.StrSearchKey is null || StrSearchKey is not null && StrSearchKey.Equals(other.StrSearchKey)) &&
            (Merlin_ConceptosFacturacion_Grupos is null && other.Merlin_ConceptosFacturacion_Grupos is null || Merlin_ConceptosFacturacion_Grupos is not null && Merlin_ConceptosFacturacion_Grupos.Equals(other.Merlin_ConceptosFacturacion_Grupos));
    }

    /// <summary>
    /// Uses the same guards as the typed overload, after which the cast cannot fail.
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

        return Equals((EditItemFromOrder_EditItemFromOrder_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion)obj);
    }

    /// <summary>
    /// Accumulates from 5 by XORing in 397 times each value's hash. Inside unchecked, overflow in
    /// the multiply wraps silently. Because the terms are combined with XOR, their order does not
    /// change the result.
    /// </summary>
    public override int GetHashCode()
    {
        unchecked
        {
            int hashCode = 5;
            hashCode ^= 397 * NumIdConcepto.GetHashCode();

            if (StrDescripcionConcepto is not null)
            {
                hashCode ^= 397 * StrDescripcionConcepto.GetHashCode();
            }

            // Skipping a null here is equivalent to adding 0, since a Nullable<T> without a value
            // also hashes to 0.
            if (NumIdgrupoProducto is not null)
            {
                hashCode ^= 397 * NumIdgrupoProducto.GetHashCode();
            }

            if (IntIdUM is not null)
            {
                hashCode ^= 397 * IntIdUM.GetHashCode();
            }

            hashCode ^= 397 * IntTipoEspecialItem.GetHashCode();
            // A bool hashes to 1 or 0, so a true flag XORs in 397 and a false one changes nothing.
            // For example, 5 ^ 397 = 392.
            hashCode ^= 397 * BitEsMaterialDeEmpaque.GetHashCode();
            hashCode ^= 397 * BitPermiteDesctoComercial.GetHashCode();
            hashCode ^= 397 * BitTieneCondiciones_BR.GetHashCode();

            if (IntIdGrupoCondiciones is not null)
            {
                hashCode ^= 397 * IntIdGrupoCondiciones.GetHashCode();
            }

            hashCode ^= 397 * BitSiempreEditar_BR.GetHashCode();

            if (NumIdQuickList is not null)
            {
                hashCode ^= 397 * NumIdQuickList.GetHashCode();
            }

            hashCode ^= 397 * BitGenerarOPAlvender.GetHashCode();

            if (IntIdTiempo is not null)
            {
                hashCode ^= 397 * IntIdTiempo.GetHashCode();
            }

            // Every bool term is either 0 or 397. Across all twelve flags, the hash therefore
            // reflects only whether an odd number of them are true; Equals still compares each
            // flag separately.
            hashCode ^= 397 * BitCapturaPeso.GetHashCode();
            hashCode ^= 397 * RequiereRegistroHuesped.GetHashCode();
            hashCode ^= 397 * Inactivo.GetHashCode();
            hashCode ^= 397 * RequiereLote.GetHashCode();
            hashCode ^= 397 * BitProducido.GetHashCode();

            if (IdTagAdiciones is not null)
            {
                hashCode ^= 397 * IdTagAdiciones.GetHashCode();
            }

            hashCode ^= 397 * EsTarifaHospedaje.GetHashCode();
            hashCode ^= 397 * BitDescuentoComercialManual.GetHashCode();

            // string.GetHashCode can differ between process runs on .NET, so this hash is only
            // meaningful within one run.
            if (StrSearchKey is not null)
            {
                hashCode ^= 397 * StrSearchKey.GetHashCode();
            }

            // The nested group adds its own hash. Its Equals and GetHashCode must agree for this
            // object's hash to stay consistent with Equals.
            if (Merlin_ConceptosFacturacion_Grupos is not null)
            {
                hashCode ^= 397 * Merlin_ConceptosFacturacion_Grupos.GetHashCode();
            }

            return hashCode;
        }
    }
}
