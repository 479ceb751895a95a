/*
 * Describes a guild as a protobuf-net message with nine required fields and four optional ones.
 * The required fields are id, name, icon id, resource id, introduction, message, play style,
 * activity time and auto-approve. The optional ones are three text-ID strings and a deleted flag.
 * The nested enums supply the numbers written for playStyle and activityTime. Each optional field
 * starts at the value named in its DefaultValue attribute, so an unset field is skipped when
 * writing and a missing one reads back as that value.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace App.Models
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Guild")]
    public partial class Guild : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net creates instances through this constructor, so the field initialisers below
        /// run before any tag is read.
        /// </summary>
        public Guild() {}

        /// <summary>
        /// Each initialiser must equal the DefaultValue on its property. protobuf-net leaves out a
        /// value equal to the default when writing and keeps the initialiser's value when the tag
        /// is missing. For example, a guild with isDeleted false sends no tag 13, and the reader's
        /// new Guild still holds false.
        /// </summary>
        private string _introductionTextID = "";
        private string _messageTextID = "";
        private string _nameTextID = "";
        private bool _isDeleted = false;
        private uint _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private uint _iconId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"iconId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iconId
        {
            get { return _iconId; }
            set { _iconId = value; }
        }
        private string _resourceId;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"resourceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string resourceId
        {
            get { return _resourceId; }
            set { _resourceId = value; }
        }
        private string _introduction;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"introduction", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string introduction
        {
            get { return _introduction; }
            set { _introduction = value; }
        }
        private string _message;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string message
        {
            get { return _message; }
            set { _message = value; }
        }
        /// <summary>
        /// An enum with TwosComplement is written as its number, so Leisurely goes out as varint 3;
        /// renaming a member keeps the wire value, but changing its Value does not.
        /// </summary>
        private PlayStyle _playStyle;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"playStyle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PlayStyle playStyle
        {
            get { return _playStyle; }
            set { _playStyle = value; }
        }
        private ActivityTime _activityTime;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"activityTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ActivityTime activityTime
        {
            get { return _activityTime; }
            set { _activityTime = value; }
        }
        private bool _autoApprove;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"autoApprove", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool autoApprove
        {
            get { return _autoApprove; }
            set { _autoApprove = value; }
        }
      /// <summary>
      /// Tags 10 to 13 are the optional members; any new member must take a number not used by tags
      /// 1 to 13.
      /// </summary>
      [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"introductionTextID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string introductionTextID
        {
            get { return _introductionTextID; }
            set { _introductionTextID = value; }
        }
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"messageTextID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string messageTextID
        {
            get { return _messageTextID; }
            set { _messageTextID = value; }
        }
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"nameTextID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string nameTextID
        {
            get { return _nameTextID; }
            set { _nameTextID = value; }
        }
        /// <summary>
        /// The required booleans above are always written, but isDeleted is sent only when true,
        /// because its default is false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"isDeleted", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(false)]
        public bool isDeleted
        {
            get { return _isDeleted; }
            set { _isDeleted = value; }
        }
      private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
    /// <summary>
    /// Values 0 to 5 are what go on the wire; NoneTime is 0, the value a new Guild holds until
    /// activityTime is set.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ActivityTime")]
        public enum ActivityTime
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"NoneTime", Value=0)]
            NoneTime = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"Morning", Value=1)]
            Morning = 1,
            [global::ProtoBuf.ProtoEnum(Name=@"Afternoon", Value=2)]
            Afternoon = 2,
            [global::ProtoBuf.ProtoEnum(Name=@"Evening", Value=3)]
            Evening = 3,
            [global::ProtoBuf.ProtoEnum(Name=@"Night", Value=4)]
            Night = 4,
            [global::ProtoBuf.ProtoEnum(Name=@"Midnight", Value=5)]
            Midnight = 5
        }
        
        /// <summary>
        /// None is 0 and is what playStyle holds on a new Guild; Biginner through Silently map to 1
        /// to 5, and only these numbers are serialized.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"PlayStyle")]
        public enum PlayStyle
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"None", Value=0)]
            None = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"Biginner", Value=1)]
            Biginner = 1,
            [global::ProtoBuf.ProtoEnum(Name=@"Welcomchat", Value=2)]
            Welcomchat = 2,
            [global::ProtoBuf.ProtoEnum(Name=@"Leisurely", Value=3)]
            Leisurely = 3,
            [global::ProtoBuf.ProtoEnum(Name=@"Plentifully", Value=4)]
            Plentifully = 4,
            [global::ProtoBuf.ProtoEnum(Name=@"Silently", Value=5)]
            Silently = 5
        }
        
    }
    
}
