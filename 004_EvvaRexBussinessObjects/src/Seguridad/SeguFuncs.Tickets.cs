/*
 * Reads and updates segu_Tickets rows by numeric ticket id: two methods mark a ticket Authorized,
 * one returns the row, one wraps it in a TicketStatus, and one reports whether it exists. Except
 * GetTicket, each method works through the disposable object from Cx.Clone and turns any exception
 * into false or null.
 */
using System;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Seguridad
{
    public static partial class SeguFuncs
    {
        /// <summary>
        /// Stores TicketState.Authorized on the ticket named in the request; an id of 0 returns
        /// false without querying.
        /// </summary>
        public static async Task<bool> SecurityAuthorize(AuthorizeRequest request, DapperContext context)
        {
            using var transactionCx = Cx.Clone(context);

            try
            {
                if (request.TicketId == 0)
                    return false;

                var ticket = await transactionCx.Select<segu_Tickets>().Where(x => x.TicketId == request.TicketId).FirstOrDefaultAsync();

                ticket.TicketState = (int)TicketState.Authorized;

                // Only TicketState is named as the member to update, so the rest of the row is not
                // listed for writing.
                _ = await transactionCx.UpdateAsync(ticket, ticket.GetMemberNames(g => g.TicketState));

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public static async Task<bool> CheckTicket(decimal ticketId, DapperContext context)
        {
            using var transactionCx = Cx.Clone(context);

            try
            {
                if (ticketId == 0)
                    return false;

                var ticket = await transactionCx.Select<segu_Tickets>().Where(x => x.TicketId == ticketId).FirstOrDefaultAsync();

                // A missing row returns false before any state is written.
                if (ticket == null)
                {
                    return false;
                }

                ticket.TicketState = (int)TicketState.Authorized;
                
                _ = await transactionCx.UpdateAsync(ticket, ticket.GetMemberNames(g => g.TicketState));

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Runs on the caller's context without a clone or try, so exceptions reach the caller and
        /// no match yields null.
        /// </summary>
        public static async Task<segu_Tickets> GetTicket(decimal ticketId, DapperContext dpCx)
        {
            var ticket = await dpCx.Select<segu_Tickets>().Where(x => x.TicketId == ticketId).FirstOrDefaultAsync();

            return ticket;
        }

        public static async Task<TicketStatus> GetTicketStatus(decimal idTicket, DapperContext context)
        {
            using var transactionCx = Cx.Clone(context);

            try
            {
                var ticket = await transactionCx.Select<segu_Tickets>().Where(x => x.TicketId == idTicket).FirstOrDefaultAsync();

                // The row is serialized with ToZJson and that text feeds the TicketStatus
                // constructor; any failure returns null from the catch.
                return new TicketStatus(ticket.ToZJson());
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns true when a row with this id exists, false when none matches or the query
        /// throws; the row is not modified.
        /// </summary>
        public static async Task<bool> CloseTicket(decimal idTicket, DapperContext context)
        {
            using var transactionCx = Cx.Clone(context);

            try
            {
                var ticket = await transactionCx.Select<segu_Tickets>().Where(x => x.TicketId == idTicket).FirstOrDefaultAsync();

                if (ticket == null)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
    }
}
