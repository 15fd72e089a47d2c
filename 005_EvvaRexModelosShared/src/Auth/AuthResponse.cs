namespace EvvaRex.Modelos.Shared.Auth
{
    /// <summary>
    /// Answer to a login: the bearer token and the user's name when Success, else ErrorMessage.
    /// </summary>
    public class AuthResponse
    {
        public bool Success { get; set; }
        public string Token { get; set; }
        public string UserRealName { get; set; }
        public string ErrorMessage { get; set; }
    }
}
