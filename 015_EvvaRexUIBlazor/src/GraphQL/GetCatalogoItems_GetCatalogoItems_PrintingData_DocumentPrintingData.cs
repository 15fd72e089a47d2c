/*
 * Holds a flag named Escopia and an integer NumeroCopiasUbicacion as an immutable object compared
 * by value. The constructor sets both. The two Equals overloads share one comparison, and
 * GetHashCode combines the same two fields.
 */
using System;
using StrawberryShake;
using System.Text.Json;
using System.Runtime.CompilerServices;

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Implements the two interfaces so callers typed to either one receive this object.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetCatalogoItems_GetCatalogoItems_PrintingData_DocumentPrintingData 
        : global::System.IEquatable<GetCatalogoItems_GetCatalogoItems_PrintingData_DocumentPrintingData>
        , IGetCatalogoItems_GetCatalogoItems_PrintingData_DocumentPrintingData
        , IGetCatalogoItems_GetCatalogoItems_PrintingData
    {
        public GetCatalogoItems_GetCatalogoItems_PrintingData_DocumentPrintingData(
            global::System.Boolean escopia,
            global::System.Int32 numeroCopiasUbicacion)
        {
            Escopia = escopia;
            NumeroCopiasUbicacion = numeroCopiasUbicacion;
        }

        public global::System.Boolean Escopia { get; }

        public global::System.Int32 NumeroCopiasUbicacion { get; }

        public virtual global::System.Boolean Equals(global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItems_GetCatalogoItems_PrintingData_DocumentPrintingData? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Only an exactly matching runtime type can be equal.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // Escopia is compared first, so differing flags return false without checking the
            // count.
            return object.Equals(Escopia, other.Escopia) && object.Equals(NumeroCopiasUbicacion, other.NumeroCopiasUbicacion);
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

            return Equals((global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItems_GetCatalogoItems_PrintingData_DocumentPrintingData)obj);
        }

        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                // For example, Escopia true gives 397 and a count of 1 also gives 397, so the hash
                // is 5 ^ 397 ^ 397 = 5. That matches Escopia false with a count of 0 (5 ^ 0 ^ 0 =
                // 5). Equals still separates the two.
                return 5 ^ 397 * Escopia.GetHashCode() ^ 397 * NumeroCopiasUbicacion.GetHashCode();
            }
        }
    }
}
