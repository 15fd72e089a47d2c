/*
 * Holds a validation state, a flag plus a list of inconsistencies, as an immutable StrawberryShake
 * GraphQL result model. The constructor sets both values once and nothing changes them afterwards.
 * The typed Equals, the object Equals and GetHashCode then give value equality, so two instances
 * built from the same response data compare equal and hash alike. The object overload filters out
 * null, self and type mismatches before it casts and hands off to the typed overload.
 */
namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial class AddCondicionToDetalle_AddCondicionToDetalle_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso
        : global::System.IEquatable<AddCondicionToDetalle_AddCondicionToDetalle_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso>
        , IAddCondicionToDetalle_AddCondicionToDetalle_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso
        , IAddCondicionToDetalle_AddCondicionToDetalle_Merlin_BR_Condiciones_Item_EstadoValidar
        , IEstadoResult
    {
        /// <summary>
        /// Both arguments are stored as given with no null check, so ListaInconsistencias can be
        /// null and the equality members must allow for that.
        /// </summary>
        public AddCondicionToDetalle_AddCondicionToDetalle_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso(
            bool isValid,
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> listaInconsistencias)
        {
            IsValid = isValid;
            ListaInconsistencias = listaInconsistencias;
        }
        public bool IsValid { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }

        public virtual bool Equals(AddCondicionToDetalle_AddCondicionToDetalle_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso? other)
        {
            if (other == null)
            {
                return false;
            }

            // Same-reference is a fast path that skips the field comparison entirely.
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Comparing exact runtime types stops an instance of a derived class from equalling a
            // base instance, which keeps Equals symmetric.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // The flag goes through object.Equals on boxed bools. The list goes through
            // StrawberryShake's ComparisonHelper.SequenceEqual instead of a reference check on the
            // list object.
            return
                Equals(IsValid, other.IsValid) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(ListaInconsistencias, other.ListaInconsistencias);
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

            return Equals((AddCondicionToDetalle_AddCondicionToDetalle_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Each field's hash is multiplied by 397 and XORed into a seed of 5. Since true
                // hashes to 1 and false to 0, a valid state with an empty list gives 5 ^ 397 =
                // 392, and an invalid one stays 5. XOR ignores order, and two items with equal
                // hashes cancel each other.
                int hash = 5;
                hash ^= 397 * IsValid.GetHashCode();
                // A null list or a null item is skipped, so it contributes nothing rather than
                // throwing.
                if (ListaInconsistencias is not null)
                {
                    foreach (var item in ListaInconsistencias)
                    {
                        if (item is not null)
                        {
                            hash ^= 397 * item.GetHashCode();
                        }
                    }
                }

                return hash;
            }
        }
    }
}
