/*
 * Holds a person profile as string and list properties and converts it in both directions: the
 * implicit operator copies a Person in, and Compat builds a Person back. The two sides differ in
 * shape for birthday and addresses, so a round trip passes through string and list conversions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace TORVATRA.Unity.Api
{
    [Obsolete("use TORVATRA.Unity.RestApiHelper instead.")]
    public class TorvatraPerson
    {
        public TorvatraPerson()
        {
        }

        public string Id { get; set; }
        public string Nickname { get; set; }
        public string DisplayName { get; set; }
        public string AboutMe { get; set; }
        public string Birthday { get; set; }
        public IList<TorvatraAddress> Addresses { get; set; }
        public string ProfileUrl { get; set; }
        public string ThumbnailUrl { get; set; }
        public string ThumbnailUrlSmall { get; set; }
        public string ThumbnailUrlLarge { get; set; }
        public string ThumbnailUrlHuge { get; set; }
        public string Gender { get; set; }
        public string Age { get; set; }
        public string BloodType { get; set; }
        public bool HasApp { get; set; }
        public string UserType { get; set; }

        public static implicit operator TorvatraPerson(Person other)
        {
            // Birthday becomes the DateTime's ToString text, or null when unset. Addresses always
            // gets a list of exactly one element made by casting other.addresses, and a missing
            // hasApp reads as false.
            return new TorvatraPerson()
            {
                Id = other.id,
                Nickname = other.nickname,
                DisplayName = other.displayName,
                AboutMe = other.aboutMe,
                Birthday = other.birthday?.ToString(),
                Addresses = new List<TorvatraAddress>() { (TorvatraAddress) other.addresses },
                ProfileUrl = other.profileUrl,
                ThumbnailUrl = other.thumbnailUrl,
                ThumbnailUrlSmall = other.thumbnailUrlSmall,
                ThumbnailUrlLarge = other.thumbnailUrlLarge,
                ThumbnailUrlHuge = other.thumbnailUrlHuge,
                Gender = other.gender,
                Age = other.age,
                BloodType = other.bloodType,
                HasApp = other.hasApp ?? false,
                UserType=other.userType
            };
        }

        public Person Compat()
        {
            // Birthday goes back through DateTime.Parse, so it must hold text that method can
            // read. Only the first entry of Addresses is kept, and it is null when the list is
            // null or empty.
            return new Person
            {
                id = Id,
                nickname = Nickname,
                displayName = DisplayName,
                aboutMe = AboutMe,
                birthday = Birthday != null ? DateTime.Parse(Birthday) : (DateTime?)null,
                addresses = Addresses?.Select(x => x?.Compat()).ToList().FirstOrDefault(),
                profileUrl = ProfileUrl,
                thumbnailUrl = ThumbnailUrl,
                thumbnailUrlSmall = ThumbnailUrlSmall,
                thumbnailUrlLarge = ThumbnailUrlLarge,
                thumbnailUrlHuge = ThumbnailUrlHuge,
                gender = Gender,
                age = Age,
                bloodType = BloodType,
                hasApp = HasApp,
                userType=UserType
            };
        }
    }
}
