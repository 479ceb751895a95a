/*
 * Describes one recommended user as a protobuf-net message: a friend user ID, a nested GameUser, a
 * level, an unsigned lastLogin value and two flags, isRequest and isApproval. All six members are
 * required, so each is written even when it holds its default.
 */
using ProtoBuf;
using System;
namespace App.Models
{
    [Serializable, ProtoContract(Name = @"RecommendUserListResult")]
    public  class RecommendUserListResult : IExtensible
    {
        private int _friendUserID;
        private GameUser _userData;
        private int _level;
        /// <summary>
        /// Stored and sent as an unsigned varint. The class does no conversion, so the sender's
        /// value reaches callers unchanged.
        /// </summary>
        private uint _lastLogin;
        /// <summary>
        /// isRequest and isApproval are independent booleans; nothing here stops both from being
        /// true at once.
        /// </summary>
        private bool _isRequest;
        private bool _isApproval;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired = true, Name=@"friendUserID", DataFormat = DataFormat.TwosComplement)]
        public int friendUserID
        {
            get { return _friendUserID; }
            set { _friendUserID = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"userData", DataFormat = DataFormat.Default)]
        public GameUser userData
        {
            get { return _userData; }
            set { _userData = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        [ProtoMember(4, IsRequired = true, Name=@"lastLogin", DataFormat = DataFormat.TwosComplement)]
        public uint lastLogin
        {
            get { return _lastLogin; }
            set { _lastLogin = value; }
        }
        [ProtoMember(5, IsRequired = true, Name=@"isRequest", DataFormat = DataFormat.Default)]
        public bool isRequest
        {
            get { return _isRequest; }
            set { _isRequest = value; }
        }
        [ProtoMember(6, IsRequired = true, Name=@"isApproval", DataFormat = DataFormat.Default)]
        public bool isApproval
        {
            get { return _isApproval; }
            set { _isApproval = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
