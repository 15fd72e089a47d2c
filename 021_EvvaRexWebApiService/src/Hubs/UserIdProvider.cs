/*
 * Identifies each SignalR connection by the request's "userId" query-string value, lowercased and
 * trimmed, so "Ana " and "ana" map to the same user.
 */
using Microsoft.AspNet.SignalR;
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Security.Claims;
using System.Security.Principal;
using System.Web;

namespace EvvaRex.WebApi.Service.Hubs
{
    public class UserIdProvider : IUserIdProvider
    {
        public string GetUserId(IRequest request)
        {
            IPrincipal principal = request.User;
            string userid = request.QueryString["userId"].ToLower().Trim();
            return userid;
        }
    }
}
