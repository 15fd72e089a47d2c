/*
 * Holds one inconsistency reported for the AnularDocumento operation, as an immutable
 * StrawberryShake GraphQL result model: a description, an error code and an inconsistency kind.
 * Value equality covers all three fields through the typed Equals, and the object overload routes
 * to it after null, identity and type checks. GetHashCode uses the same fields, keeping hashing
 * consistent with equality.
 */
namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial class AnularDocumento_AnularDocumento_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado
        : global::System.IEquatable<AnularDocumento_AnularDocumento_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado>
        , IAnularDocumento_AnularDocumento_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado
        , IAnularDocumento_AnularDocumento_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias
        , IInfoEstadoCore
    {
        /// <summary>
        /// Stored without validation; a null descripcion is tolerated later by GetHashCode.
        /// </summary>
        public AnularDocumento_AnularDocumento_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado(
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

        public virtual bool Equals(AnularDocumento_AnularDocumento_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado? other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Instances of a subclass are never equal to this type, because runtime types must
            // match exactly.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // string.Equals compares ordinally and treats null with null as equal. ErrorCode is
            // compared via object.Equals, and Tipo via the enum's Equals.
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

            return Equals((AnularDocumento_AnularDocumento_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // XORs 397 times each field hash into seed 5. Because an int hashes to itself,
                // ErrorCode 1 contributes 397. A null Descripcion adds nothing instead of
                // throwing.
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
