/*
 * Records whether a flagged task was authorized, its table entry, and when the attempt was made.
 */
using System;

namespace EvvaRex.Modelos.Shared.Security
{
    public class AuthorizedState
    {
        public bool Authorized { get; set; }
        public SecurityFlagInfo FlagInfo { get; set; }
        public DateTime AuthorizedTryDate { get; set; }
    }
}
