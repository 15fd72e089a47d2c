/*
 * Represents one business-rule condition attached to an item in an AddItemToOrder result. It holds
 * the condition id, the group id, the condition text, a validity flag and a nested validation
 * state. Every value is set once by the constructor and exposed through get-only properties.
 * Equals checks the five values in turn and stops at the first difference, and GetHashCode folds
 * in the same five values so equal instances hash alike. The nested EstadoValidar is compared and
 * hashed through its own Equals and GetHashCode, so its value semantics carry over into this
 * class.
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
    public class AddItemToOrder_AddItemToOrder_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item
        : global::System.Object
        , global::System.IEquatable<AddItemToOrder_AddItemToOrder_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item>
        , global::EvvaRex.UI.Blazor.GraphQL.IAddItemToOrder_AddItemToOrder_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item
        , global::EvvaRex.UI.Blazor.GraphQL.IAddItemToOrder_AddItemToOrder_Condiciones_Merlin_BR_Condiciones_Item
        , global::EvvaRex.UI.Blazor.GraphQL.IMerlin_BR_Condiciones_ItemCore
    {
        /// <summary>
        /// Nothing is validated, so a null strCondicion or estadoValidar is stored as given. Both
        /// members are later handled as nullable by Equals and GetHashCode.
        /// </summary>
        public AddItemToOrder_AddItemToOrder_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item(int intIdCondicion, int intIdGrupoCondiciones, string strCondicion, bool isValid, global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar estadoValidar)
        {
            this.IntIdCondicion = intIdCondicion;
            this.IntIdGrupoCondiciones = intIdGrupoCondiciones;
            this.StrCondicion = strCondicion;
            this.IsValid = isValid;
            this.EstadoValidar = estadoValidar;
        }

        public int IntIdCondicion { get; }

        public int IntIdGrupoCondiciones { get; }

        public string StrCondicion { get; }

        public bool IsValid { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar EstadoValidar { get; }

        public virtual global::System.Boolean Equals(global::EvvaRex.UI.Blazor.GraphQL.AddItemToOrder_AddItemToOrder_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item? other)
        {
            if (other is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            // Instances of different runtime types are never equal, even when one derives from the
            // other.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // The two integer ids are compared first. A mismatch at this or any later level falls
            // through to the final return false.
            if (Object.Equals(this.IntIdCondicion, other.IntIdCondicion) && Object.Equals(this.IntIdGrupoCondiciones, other.IntIdGrupoCondiciones))
            {
                // Both null is a match. Otherwise the text is compared ordinally and
                // case-sensitively.
                if (this.StrCondicion is null && other.StrCondicion is null || this.StrCondicion != null && this.StrCondicion.Equals(other.StrCondicion))
                {
                    if (Object.Equals(this.IsValid, other.IsValid))
                    {
                        // Matches when both are null, or when this side is non-null and its Equals
                        // accepts the other. The call dispatches to whichever class implements the
                        // interface at runtime.
                        return this.EstadoValidar is null && other.EstadoValidar is null || this.EstadoValidar != null && this.EstadoValidar.Equals(other.EstadoValidar);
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

            return Equals((global::EvvaRex.UI.Blazor.GraphQL.AddItemToOrder_AddItemToOrder_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item)obj);
        }

        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                // Seeds with 5 and XORs in 397 times each field's hash, skipping a null
                // StrCondicion or EstadoValidar. Example: IntIdCondicion 1 and
                // IntIdGrupoCondiciones 2 give 5 ^ 397 = 392, then 392 ^ 794 = 658 before the
                // remaining fields are applied.
                var hashCode = 5;
                hashCode ^= (397 * IntIdCondicion.GetHashCode());
                hashCode ^= (397 * IntIdGrupoCondiciones.GetHashCode());
                if (StrCondicion != null)
                {
                    hashCode ^= (397 * StrCondicion.GetHashCode());
                }

                hashCode ^= (397 * IsValid.GetHashCode());
                if (EstadoValidar != null)
                {
                    hashCode ^= (397 * EstadoValidar.GetHashCode());
                }

                return hashCode;
            }
        }
    }
}
