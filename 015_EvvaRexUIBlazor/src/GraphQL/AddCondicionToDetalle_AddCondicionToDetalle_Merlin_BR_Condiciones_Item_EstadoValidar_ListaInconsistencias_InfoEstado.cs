/*
 * Holds one inconsistency entry as an immutable StrawberryShake GraphQL result model: a
 * description, a numeric error code and an inconsistency kind. The typed Equals compares all three
 * fields, and the object overload screens null, identity and runtime type before delegating to it.
 * GetHashCode folds in the same three fields, so instances agree with Equals when used as
 * dictionary keys or set members.
 */
namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial class AddCondicionToDetalle_AddCondicionToDetalle_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado
        : global::System.IEquatable<AddCondicionToDetalle_AddCondicionToDetalle_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado>
        , IAddCondicionToDetalle_AddCondicionToDetalle_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado
        , IAddCondicionToDetalle_AddCondicionToDetalle_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias
        , IInfoEstadoCore
    {
        /// <summary>
        /// Nothing is validated here; GetHashCode still guards against a null Descripcion.
        /// </summary>
        public AddCondicionToDetalle_AddCondicionToDetalle_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado(
            string descripcion,
            int errorCode,
            global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia tipo)
        {
            Descripcion = descripcion;
            ErrorCode = errorCode;
            Tipo = tipo;
        }
        public string Descripcion { get; }

        public int ErrorCode { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }

        public virtual bool Equals(AddCondicionToDetalle_AddCondicionToDetalle_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado? other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Requiring the exact same runtime type means a subclass of this partial, non-sealed
            // class never equals it.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // string.Equals is ordinal and case-sensitive and treats two nulls as equal. ErrorCode
            // goes through object.Equals on boxed ints. Tipo is compared with the enum's own
            // Equals.
            return
                string.Equals(Descripcion, other.Descripcion) &&
                Equals(ErrorCode, other.ErrorCode) &&
                Tipo.Equals(other.Tipo);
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

            return Equals((AddCondicionToDetalle_AddCondicionToDetalle_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Starts from seed 5 and XORs in 397 times each field's hash. An int hashes to
                // itself, so ErrorCode 2 adds 794. A null Descripcion is skipped rather than
                // dereferenced.
                int hash = 5;
                if (Descripcion is not null)
                {
                    hash ^= 397 * Descripcion.GetHashCode();
                }
                hash ^= 397 * ErrorCode.GetHashCode();
                hash ^= 397 * Tipo.GetHashCode();

                return hash;
            }
        }
    }
}
