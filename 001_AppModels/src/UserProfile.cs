// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"UserProfile")]
    public partial class UserProfile : IExtensible
    {
        /// <summary>
        /// arenaStatus, gameUser, partnerCharacter and guild are nested messages with no
        /// initializer. Each stays null when the server leaves it out, so callers must check before
        /// using them.
        /// </summary>
        [ProtoMember(1, Name = @"arenaStatus")]
        public ArenaStatus arenaStatus { get; set; }

        [ProtoMember(2, Name = @"gameUser")]
        public GameUser gameUser { get; set; }

        [ProtoMember(3, Name = @"partnerCharacter")]
        public Unit partnerCharacter { get; set; }

        [ProtoMember(4, Name = @"guild")]
        public Guild guild { get; set; }

        /// <summary>
        /// Both flags default to false, which is also the value they keep when the message omits
        /// them.
        /// </summary>
        [ProtoMember(5, Name = @"existsNewUserIcon")]
        public bool existsNewUserIcon { get; set; }

        [ProtoMember(6, Name = @"existsNewSpecialUserIcon")]
        public bool existsNewSpecialUserIcon { get; set; }

        /// <summary>
        /// Keeps fields that have no matching property, so they survive being read and written
        /// back. createIfMissing decides whether an empty store is made.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
