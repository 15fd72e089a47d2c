/*
 * Selects a mail client mode. NotSet is 0 and so the default; the other values pick plain SMTP or
 * a Google or Microsoft variant.
 */
using EvvaRex.Common.Enums;
using EvvaRex.Recursos;
using MimeKit;
using MailKit.Net.Smtp;
using EvvaRex.Modelos.Shared.Transaccional;
using MailKit.Net.Imap;
using MailKit.Security;
using Org.BouncyCastle.Asn1.Ocsp;

namespace EvvaRex.BussinessObjects.Notifications
{
    public enum ModoClienteCorreoEnum
    {
        NotSet = 0,
        SMTP = 1,
        GoogleOauth = 2,
        MicrosoftOauth = 3,
        MicrosoftSmtp = 4,
    }
}
