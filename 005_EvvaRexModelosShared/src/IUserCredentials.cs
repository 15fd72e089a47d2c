/*
 * Holds a user name, password, service token and a serialized form, with a Crypt operation that
 * takes a password string.
 */
namespace EvvaRex.Modelos.Shared
{
    public interface IUserCredentials
    {
        string Usuario { get; set; }
        string Password { get; set; }
        string ServiceToken { get; set; }
        string Serialized { get; set; }
        string Crypt(string cryptPassword);
    }
}
