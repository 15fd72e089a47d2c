/*
 * Holds a condition item as an immutable StrawberryShake GraphQL result model: two integer ids,
 * the condition text, a validity flag and a nested validation-state object. The typed Equals
 * compares every field and calls the nested object's own Equals, so equality cascades down into
 * that state. GetHashCode folds in the same five fields. The object overload screens null,
 * identity and runtime type before delegating to the typed overload.
 */
namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial class AddCondicionToDetalle_AddCondicionToDetalle_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item
        : global::System.IEquatable<AddCondicionToDetalle_AddCondicionToDetalle_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item>
        , IAddCondicionToDetalle_AddCondicionToDetalle_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item
        , IAddCondicionToDetalle_AddCondicionToDetalle_Merlin_BR_Condiciones_Item
        , IMerlin_BR_Condiciones_ItemCore
    {
        /// <summary>
        /// All five values are stored as passed, without null checks. estadoValidar is kept as the
        /// same reference that was given.
        /// </summary>
        public AddCondicionToDetalle_AddCondicionToDetalle_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item(
            int intIdCondicion,
            int intIdGrupoCondiciones,
            string strCondicion,
            bool isValid,
            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar estadoValidar)
        {
            IntIdCondicion = intIdCondicion;
            IntIdGrupoCondiciones = intIdGrupoCondiciones;
            StrCondicion = strCondicion;
            IsValid = isValid;
            EstadoValidar = estadoValidar;
        }
        public int IntIdCondicion { get; }

        public int IntIdGrupoCondiciones { get; }

        public string StrCondicion { get; }

        public bool IsValid { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar EstadoValidar { get; }

        public virtual bool Equals(AddCondicionToDetalle_AddCondicionToDetalle_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item? other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // An exact runtime type match keeps a derived instance from comparing equal, so
            // a.Equals(b) and b.Equals(a) always agree.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // The && chain stops at the first mismatch. The two int checks run first, and the
            // string and nested comparisons run only if they pass.
            return
                Equals(IntIdCondicion, other.IntIdCondicion) &&
                Equals(IntIdGrupoCondiciones, other.IntIdGrupoCondiciones) &&
                string.Equals(StrCondicion, other.StrCondicion) &&
                Equals(IsValid, other.IsValid) &&
                (EstadoValidar?.Equals(other.EstadoValidar) ?? other.EstadoValidar is null);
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

            return Equals((AddCondicionToDetalle_AddCondicionToDetalle_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Uses the same seed-5, times-397 XOR scheme as the other models. With
                // IntIdCondicion and IntIdGrupoCondiciones both 3, their two 1191 terms cancel,
                // and the hash is back at 5 before the string is folded in.
                int hash = 5;
                hash ^= 397 * IntIdCondicion.GetHashCode();
                hash ^= 397 * IntIdGrupoCondiciones.GetHashCode();
                if (StrCondicion is not null)
                {
                    hash ^= 397 * StrCondicion.GetHashCode();
                }
                hash ^= 397 * IsValid.GetHashCode();
                // A null nested state, like a null StrCondicion, is left out of the hash instead
                // of throwing.
                if (EstadoValidar is not null)
                {
                    hash ^= 397 * EstadoValidar.GetHashCode();
                }

                return hash;
            }
        }
    }
}
