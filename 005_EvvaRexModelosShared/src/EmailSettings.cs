namespace EvvaRex.Modelos.Shared
{
    /// <summary>
    /// SMTP account the mail is sent through. The cache fills it from the company parameters
    /// (StrSmtp_Server, StrSmtp_User, StrSmtp_Password, StrSmtp_MailFrom, Smtp_EnableSSL,
    /// IntSmtp_Port, EmailSMTPAlterantePort, EmailSMTPUsarPuertoAlterno, EmailPermitirAutoEnviarse).
    /// </summary>
    public class EmailSettings
    {
        public string Host { get; set; }
        public string SmtpUser { get; set; }
        public string SmtpPassword { get; set; }
        public string SmtpSender { get; set; }
        public bool EnableSSL { get; set; }
        public int Port { get; set; }
        public int AlternativePort { get; set; }
        public bool UseAlternativePort { get; set; }
        public bool PermitirAutoEnviarse { get; set; }
        public bool IsBodyHtml { get; set; }
    }
}
