/*
 * Defines the contract for email senders: a subclass builds a message from subject, body and
 * recipient, adds attachments and To, Cc and Bcc recipients, then sends it through a data context
 * and returns a validation result.
 */
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Notifications {
    public abstract class BaseEmailSender {
        public DapperContext Context { get; set; }
        public abstract EmailSettings EmailSettings { get; set; }
        public abstract void GetMessageRequest(string subject, string body, string toEmail);
        public abstract void AddAttachment(string path);
        public abstract void AddToRecipients(string toEmail);
        public abstract void AddCcRecipients(string ccEmail);
        public abstract void AddBccRecipients(string bccEmail);
        public abstract Task<IValidable> SendAsync(DapperContext context);

        /// <summary>
        /// Throws unless overridden; callers should check SupportsReading first, which a reading
        /// subclass must also override to return true.
        /// </summary>
        public virtual Task<List<object>> ReadEmailsAsync(string subjectPrefix, string customPattern, DateTime fromDate, DateTime toDate, DapperContext context) {
            throw new NotImplementedException("Email reading is not supported by " + GetType().Name);
        }

        public virtual bool SupportsReading => false;
    }
}
