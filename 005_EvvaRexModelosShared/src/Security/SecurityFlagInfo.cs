/*
 * Describes one security flag: whether it can be supervised, and the prompt text (AskText) shown
 * when approval is asked for. TicketId is the only value left out of the constructor.
 */
namespace EvvaRex.Modelos.Shared.Security
{
    public class SecurityFlagInfo
    {
        public SecurityFlagInfo(SecurityFlags flag, bool supervisable, string askText)
        {
            Flag = flag;
            Supervisable = supervisable;
            AskText = askText;
        }
        public SecurityFlags Flag { get; set; }
        public bool Supervisable { get; set; }
        public string AskText { get; set; }
        public double TicketId { get; set; }
    }
}
