/*
 * Holds the condition item returned by the UpdateCondicion operation, as an immutable
 * StrawberryShake GraphQL result model: condition id, group id, condition text, a validity flag
 * and a nested validation state. The typed Equals checks every field in turn and recurses into the
 * nested state's own Equals. GetHashCode folds in the same five values. The object overload
 * rejects null and other runtime types before delegating to the typed overload.
 */
namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial class UpdateCondicion_UpdateCondicion_Merlin_BR_Condiciones_Item
        : global::System.IEquatable<UpdateCondicion_UpdateCondicion_Merlin_BR_Condiciones_Item>
        , IUpdateCondicion_UpdateCondicion_Merlin_BR_Condiciones_Item
        , IUpdateCondicion_UpdateCondicion
        , IMerlin_BR_Condiciones_ItemCore
    {
        /// <summary>
        /// Values are assigned as passed, without null checks, and the nested state keeps the
        /// caller's reference.
        /// </summary>
        public UpdateCondicion_UpdateCondicion_Merlin_BR_Condiciones_Item(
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

        public virtual bool Equals(UpdateCondicion_UpdateCondicion_Merlin_BR_Condiciones_Item? other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Instances of derived types never compare equal, because runtime types must match
            // exactly.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // Cheap int and bool comparisons sit alongside the string check, and && stops at the
            // first mismatch. The string comparison is ordinal and case-sensitive.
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

            return Equals((UpdateCondicion_UpdateCondicion_Merlin_BR_Condiciones_Item)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Seed 5, with 397 times each field's hash XORed in. If both ids are 7, their 2779
                // terms cancel and leave 5, so identical ids in both slots hash like two zeros.
                int hash = 5;
                hash ^= 397 * IntIdCondicion.GetHashCode();
                hash ^= 397 * IntIdGrupoCondiciones.GetHashCode();
                if (StrCondicion is not null)
                {
                    hash ^= 397 * StrCondicion.GetHashCode();
                }
                hash ^= 397 * IsValid.GetHashCode();
                // A null nested state or null StrCondicion is left out rather than dereferenced.
                if (EstadoValidar is not null)
                {
                    hash ^= 397 * EstadoValidar.GetHashCode();
                }

                return hash;
            }
        }
    }
}
