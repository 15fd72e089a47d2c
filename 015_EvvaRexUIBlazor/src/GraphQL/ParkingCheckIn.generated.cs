using System;
using System.Net.Http;
using System.Text.Json;
using System.Runtime.CompilerServices;
using Microsoft.Extensions.DependencyInjection;
using StrawberryShake;
using StrawberryShake.Transport.WebSockets;
using StrawberryShake.Transport.Http;
using EvvaRex.UI.Blazor.GraphQL;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class ParkingCheckIn_ParkingCheckIn_PrintRows_PrintingRow
        : global::System.IEquatable<ParkingCheckIn_ParkingCheckIn_PrintRows_PrintingRow>
        , IParkingCheckIn_ParkingCheckIn_PrintRows_PrintingRow
    {
        public ParkingCheckIn_ParkingCheckIn_PrintRows_PrintingRow(
            global::System.String text,
            global::System.String? oPosText,
            global::EvvaRex.UI.Blazor.GraphQL.OPosFontWeigths fontWeigth,
            global::EvvaRex.UI.Blazor.GraphQL.OPosAlignments textAlignment,
            global::EvvaRex.UI.Blazor.GraphQL.PrintFunction function)
        {
            Text = text;
            OPosText = oPosText;
            FontWeigth = fontWeigth;
            TextAlignment = textAlignment;
            Function = function;
        }


        public global::System.String Text { get; }

        public global::System.String? OPosText { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.OPosFontWeigths FontWeigth { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.OPosAlignments TextAlignment { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.PrintFunction Function { get; }

        public virtual global::System.Boolean Equals(
            ParkingCheckIn_ParkingCheckIn_PrintRows_PrintingRow? other)
        {
            if (other == null)
            {
                return false;
            }

            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            return (Text == null && other.Text == null || Text != null && Text.Equals(other.Text)) &&
                (OPosText == null && other.OPosText == null || OPosText != null && OPosText.Equals(other.OPosText)) &&
                FontWeigth.Equals(other.FontWeigth) &&
                TextAlignment.Equals(other.TextAlignment) &&
                Function.Equals(other.Function);
        }

        public override global::System.Boolean Equals(
            global::System.Object? obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((ParkingCheckIn_ParkingCheckIn_PrintRows_PrintingRow)obj);
        }

        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                global::System.Int32 hashCode = 5;

                if (Text != null)
                {
                    hashCode ^= 397 * Text.GetHashCode();
                }

                if (OPosText != null)
                {
                    hashCode ^= 397 * OPosText.GetHashCode();
                }

                hashCode ^= 397 * FontWeigth.GetHashCode();
                hashCode ^= 397 * TextAlignment.GetHashCode();
                hashCode ^= 397 * Function.GetHashCode();
                return hashCode;
            }
        }
    }
}
