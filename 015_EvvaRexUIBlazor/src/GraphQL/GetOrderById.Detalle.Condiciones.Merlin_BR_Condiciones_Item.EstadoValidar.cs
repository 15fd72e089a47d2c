/*
 * Holds the validation state nested under the conditions of a GetOrderById detail as two immutable
 * value types. One is a process state with a validity flag and its list of inconsistencies; the
 * other is a single inconsistency with a description, a numeric error code and a
 * TipoInconsistencia value. Both store constructor arguments in get-only properties and pair a
 * type-checked Equals with a GetHashCode that XORs 397-scaled member hashes into a seed of 5.
 */
#pragma warning disable CS1591

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class GetOrderById_GetOrderById_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso : global::System.IEquatable<GetOrderById_GetOrderById_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso>, IGetOrderById_GetOrderById_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso
    {
        /// <summary>
        /// Has the same shape as the GetCatalogoItems process state, with list elements typed by
        /// the GetDetalleUbicacion inconsistency interface; arguments are stored without checks.
        /// </summary>
        public GetOrderById_GetOrderById_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso(bool isValid, global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> listaInconsistencias)
        {
            this.IsValid = isValid;
            this.ListaInconsistencias = listaInconsistencias;
        }

        public bool IsValid { get; }

        public global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }

        public virtual bool Equals(GetOrderById_GetOrderById_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso? other)
        {
            if (other is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            // Requires an exact type match, so this type never equals the structurally identical
            // GetCatalogoItems state type, even when both hold the same values.
            if (other.GetType() != GetType())
            {
                return false;
            }

            return IsValid.Equals(other.IsValid) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(ListaInconsistencias, other.ListaInconsistencias);
        }

        public override bool Equals(object? obj)
            => Equals(obj as GetOrderById_GetOrderById_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso);

        public override int GetHashCode()
        {
            unchecked
            {
                // An invalid state with no inconsistencies hashes to 5, and an otherwise identical
                // valid one hashes to 5 ^ 397 = 392.
                int hash = 5;
                hash ^= 397 * IsValid.GetHashCode();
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

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class GetOrderById_GetOrderById_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado : global::System.IEquatable<GetOrderById_GetOrderById_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado>, IGetOrderById_GetOrderById_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        /// <summary>
        /// Nothing is validated: any int is accepted as the error code, including zero and negative
        /// values, and the description is stored as given.
        /// </summary>
        public GetOrderById_GetOrderById_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado(string descripcion, int errorCode, EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia tipo)
        {
            this.Descripcion = descripcion;
            this.ErrorCode = errorCode;
            this.Tipo = tipo;
        }

        public string Descripcion { get; }

        public int ErrorCode { get; }

        public EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }

        public virtual bool Equals(GetOrderById_GetOrderById_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado? other)
        {
            if (other is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            // Description compares ordinally and case-sensitively, with two nulls counting as
            // equal, while ErrorCode and Tipo compare by value.
            return ((Descripcion == null && other.Descripcion == null) || (Descripcion != null && Descripcion.Equals(other.Descripcion))) &&
                ErrorCode.Equals(other.ErrorCode) &&
                Tipo.Equals(other.Tipo);
        }

        public override bool Equals(object? obj)
            => Equals(obj as GetOrderById_GetOrderById_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                // Description is null-checked even though it is declared non-nullable, matching
                // the null handling in Equals.
                if (Descripcion is not null)
                {
                    hash ^= 397 * Descripcion.GetHashCode();
                }

                // An int hashes to itself, so ErrorCode 3 contributes 397 * 3 = 1191 to the XOR.
                hash ^= 397 * ErrorCode.GetHashCode();
                // Tipo hashes through its enum value; two instances with the same text and code
                // but different Tipo always differ in Equals, though their hashes could still
                // collide.
                hash ^= 397 * Tipo.GetHashCode();
                return hash;
            }
        }
    }
}
