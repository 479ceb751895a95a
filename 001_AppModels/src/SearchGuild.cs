/*
 * Describes a guild in a search result, with the user's join status toward it and an optional
 * entry id, for protobuf-net. status and listableGuild are required and always written. entryId is
 * written only when it is non-zero.
 */
using System;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name=@"SearchGuild")]
    [global::System.Serializable]
    public class SearchGuild : IExtensible
    {
        /// <summary>
        /// The JoinStatus enum travels as its integer. approveScout is 0, which is also the value a
        /// new instance holds before anything is assigned.
        /// </summary>
        private App.Models.SearchGuild.JoinStatus _status;
        [ProtoMember(1, IsRequired = true, Name=@"status", DataFormat = DataFormat.TwosComplement)]
        public App.Models.SearchGuild.JoinStatus status
        {
            get { return _status; }
            set { _status = value; }
        }
        private App.Models.ListableGuild _listableGuild;
        [ProtoMember(2, IsRequired = true, Name=@"listableGuild", DataFormat = DataFormat.Default)]
        public App.Models.ListableGuild listableGuild
        {
            get { return _listableGuild; }
            set { _listableGuild = value; }
        }
        /// <summary>
        /// Zero is the default, so an entry id of 0 is not sent, and a missing field 3 reads back
        /// as 0.
        /// </summary>
        private uint _entryId = default(uint);
        [ProtoMember(3, IsRequired = false, Name=@"entryId", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint entryId
        {
            get { return _entryId; }
            set { _entryId = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        /// <summary>
        /// The numbers 0 to 2, not the member names, are what the wire carries for status.
        /// </summary>
        [ProtoContract(Name=@"JoinStatus")]
        public enum JoinStatus
        {
            
            [ProtoEnum(Name=@"approveScout", Value=0)]
            approveScout = 0,
            
            [ProtoEnum(Name=@"requestEntry", Value=1)]
            requestEntry = 1,
            
            [ProtoEnum(Name=@"abandonEntry", Value=2)]
            abandonEntry = 2
        }

    }
}
