/*
 * Holds three numeric values in an immutable object whose equality and hash code depend on those
 * values and not on the reference. The constructor is the only place the values are set. The
 * object-typed Equals runs the null, reference and type checks and then hands off to the typed
 * Equals, so both overloads give the same answer. GetHashCode mixes the same three fields that
 * Equals compares, so two equal instances always produce the same hash.
 */
using System;
using StrawberryShake;
using System.Text.Json;
using System.Runtime.CompilerServices;

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Besides IEquatable, the class implements three interfaces, so code holding it through any of
    /// them reaches this same instance and its value-based Equals.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetCatalogoItems_GetCatalogoItems_EstadisticasCondiciones_EstadisticasCondiciones 
        : global::System.IEquatable<GetCatalogoItems_GetCatalogoItems_EstadisticasCondiciones_EstadisticasCondiciones>
        , IGetCatalogoItems_GetCatalogoItems_EstadisticasCondiciones_EstadisticasCondiciones
        , IGetCatalogoItems_GetCatalogoItems_EstadisticasCondiciones
        , IEstadisticasCondicionesCore
    {
        public GetCatalogoItems_GetCatalogoItems_EstadisticasCondiciones_EstadisticasCondiciones(
            global::System.Decimal numIdConcepto,
            global::System.Int32 intIdCondicion,
            global::System.Int32 vecesUsada)
        {
            NumIdConcepto = numIdConcepto;
            IntIdCondicion = intIdCondicion;
            VecesUsada = vecesUsada;
        }

        public global::System.Decimal NumIdConcepto { get; }

        public global::System.Int32 IntIdCondicion { get; }

        public global::System.Int32 VecesUsada { get; }

        public virtual global::System.Boolean Equals(global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItems_GetCatalogoItems_EstadisticasCondiciones_EstadisticasCondiciones? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Equality requires the exact same runtime type, so an instance of a derived class
            // never equals a base instance, even when every field matches.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // object.Equals on the two decimals compares their numeric values, so 1.0m and 1.00m
            // count as equal. The integers are compared by value.
            return object.Equals(NumIdConcepto, other.NumIdConcepto) && object.Equals(IntIdCondicion, other.IntIdCondicion) && object.Equals(VecesUsada, other.VecesUsada);
        }

        public override global::System.Boolean Equals(object? obj)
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

            return Equals((global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItems_GetCatalogoItems_EstadisticasCondiciones_EstadisticasCondiciones)obj);
        }

        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                // Multiplication binds tighter than ^, so each field hash is multiplied by 397 and
                // the products are XORed into 5. unchecked lets large products wrap instead of
                // throwing. For example, IntIdCondicion 2 contributes 794 and VecesUsada 1
                // contributes 397.
                return 5 ^ 397 * NumIdConcepto.GetHashCode() ^ 397 * IntIdCondicion.GetHashCode() ^ 397 * VecesUsada.GetHashCode();
            }
        }
    }
}
