/*
 * Holds the validation state returned by the UpdateCondicion operation, as an immutable
 * StrawberryShake GraphQL result model: a validity flag plus a list of inconsistencies. The
 * constructor fixes both. The typed Equals compares the flag, then the list, and the object
 * overload first screens out null, identical references and other runtime types. GetHashCode mixes
 * the same two values so equal instances hash the same.
 */
namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial class UpdateCondicion_UpdateCondicion_EstadoValidar_EstadoProceso
        : global::System.IEquatable<UpdateCondicion_UpdateCondicion_EstadoValidar_EstadoProceso>
        , IUpdateCondicion_UpdateCondicion_EstadoValidar_EstadoProceso
        , IUpdateCondicion_UpdateCondicion_EstadoValidar
        , IEstadoResult
    {
        /// <summary>
        /// No null check is made, so ListaInconsistencias can be null.
        /// </summary>
        public UpdateCondicion_UpdateCondicion_EstadoValidar_EstadoProceso(
            bool isValid,
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> listaInconsistencias)
        {
            IsValid = isValid;
            ListaInconsistencias = listaInconsistencias;
        }
        public bool IsValid { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }

        public virtual bool Equals(UpdateCondicion_UpdateCondicion_EstadoValidar_EstadoProceso? other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Requiring identical runtime types keeps Equals symmetric across subclasses.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // The list equality is delegated to ComparisonHelper.SequenceEqual rather than a
            // reference comparison.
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

            return Equals((UpdateCondicion_UpdateCondicion_EstadoValidar_EstadoProceso)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // With seed 5 and the flag's hash of 1 or 0, an empty valid result hashes to 392
                // and an invalid one to 5. Each item then XORs in 397 times its hash, so order
                // does not matter.
                int hash = 5;
                hash ^= 397 * IsValid.GetHashCode();
                // A null list and null items are skipped.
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
