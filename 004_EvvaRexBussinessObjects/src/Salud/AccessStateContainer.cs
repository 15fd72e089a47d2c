/*
 * Keeps an in-memory map from user name to that user's login response plus an expiry one day after
 * storing, so callers can look up, replace, drop or time-check a stored token.
 */
using System;
using System.Collections.Generic;

namespace EvvaRex.BussinessObjects.Salud
{
    public class AccessStateContainer
    {
        private readonly Dictionary<string, TokenHolder> ObjectTunnel = new Dictionary<string, TokenHolder>();

        public AccessStateContainer()
        {
            ObjectTunnel = new Dictionary<string, TokenHolder>();
        }

        public TokenHolder? GetUser(string? userName)
        {
            if (userName != null)
                if (ObjectTunnel.TryGetValue(userName, out var value))
                    return value;
            return null;
        }

        /// <summary>
        /// Any existing entry for the name is replaced, not merged. Expiry uses local time: a token
        /// stored at 10:00 expires at 10:00 the next day.
        /// </summary>
        public void AddUser(string userName, LoginResponse result)
        {
            if (ObjectTunnel.ContainsKey(userName))
                ObjectTunnel.Remove(userName);
            ObjectTunnel.Add(userName, new TokenHolder()
            {
                Token = result,
                ExpirationDate = DateTime.Now.AddDays(1)
            });
        }


        public void RemoveUser(string userName)
        {
            if (ObjectTunnel.ContainsKey(userName))
                ObjectTunnel.Remove(userName);
        }

        /// <summary>
        /// Negative once the expiry has passed, since the difference is not clamped.
        /// </summary>
        public double SecondsToExpire(string userName)
        {
            var user = GetUser(userName);
            // An unknown or null name yields this very large value instead of zero.
            if (user == null)
                return 999999999999;
            return (user.ExpirationDate - DateTime.Now).TotalSeconds;
        }

        public class TokenHolder
        {
            public LoginResponse Token { get; set; }
            public DateTime ExpirationDate { get; set; }
        }
    }
}
