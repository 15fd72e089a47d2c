/*
 * Keeps an in-memory map from user name to that user's last token response, plus an expiry time
 * worked out locally when the token is stored. AddUser replaces any earlier entry for the name.
 * GetUser returns null for a null or unknown name. SecondsToExpire reports the time left, so
 * callers can decide when to refresh.
 */
using System;
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.ApiCustCare
{
    public class AccessStateContainer
    {
        readonly Dictionary<string, TokenHolder> ObjectTunnel =
            new Dictionary<string, TokenHolder>();

        public AccessStateContainer()
        {
            ObjectTunnel = new Dictionary<string, TokenHolder>();


        }

      
        public TokenHolder GetUser(string userName)
        {
            if (userName != null && ObjectTunnel.TryGetValue(userName, out var result))
                return result;
            return null;
        }

        public void AddUser(string userName, AccessTokenResponse result)
        {
            if (ObjectTunnel.ContainsKey(userName))
                ObjectTunnel.Remove(userName);
            // Expiry is counted from now: ExpiresIn 3600 stored at 10:00:00 gives 11:00:00. A null
            // ExpiresIn gives now minus 5 seconds, so the entry already reads as expired.
            ObjectTunnel.Add(userName, new TokenHolder
            {
                Token = result,
                ExpirationDate = DateTime.Now.AddSeconds(result.ExpiresIn ?? -5)
            });
        }



       public void RemoveUser(string userName)
        {
            if (ObjectTunnel.ContainsKey(userName))
                ObjectTunnel.Remove(userName);
        }


        public double SecondsToExpire(string userName)
        {
            var holder = GetUser(userName);
            // An unknown user reports a very large positive value, so a small refresh threshold is
            // never reached.
            if (holder == null) return 999999999999d;
            return (holder.ExpirationDate - DateTime.Now).TotalSeconds;
        }

        public class TokenHolder
        {
            public AccessTokenResponse Token { get; set; }
            public DateTime ExpirationDate { get; set; }

        }
    }
}
