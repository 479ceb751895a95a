/*
 * Wraps a user password and generates random ones. Characters are drawn from the 36 uppercase
 * letters and digits, and each index comes from a shared cryptographic random number generator.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace Program.Scripts.Domains.Auth.User
{
    [Serializable]
    public class Password
    {
        private readonly string _value;

        const string PASSWORD_CHARS = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
        const int PASSWORD_LENGTH = 10;
        /// <summary>
        /// A single static generator serves every NextIndex call.
        /// </summary>
        static readonly RNGCryptoServiceProvider _random = new RNGCryptoServiceProvider();

        public Password(string value)
        {
            _value = value;
        }

        private static int NextIndex(int length)
        {
            var buffer = new byte[4];
            _random.GetBytes(buffer);
            // Four random bytes are read as an unsigned int and reduced modulo length. With length
            // 36 this gives an index from 0 to 35.
            return (int)(BitConverter.ToUInt32(buffer, 0) % (uint)length);
        }

        public static string RandomString(int length)
        {
            // Each of the length characters draws its own index; a length of 0 returns an empty
            // string.
            return new string(Enumerable.Repeat(PASSWORD_CHARS, length)
                .Select(s => s[NextIndex(s.Length)]).ToArray());
        }

        /// <summary>
        /// ランダムでパスワードを生成
        /// </summary>
        public static Password GenerateRandom()
        {
            // Same generation as RandomString, with the length fixed at PASSWORD_LENGTH, 10
            // characters.
            var password = new string(Enumerable.Repeat(PASSWORD_CHARS, PASSWORD_LENGTH)
                .Select(s => s[NextIndex(s.Length)]).ToArray());

            return new Password(password);
        }


        public override string ToString()
        {
            return _value;
        }
    }
}
