/*
 * Holds a security flag attached to a ticket as an immutable value: which flag it is, whether it
 * is supervisable, the prompt text and the ticket number. Equals and GetHashCode cover all four
 * fields, so equal data gives equal objects and equal hashes.
 */
using System;
using StrawberryShake;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetOrderById_GetOrderById_DocInfo_Tickets_SecurityTaskInfo_SecurityFlagInfo : global::System.IEquatable<GetOrderById_GetOrderById_DocInfo_Tickets_SecurityTaskInfo_SecurityFlagInfo>, IGetOrderById_GetOrderById_DocInfo_Tickets_SecurityTaskInfo_SecurityFlagInfo, IGetOrderById_GetOrderById_DocInfo_Tickets_SecurityTaskInfo, ISecurityFlagInfoCore
    {
        /// <summary>
        /// Stores the four values unchecked, so askText can be null and ticketId can be any double,
        /// including NaN.
        /// </summary>
        public GetOrderById_GetOrderById_DocInfo_Tickets_SecurityTaskInfo_SecurityFlagInfo(
            global::EvvaRex.UI.Blazor.GraphQL.SecurityFlags flag,
            bool supervisable,
            string? askText,
            double ticketId)
        {
            Flag = flag;
            Supervisable = supervisable;
            AskText = askText;
            TicketId = ticketId;
        }

        public global::EvvaRex.UI.Blazor.GraphQL.SecurityFlags Flag { get; }

        public bool Supervisable { get; }

        public string? AskText { get; }

        public double TicketId { get; }

        /// <summary>
        /// Null and identity shortcuts come first, and the exact-type check keeps subclasses from
        /// matching.
        /// </summary>
        public virtual bool Equals(GetOrderById_GetOrderById_DocInfo_Tickets_SecurityTaskInfo_SecurityFlagInfo? other)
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

            // TicketId uses double.Equals, which, unlike the == operator, treats two NaN values as
            // equal. AskText compares ordinally, and null equals only null.
            return Flag.Equals(other.Flag) && Supervisable.Equals(other.Supervisable) && ((AskText is null && other.AskText is null) || AskText is not null && AskText.Equals(other.AskText)) && TicketId.Equals(other.TicketId);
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

            return Equals((GetOrderById_GetOrderById_DocInfo_Tickets_SecurityTaskInfo_SecurityFlagInfo)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Example: a Flag whose underlying value is 0 leaves 5, Supervisable true gives 5
                // ^ 397 = 392, a null AskText adds 0, and TicketId 0.0 hashes to 0, so the result
                // is 392.
                var hash = 5;
                hash ^= 397 * Flag.GetHashCode();
                hash ^= 397 * Supervisable.GetHashCode();
                hash ^= 397 * (AskText is not null ? AskText.GetHashCode() : 0);
                hash ^= 397 * TicketId.GetHashCode();

                return hash;
            }
        }
    }
}
