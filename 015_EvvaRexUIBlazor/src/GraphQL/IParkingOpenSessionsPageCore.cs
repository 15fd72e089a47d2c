using System.Collections.Generic;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IParkingOpenSessionsPageCore {
        int TotalCount { get; }

        bool HasMore { get; }

        IReadOnlyList<IParkingOpenSessions_ParkingOpenSessions_Items> Items { get; }
    }
}
