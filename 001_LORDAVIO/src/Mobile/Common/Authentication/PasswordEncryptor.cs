using System.Security.Cryptography;
using System.Text;

namespace LORDAVIO.Mobile.Common.Authentication
{
    /// <summary>
    /// Turns the password the user types into the form the login sends: Base64 of its SHA-256 hash,
    /// so the password itself never goes over the wire.
    /// </summary>
    public class PasswordEncryptor
    {
        public string GetEncryptedPassword(string password)
        {
            return Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(password ?? string.Empty)));
        }
    }
}
