/*
 * Carries a validity flag and a read-only list of inconsistencies as an immutable value. Equals
 * compares the flag, then the list through ComparisonHelper.SequenceEqual. GetHashCode folds in
 * the flag and each non-null list element.
 */
namespace EvvaRex.UI.Blazor.GraphQL;

[global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
public class EditItemFromOrder_EditItemFromOrder_EstadoValidar_EstadoProceso
    : global::System.IEquatable<EditItemFromOrder_EditItemFromOrder_EstadoValidar_EstadoProceso>
    , IEditItemFromOrder_EditItemFromOrder_EstadoValidar_EstadoProceso
    , IEditItemFromOrder_EditItemFromOrder_EstadoValidar
    , IEstadoResult
{
    /// <summary>
    /// Keeps the list reference as given, with no copy and no null check.
    /// </summary>
    public EditItemFromOrder_EditItemFromOrder_EstadoValidar_EstadoProceso(
            bool isValid,
            global::System.Collections.Generic.IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> listaInconsistencias)
    {
        IsValid = isValid;
        ListaInconsistencias = listaInconsistencias;
    }

    public bool IsValid { get; }

    public global::System.Collections.Generic.IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }

    public virtual bool Equals(EditItemFromOrder_EditItemFromOrder_EstadoValidar_EstadoProceso? other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        if (other.GetType() != GetType())
        {
            return false;
        }

        // The flag is compared first, so a differing IsValid returns false without walking the
        // list.
        return IsValid.Equals(other.IsValid) &&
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

        return Equals((EditItemFromOrder_EditItemFromOrder_EstadoValidar_EstadoProceso)obj);
    }

    /// <summary>
    /// Worked case: IsValid true with an empty list gives 5 ^ 397 = 392. With IsValid false, the
    /// result stays 5.
    /// </summary>
    public override int GetHashCode()
    {
        unchecked
        {
            int hashCode = 5;
            hashCode ^= 397 * IsValid.GetHashCode();

            // Null and empty lists, and null elements, add nothing. Element order does not affect
            // the result.
            if (ListaInconsistencias is not null)
            {
                foreach (var item in ListaInconsistencias)
                {
                    if (item is not null)
                    {
                        hashCode ^= 397 * item.GetHashCode();
                    }
                }
            }

            return hashCode;
        }
    }
}
