/*
 * Holds the billing-concept data attached to an order's production material as one immutable value
 * object. The constructor takes twenty-three values and copies each into a get-only property; no
 * setter exists, so an instance never changes after it is built. Equals compares every property,
 * using Nullable equality for the optional numbers, ordinal string comparison for the two strings
 * and the nested groups object's own Equals. GetHashCode mixes the same twenty-three values, so
 * instances that are equal under Equals always hash alike and can be used as dictionary keys or
 * set members.
 */
using System;
using StrawberryShake;

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Besides IEquatable, the class implements its own selection interface, the parent material
    /// interface and the shared core interface, so a caller holding any of them gets these same
    /// properties.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetOrderById_GetOrderById_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion : global::System.IEquatable<GetOrderById_GetOrderById_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion>, IGetOrderById_GetOrderById_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion, IGetOrderById_GetOrderById_Detalle_DetalleProduccion_ItemMaterial, IMerlin_ConceptosFacturacionCore
    {
        /// <summary>
        /// Parameters are assigned one-to-one in declaration order with no validation; a null
        /// merlin_ConceptosFacturacion_Grupos or a null string is stored as is.
        /// </summary>
        public GetOrderById_GetOrderById_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion(
            decimal numIdConcepto,
            string? strDescripcionConcepto,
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
            string? strSearchKey,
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

        public string? StrDescripcionConcepto { get; }

        /// <summary>
        /// A nullable decimal: null means no value was supplied, and two nulls count as equal in
        /// Equals and hash to 0.
        /// </summary>
        public decimal? NumIdgrupoProducto { get; }

        public int? IntIdUM { get; }

        public int IntTipoEspecialItem { get; }

        public bool BitEsMaterialDeEmpaque { get; }

        public bool BitPermiteDesctoComercial { get; }

        public bool BitTieneCondiciones_BR { get; }

        /// <summary>
        /// Like the other int? and decimal? properties, this compares through Nullable equality, so
        /// null equals only null and a value equals only the same value.
        /// </summary>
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

        public string? StrSearchKey { get; }

        /// <summary>
        /// The nested groups object is the only reference-typed member besides the two strings, and
        /// Equals and GetHashCode both delegate to it, so its equality rules carry into this class.
        /// </summary>
        public IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos? Merlin_ConceptosFacturacion_Grupos { get; }

        /// <summary>
        /// Virtual so a derived type can extend the comparison. The exact-type check below still
        /// keeps a derived instance from ever equaling a base one.
        /// </summary>
        public virtual bool Equals(GetOrderById_GetOrderById_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion? other)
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

            // Each clause short-circuits, so the first property that differs ends the comparison.
            // The two strings and the nested object get an explicit null-on-both-sides case
            // because calling Equals on a null reference would throw. The Nullable properties need
            // no such case, since Nullable.Equals handles null itself. Decimal comparison ignores
            // scale, so a NumIdConcepto of 5.0 equals 5.00.
            return NumIdConcepto.Equals(other.NumIdConcepto) && ((StrDescripcionConcepto is null && other.StrDescripcionConcepto is null) || StrDescripcionConcepto is not null && StrDescripcionConcepto.Equals(other.StrDescripcionConcepto)) && NumIdgrupoProducto.Equals(other.NumIdgrupoProducto) && IntIdUM.Equals(other.IntIdUM) && IntTipoEspecialItem.Equals(other.IntTipoEspecialItem) && BitEsMaterialDeEmpaque.Equals(other.BitEsMaterialDeEmpaque) && BitPermiteDesctoComercial.Equals(other.BitPermiteDesctoComercial) && BitTieneCondiciones_BR.Equals(other.BitTieneCondiciones_BR) && IntIdGrupoCondiciones.Equals(other.IntIdGrupoCondiciones) && BitSiempreEditar_BR.Equals(other.BitSiempreEditar_BR) && NumIdQuickList.Equals(other.NumIdQuickList) && BitGenerarOPAlvender.Equals(other.BitGenerarOPAlvender) && IntIdTiempo.Equals(other.IntIdTiempo) && BitCapturaPeso.Equals(other.BitCapturaPeso) && RequiereRegistroHuesped.Equals(other.RequiereRegistroHuesped) && Inactivo.Equals(other.Inactivo) && RequiereLote.Equals(other.RequiereLote) && BitProducido.Equals(other.BitProducido) && IdTagAdiciones.Equals(other.IdTagAdiciones) && EsTarifaHospedaje.Equals(other.EsTarifaHospedaje) && BitDescuentoComercialManual.Equals(other.BitDescuentoComercialManual) && ((StrSearchKey is null && other.StrSearchKey is null) || StrSearchKey is not null && StrSearchKey.Equals(other.StrSearchKey)) && ((Merlin_ConceptosFacturacion_Grupos is null && other.Merlin_ConceptosFacturacion_Grupos is null) || Merlin_ConceptosFacturacion_Grupos is not null && Merlin_ConceptosFacturacion_Grupos.Equals(other.Merlin_ConceptosFacturacion_Grupos));
        }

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

            // This cast is guaranteed to succeed because GetType() matched exactly on the line
            // before.
            return Equals((GetOrderById_GetOrderById_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // The hash starts at 5, and every property's hash is multiplied by 397 and XORed
                // in, with any null counting as 0. Example: NumIdConcepto 1 hashes to 1, so 5 ^
                // 397 = 392. A null description leaves 392, and IntTipoEspecialItem 2 gives 392 ^
                // 794 = 658. The arithmetic stays inside unchecked, so a product that overflows
                // wraps instead of throwing.
                var hash = 5;
                hash ^= 397 * NumIdConcepto.GetHashCode();
                hash ^= 397 * (StrDescripcionConcepto is not null ? StrDescripcionConcepto.GetHashCode() : 0);
                // Nullable<T>.GetHashCode already returns 0 for null, so the explicit null check
                // yields the same value as calling it directly.
                hash ^= 397 * (NumIdgrupoProducto is not null ? NumIdgrupoProducto.GetHashCode() : 0);
                hash ^= 397 * (IntIdUM is not null ? IntIdUM.GetHashCode() : 0);
                hash ^= 397 * IntTipoEspecialItem.GetHashCode();
                // Each bool contributes 397 when true and 0 when false, since true hashes to 1 and
                // false to 0.
                hash ^= 397 * BitEsMaterialDeEmpaque.GetHashCode();
                hash ^= 397 * BitPermiteDesctoComercial.GetHashCode();
                hash ^= 397 * BitTieneCondiciones_BR.GetHashCode();
                hash ^= 397 * (IntIdGrupoCondiciones is not null ? IntIdGrupoCondiciones.GetHashCode() : 0);
                hash ^= 397 * BitSiempreEditar_BR.GetHashCode();
                hash ^= 397 * (NumIdQuickList is not null ? NumIdQuickList.GetHashCode() : 0);
                hash ^= 397 * BitGenerarOPAlvender.GetHashCode();
                hash ^= 397 * (IntIdTiempo is not null ? IntIdTiempo.GetHashCode() : 0);
                hash ^= 397 * BitCapturaPeso.GetHashCode();
                hash ^= 397 * RequiereRegistroHuesped.GetHashCode();
                hash ^= 397 * Inactivo.GetHashCode();
                hash ^= 397 * RequiereLote.GetHashCode();
                hash ^= 397 * BitProducido.GetHashCode();
                hash ^= 397 * (IdTagAdiciones is not null ? IdTagAdiciones.GetHashCode() : 0);
                hash ^= 397 * EsTarifaHospedaje.GetHashCode();
                hash ^= 397 * BitDescuentoComercialManual.GetHashCode();
                hash ^= 397 * (StrSearchKey is not null ? StrSearchKey.GetHashCode() : 0);
                hash ^= 397 * (Merlin_ConceptosFacturacion_Grupos is not null ? Merlin_ConceptosFacturacion_Grupos.GetHashCode() : 0);

                return hash;
            }
        }
    }
}
