/*
 * Sends the ID of the guild to request entry to, as a single required varint under tag 1.
 */
using ProtoBuf;
using System;
namespace App.Models
{
    [Serializable, ProtoContract(Name = @"RequestGuildEntryParameter")]
    public  class RequestGuildEntryParameter : IExtensible
    {
        private int _guildID;
        private IExtension extensionObject;
        /// <summary>
        /// Required, so an ID of 0 is still written rather than dropped.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"guildID", DataFormat = DataFormat.TwosComplement)]
        public int guildID
        {
            get { return _guildID; }
            set { _guildID = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
