/*
 * Holds the validation state returned for a condition by the AnularDocumento operation, as an
 * immutable StrawberryShake GraphQL result model: a validity flag and a list of inconsistencies.
 * Both values are fixed at construction. The two Equals overloads and GetHashCode give value
 * equality over them. The object overload rejects null and other runtime types, then casts and
 * calls the typed comparison, which checks the flag and then the list.
 */
namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial class AnularDocumento_AnularDocumento_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso
        : global::System.IEquatable<AnularDocumento_AnularDocumento_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso>
        , IAnularDocumento_AnularDocumento_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso
        , IAnularDocumento_AnularDocumento_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar
        , IEstadoResult
    {
        /// <summary>
        /// Neither argument is checked, so ListaInconsistencias may be null when read later.
        /// </summary>
        public AnularDocumento_AnularDocumento_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso(
            bool isValid,
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> listaInconsistencias)
        {
            IsValid = isValid;
            ListaInconsistencias = listaInconsistencias;
        }
        public bool IsValid { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }

        public virtual bool Equals(AnularDocumento_AnularDocumento_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso? other)
        {
            if (other == null)
            {
                return false;
            }

            // Identical references short-circuit to true without touching the list.
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // An exact type match blocks derived instances from comparing equal, which keeps the
            // comparison symmetric.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // The bool is compared by object.Equals on boxed values. The list is handed to
            // StrawberryShake's ComparisonHelper.SequenceEqual instead of being compared by
            // reference.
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

            return Equals((AnularDocumento_AnularDocumento_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Seed 5 is XORed with 397 times each hash. true hashes to 1, so a valid result
                // with no items gives 392, and false gives 5. XOR is order-blind, so [a, b] and
                // [b, a] hash the same, and a repeated item cancels its twin.
                int hash = 5;
                hash ^= 397 * IsValid.GetHashCode();
                // A null list or null entries are skipped, so they leave the hash unchanged.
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
