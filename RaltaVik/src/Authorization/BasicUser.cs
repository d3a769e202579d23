/*
 * Holds one Basic-authentication user whose password is kept only in encrypted form: Password
 * encrypts on set and decrypts on get through the shared encryptor, and Password_Encrypted is the
 * form that gets serialized.
 */
using RaltaVik.Security;
using System.Text.Json.Serialization;

namespace RaltaVik.Authorization
{
    /// <summary>
    /// A user of Basic authentication. Only the encrypted password is saved in the .jcfg.
    /// </summary>
    public class BasicUser
    {
        private string _password_enc = "";

        public BasicUser()
        {
        }

        public BasicUser(string username, string password)
        {
            Username = username;
            Password = password;
        }

        public string Username { get; set; } = "";

        public string Password_Encrypted
        {
            get => _password_enc;
            set => _password_enc = value;
        }

        /// <summary>
        /// Ignored by JSON, so only Password_Encrypted is written and read back when the settings
        /// are saved and loaded.
        /// </summary>
        [JsonIgnore]
        public string Password
        {
            get => ConnectionStringEncryptor.Instance.Decrypt(_password_enc);
            set => _password_enc = ConnectionStringEncryptor.Instance.Encrypt(value);
        }
    }
}
