using System;

namespace TORVATRA.Unity
{
    /// <summary>
    /// A user's profile as the social API returns it.
    /// </summary>
    public class Person
    {
        public string id;
        public string nickname;
        public string displayName;
        public string aboutMe;
        public DateTime? birthday;
        public Address addresses;
        public string profileUrl;
        public string thumbnailUrl;
        public string thumbnailUrlSmall;
        public string thumbnailUrlLarge;
        public string thumbnailUrlHuge;
        public string gender;
        public string age;
        public string bloodType;
        public bool? hasApp;
        public string userType;
        /// <summary>
        /// "1" is a guest account.
        /// </summary>
        public string grade;

        /// <summary>
        /// Names of the profile fields a request can ask for.
        /// </summary>
        public static class Fields
        {
            public const string Id = "id";
            public const string Nickname = "nickname";
            public const string AboutMe = "aboutMe";
            public const string Addresses = "addresses";
            public const string Birthday = "birthday";
            public const string Age = "age";
            public const string HasApp = "hasApp";
        }
    }
}
