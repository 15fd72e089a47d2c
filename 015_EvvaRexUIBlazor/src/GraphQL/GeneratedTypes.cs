// Generated client types (in the generator's form) that the result factories and builders create.
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial class ParkingSaveCheckInPhoto_ParkingSaveCheckInPhoto_ParkingSaveCheckInPhotoResult
        : global::System.IEquatable<ParkingSaveCheckInPhoto_ParkingSaveCheckInPhoto_ParkingSaveCheckInPhotoResult>
        , IParkingSaveCheckInPhoto_ParkingSaveCheckInPhoto
    {
        /// <summary>
        /// Stores the value as given. Null is accepted and stays null, because the property is
        /// nullable.
        /// </summary>
        public ParkingSaveCheckInPhoto_ParkingSaveCheckInPhoto_ParkingSaveCheckInPhotoResult(string? strIdArchivoFoto)
        {
            StrIdArchivoFoto = strIdArchivoFoto;
        }

        public string? StrIdArchivoFoto { get; }

        public virtual global::System.Boolean Equals(ParkingSaveCheckInPhoto_ParkingSaveCheckInPhoto_ParkingSaveCheckInPhotoResult? other)
        {
            if (other is null)
            {
                return false;
            }

            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            // Requires the exact same runtime type, so a subclass instance holding the same value
            // is not equal to this one, and Equals gives the same answer in both directions.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // The static object.Equals treats two nulls as equal and otherwise uses string's value
            // comparison, so equal text compares equal.
            return object.Equals(StrIdArchivoFoto, other.StrIdArchivoFoto);
        }

        public override global::System.Boolean Equals(global::System.Object? obj)
            => obj is ParkingSaveCheckInPhoto_ParkingSaveCheckInPhoto_ParkingSaveCheckInPhotoResult other && Equals(other);

        /// <summary>
        /// Mixes the one field into a seed of 5. With a null value, the result is 5 ^ 0 = 5. If the
        /// string's hash were 1, it would be 5 ^ 397 = 392. Equal objects give equal hashes, since
        /// both the seed and the multiplier are fixed.
        /// </summary>
        public override global::System.Int32 GetHashCode()
        {
            var hashCode = 5;
            // 397 times the string hash can exceed int range; in C#'s default unchecked arithmetic
            // it wraps rather than throwing.
            hashCode ^= 397 * (StrIdArchivoFoto?.GetHashCode() ?? 0);
            return hashCode;
        }
    }
}
