namespace EvvaRex.Modelos.Shared.Auth
{
    /// <summary>
    /// Login form: the tenant (customer) to enter, the user, the password and the device name.
    /// </summary>
    public class LoginRequest
    {
        public string TenantId { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string MachineName { get; set; }
    }
}
