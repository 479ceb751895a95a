/*
 * Models a user as an ID with an optional Credential, and maps the login Type to a fixed string.
 */
namespace Program.Scripts.Domains.Auth.User
{
    internal static class TypeExt
    {
        public static string DisplayName(this Type type)
        {
            var items = new[]
            {
                "torvatra_web",
                "torvatra_native",
                "android_guest",
                "ios_guest",
                "android_torvatra",
                "ios_torvatra",
            };

            // Indexes by the enum's integer value, so the enum order must match this array. A
            // value outside 0 to 5 throws IndexOutOfRangeException.
            return items[(int)type];
        }
    }

    public class User
    {
        private readonly ID _id;
        private Credential _credential;
        /// <summary>
        /// The credential stays null here until SetCredential is called, and Persist skips a user
        /// without one.
        /// </summary>
        public User(ID id)
        {
            _id = id;
        }

        public User(ID id, Credential credential)
        {
            _id = id;
            _credential = credential;
        }

        public void SetCredential(Password password)
        {
            // The new credential always reuses this user's own ID.
            _credential = new Credential(_id, password);
        }

        public Credential GetCredential()
        {
            return _credential;
        }
    }
}
