/*
 * Serializable pairing of user ID and password; UserRepository writes it to local storage.
 */
using System;

namespace Program.Scripts.Domains.Auth.User
{
    [Serializable]
    public class Credential
    {
        public Credential(ID id, Password password)
        {
            Id = id;
            Password = password;
        }

        public ID Id { get; private set; }
        public Password Password { get; private set; }
    }
}
