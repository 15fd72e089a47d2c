/*
 * Reads a ticket from its ZJson text and answers questions about it: its state, whether it was
 * approved, who requested it, and which task it was for. The constructor parses the text once and
 * caches the segu_Tickets object. Almost every later check reads that cached object, but GetState
 * parses TicketInfo again on each call.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using System;

namespace EvvaRex.Modelos.Shared.Security
{
    public class TicketStatus : BaseModel
    {        
        public TicketStatus(string ticketInfo)
        {
            TicketInfo = ticketInfo;
            TicketId = GetTicket().TicketId;
        }
        public string TicketInfo { get; set; }

        segu_Tickets Ticket { get; set; }

        segu_Tickets GetTicket()
        {
            // Deserializes the ticket only while no ticket is cached. After that, a change to
            // TicketInfo is not reflected here.
            Ticket = Ticket ?? TicketInfo.FromZJson<segu_Tickets>(false);
            return Ticket;
        }
                
        public TicketState GetState()
        {
            // Reads the current TicketInfo rather than the cached ticket.
            return (TicketState)TicketInfo.FromZJson<segu_Tickets>(false).TicketState;
        }

        public bool IsInState(TicketState expectedState)
        {
            return GetTicket().TicketState == (int)expectedState;
        }

        public bool IsAproved()
        {
            return GetTicket().TicketState == (int)TicketState.APROVED;
        }
        public bool IsAproved(SecurityFlags task)
        {
            // The task name is parsed only when the ticket is approved, because && stops at the
            // first false.
            return GetTicket().TicketState == (int)TicketState.APROVED && RequestedTask() == task;
        }

        public bool IsRequestedByThisId(string requesterId)
        {
            return GetTicket().RequestGuid == requesterId;
        }

        public SecurityFlags RequestedTask()
        {
            // MethodName must exactly match a SecurityFlags member name, since the parse is
            // case-sensitive. Otherwise Enum.Parse throws.
            return (SecurityFlags)Enum.Parse(typeof(SecurityFlags), GetTicket().MethodName);
        }
    }
}
