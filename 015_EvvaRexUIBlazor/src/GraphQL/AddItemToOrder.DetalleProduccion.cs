/*
 * Holds the Merlin_ConceptosFacturacion data for the ItemMaterial inside the DetalleProduccion
 * part of an AddItemToOrder result. The data is twenty-two scalar values (a decimal id, two
 * strings, twelve flags, one int and six nullable numbers) plus an optional nested
 * Merlin_ConceptosFacturacion_Grupos object. Everything is fixed by the constructor and exposed
 * read-only. Equals compares the values in declaration order, ending with the nested object, and
 * returns false at the first mismatch. GetHashCode folds in the same values in the same order, so
 * any two instances that Equals accepts also share a hash.
 */
using System;
using System.Net.Http;
using StrawberryShake;
using StrawberryShake.Serialization;
using StrawberryShake.Transport.WebSockets;

#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class AddItemToOrder_AddItemToOrder_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion
        : global::System.Object
        , global::System.IEquatable<AddItemToOrder_AddItemToOrder_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion>
        , global::EvvaRex.UI.Blazor.GraphQL.IAddItemToOrder_AddItemToOrder_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion
        , global::EvvaRex.UI.Blazor.GraphQL.IAddItemToOrder_AddItemToOrder_DetalleProduccion_ItemMaterial
        , global::EvvaRex.UI.Blazor.GraphQL.IMerlin_ConceptosFacturacionCore
    {
        /// <summary>
        /// Every argument is assigned directly and nothing is validated. Null strings, nullable
        /// numbers without a value and a null Grupos object are stored as they come, and the
        /// equality members handle each of those cases.
        /// </summary>
        public AddItemToOrder_AddItemToOrder_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion(decimal numIdConcepto, string strDescripcionConcepto, global::System.Nullable<decimal> numIdgrupoProducto, global::System.Nullable<int> intIdUM, int intTipoEspecialItem, bool bitEsMaterialDeEmpaque, bool bitPermiteDesctoComercial, bool bitTieneCondiciones_BR, global::System.Nullable<int> intIdGrupoCondiciones, bool bitSiempreEditar_BR, global::System.Nullable<decimal> numIdQuickList, bool bitGenerarOPAlvender, global::System.Nullable<int> intIdTiempo, bool bitCapturaPeso, bool requiereRegistroHuesped, bool inactivo, bool requiereLote, bool bitProducido, global::System.Nullable<int> idTagAdiciones, bool esTarifaHospedaje, bool bitDescuentoComercialManual, string strSearchKey, global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos? merlin_ConceptosFacturacion_Grupos)
        {
            this.NumIdConcepto = numIdConcepto;
            this.StrDescripcionConcepto = strDescripcionConcepto;
            this.NumIdgrupoProducto = numIdgrupoProducto;
            this.IntIdUM = intIdUM;
            this.IntTipoEspecialItem = intTipoEspecialItem;
            this.BitEsMaterialDeEmpaque = bitEsMaterialDeEmpaque;
            this.BitPermiteDesctoComercial = bitPermiteDesctoComercial;
            this.BitTieneCondiciones_BR = bitTieneCondiciones_BR;
            this.IntIdGrupoCondiciones = intIdGrupoCondiciones;
            this.BitSiempreEditar_BR = bitSiempreEditar_BR;
            this.NumIdQuickList = numIdQuickList;
            this.BitGenerarOPAlvender = bitGenerarOPAlvender;
            this.IntIdTiempo = intIdTiempo;
            this.BitCapturaPeso = bitCapturaPeso;
            this.RequiereRegistroHuesped = requiereRegistroHuesped;
            this.Inactivo = inactivo;
            this.RequiereLote = requiereLote;
            this.BitProducido = bitProducido;
            this.IdTagAdiciones = idTagAdiciones;
            this.EsTarifaHospedaje = esTarifaHospedaje;
            this.BitDescuentoComercialManual = bitDescuentoComercialManual;
            this.StrSearchKey = strSearchKey;
            this.Merlin_ConceptosFacturacion_Grupos = merlin_ConceptosFacturacion_Grupos;
        }

        /// <summary>
        /// Compared by numeric value, so 5m and 5.0m count as the same id. Because decimal hashing
        /// follows the same rule, the two also hash alike.
        /// </summary>
        public decimal NumIdConcepto { get; }

        public string StrDescripcionConcepto { get; }

        /// <summary>
        /// Null marks an absent value. Object.Equals matches two absent values but never matches an
        /// absent value against a present one, including 0m.
        /// </summary>
        public global::System.Nullable<decimal> NumIdgrupoProducto { get; }

        public global::System.Nullable<int> IntIdUM { get; }

        /// <summary>
        /// A plain int, so unlike the nullable fields it always takes part in both Equals and
        /// GetHashCode.
        /// </summary>
        public int IntTipoEspecialItem { get; }

        public bool BitEsMaterialDeEmpaque { get; }

        public bool BitPermiteDesctoComercial { get; }

        public bool BitTieneCondiciones_BR { get; }

        public global::System.Nullable<int> IntIdGrupoCondiciones { get; }

        public bool BitSiempreEditar_BR { get; }

        public global::System.Nullable<decimal> NumIdQuickList { get; }

        public bool BitGenerarOPAlvender { get; }

        public global::System.Nullable<int> IntIdTiempo { get; }

        public bool BitCapturaPeso { get; }

        public bool RequiereRegistroHuesped { get; }

        public bool Inactivo { get; }

        public bool RequiereLote { get; }

        public bool BitProducido { get; }

        public global::System.Nullable<int> IdTagAdiciones { get; }

        public bool EsTarifaHospedaje { get; }

        public bool BitDescuentoComercialManual { get; }

        /// <summary>
        /// Compared ordinally and case-sensitively, and skipped in the hash when null.
        /// </summary>
        public string StrSearchKey { get; }

        /// <summary>
        /// Optional nested object. When present, equality and hashing defer to its own Equals and
        /// GetHashCode.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos? Merlin_ConceptosFacturacion_Grupos { get; }

        public virtual global::System.Boolean Equals(global::EvvaRex.UI.Blazor.GraphQL.AddItemToOrder_AddItemToOrder_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion? other)
        {
            if (other is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            // Requires the exact same runtime type, so a derived instance never equals this class.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // The id is checked first, so two concepts with different ids are rejected without
            // comparing any other field.
            if (Object.Equals(this.NumIdConcepto, other.NumIdConcepto))
            {
                // Both null counts as equal. A null on only one side is a mismatch.
                if (this.StrDescripcionConcepto is null && other.StrDescripcionConcepto is null || this.StrDescripcionConcepto != null && this.StrDescripcionConcepto.Equals(other.StrDescripcionConcepto))
                {
                    // Object.Equals boxes each value. A Nullable without a value boxes to null, so
                    // IntIdUM null matches null but not 0. The && chain stops at the first flag or
                    // number that differs.
                    if (Object.Equals(this.NumIdgrupoProducto, other.NumIdgrupoProducto) && Object.Equals(this.IntIdUM, other.IntIdUM) && Object.Equals(this.IntTipoEspecialItem, other.IntTipoEspecialItem) && Object.Equals(this.BitEsMaterialDeEmpaque, other.BitEsMaterialDeEmpaque) && Object.Equals(this.BitPermiteDesctoComercial, other.BitPermiteDesctoComercial) && Object.Equals(this.BitTieneCondiciones_BR, other.BitTieneCondiciones_BR) && Object.Equals(this.IntIdGrupoCondiciones, other.IntIdGrupoCondiciones) && Object.Equals(this.BitSiempreEditar_BR, other.BitSiempreEditar_BR) && Object.Equals(this.NumIdQuickList, other.NumIdQuickList) && Object.Equals(this.BitGenerarOPAlvender, other.BitGenerarOPAlvender) && Object.Equals(this.IntIdTiempo, other.IntIdTiempo) && Object.Equals(this.BitCapturaPeso, other.BitCapturaPeso) && Object.Equals(this.RequiereRegistroHuesped, other.RequiereRegistroHuesped) && Object.Equals(this.Inactivo, other.Inactivo) && Object.Equals(this.RequiereLote, other.RequiereLote) && Object.Equals(this.BitProducido, other.BitProducido) && Object.Equals(this.IdTagAdiciones, other.IdTagAdiciones) && Object.Equals(this.EsTarifaHospedaje, other.EsTarifaHospedaje) && Object.Equals(this.BitDescuentoComercialManual, other.BitDescuentoComercialManual))
                    {
                        // The search key is compared only after all the scalar values have
                        // matched.
                        if (this.StrSearchKey is null && other.StrSearchKey is null || this.StrSearchKey != null && this.StrSearchKey.Equals(other.StrSearchKey))
                        {
                            // The final check: both null, or a non-null Grupos whose Equals
                            // accepts the other side.
                            return this.Merlin_ConceptosFacturacion_Grupos is null && other.Merlin_ConceptosFacturacion_Grupos is null || this.Merlin_ConceptosFacturacion_Grupos != null && this.Merlin_ConceptosFacturacion_Grupos.Equals(other.Merlin_ConceptosFacturacion_Grupos);
                        }
                    }
                }
            }

            return false;
        }

        public override global::System.Boolean Equals(global::System.Object? obj)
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

            return Equals((global::EvvaRex.UI.Blazor.GraphQL.AddItemToOrder_AddItemToOrder_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion)obj);
        }

        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                // Seeds with 5 and XORs in 397 times each field's hash, in declaration order. Null
                // strings, nullable values without a value and a null Grupos are skipped.
                var hashCode = 5;
                hashCode ^= (397 * NumIdConcepto.GetHashCode());
                if (StrDescripcionConcepto != null)
                {
                    hashCode ^= (397 * StrDescripcionConcepto.GetHashCode());
                }

                // Only a nullable with a value is folded in. Its hash is the hash of the
                // underlying value.
                if (NumIdgrupoProducto != null)
                {
                    hashCode ^= (397 * NumIdgrupoProducto.GetHashCode());
                }

                if (IntIdUM != null)
                {
                    // IntIdUM 0 contributes 397 * 0 = 0, the same as a skipped null, so null and 0
                    // hash alike even though Equals tells them apart. This is permitted, since
                    // only equal objects are required to share a hash.
                    hashCode ^= (397 * IntIdUM.GetHashCode());
                }

                hashCode ^= (397 * IntTipoEspecialItem.GetHashCode());
                // A bool hashes to 1 when true and 0 when false. A false flag therefore leaves the
                // value unchanged, while a true flag XORs in 397.
                hashCode ^= (397 * BitEsMaterialDeEmpaque.GetHashCode());
                hashCode ^= (397 * BitPermiteDesctoComercial.GetHashCode());
                hashCode ^= (397 * BitTieneCondiciones_BR.GetHashCode());
                if (IntIdGrupoCondiciones != null)
                {
                    hashCode ^= (397 * IntIdGrupoCondiciones.GetHashCode());
                }

                hashCode ^= (397 * BitSiempreEditar_BR.GetHashCode());
                if (NumIdQuickList != null)
                {
                    hashCode ^= (397 * NumIdQuickList.GetHashCode());
                }

                hashCode ^= (397 * BitGenerarOPAlvender.GetHashCode());
                if (IntIdTiempo != null)
                {
                    hashCode ^= (397 * IntIdTiempo.GetHashCode());
                }

                hashCode ^= (397 * BitCapturaPeso.GetHashCode());
                hashCode ^= (397 * RequiereRegistroHuesped.GetHashCode());
                hashCode ^= (397 * Inactivo.GetHashCode());
                hashCode ^= (397 * RequiereLote.GetHashCode());
                hashCode ^= (397 * BitProducido.GetHashCode());
                if (IdTagAdiciones != null)
                {
                    hashCode ^= (397 * IdTagAdiciones.GetHashCode());
                }

                hashCode ^= (397 * EsTarifaHospedaje.GetHashCode());
                hashCode ^= (397 * BitDescuentoComercialManual.GetHashCode());
                if (StrSearchKey != null)
                {
                    hashCode ^= (397 * StrSearchKey.GetHashCode());
                }

                // The nested object's own GetHashCode is used, keeping the hash consistent with
                // the Equals call it receives above.
                if (Merlin_ConceptosFacturacion_Grupos != null)
                {
                    hashCode ^= (397 * Merlin_ConceptosFacturacion_Grupos.GetHashCode());
                }

                return hashCode;
            }
        }
    }
}
