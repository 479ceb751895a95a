// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"Unit")]
    public partial class Unit : IExtensible
    {
        /// <summary>
        /// The numbers are wire keys. status takes 100, so a new field can use any free number from
        /// 9 to 99 without clashing with the ones below.
        /// </summary>
        [ProtoMember(1, Name = @"id")]
        public int id { get; set; }

        /// <summary>
        /// character has no initializer, so it stays null until it is read from a message or set by
        /// code. Check it before use.
        /// </summary>
        [ProtoMember(2, Name = @"character")]
        public Character character { get; set; }

        [ProtoMember(3, Name = @"breakLimit")]
        public uint breakLimit { get; set; }

        [ProtoMember(4, Name = @"level")]
        public uint level { get; set; }

        [ProtoMember(5, Name = @"experience")]
        public uint experience { get; set; }

        [ProtoMember(6, Name = @"favorite")]
        public bool favorite { get; set; }

        [ProtoMember(7, Name = @"acquisitionAt")]
        public uint acquisitionAt { get; set; }

        [ProtoMember(8, Name = @"isOwner")]
        public bool isOwner { get; set; }

        /// <summary>
        /// status is a nested message under key 100. Like character, it is null unless the message
        /// carried it.
        /// </summary>
        [ProtoMember(100, Name = @"status")]
        public CharacterStatus status { get; set; }

        /// <summary>
        /// Stores fields with numbers this class does not declare, so a read-then-write round trip
        /// keeps them. The object is created only when createIfMissing asks for it.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
