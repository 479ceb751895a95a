/*
 * Reports the outcome of a scout request on a game user: a success flag, an optional error and
 * guild details. It is a pure protobuf-net data holder. isSuccess and isInSameGuild are always on
 * the wire, while the error and the two guild strings appear only when they differ from their
 * defaults.
 */
using System;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name=@"ScoutGameUserResult")]
    [global::System.Serializable]
    public class ScoutGameUserResult : IExtensible
    {
        private bool _isSuccess;
        [ProtoMember(1, IsRequired = true, Name=@"isSuccess", DataFormat = DataFormat.Default)]
        public bool isSuccess
        {
            get { return _isSuccess; }
            set { _isSuccess = value; }
        }
        /// <summary>
        /// Null by default and left out of the payload while null, so a reader gets null unless the
        /// sender set field 2.
        /// </summary>
        private App.Models.Error _error = null;
        [ProtoMember(2, IsRequired = false, Name=@"error", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public App.Models.Error error
        {
            get { return _error; }
            set { _error = value; }
        }
        private bool _isInSameGuild;
        /// <summary>
        /// Required, so false is still written and a reader always receives an explicit value.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"isInSameGuild", DataFormat = DataFormat.Default)]
        public bool isInSameGuild
        {
            get { return _isInSameGuild; }
            set { _isInSameGuild = value; }
        }
        /// <summary>
        /// guildName and guildIconResourceId both default to empty. An empty value is skipped on
        /// write, and a missing one decodes as empty, never null.
        /// </summary>
        private string _guildName = "";
        [ProtoMember(4, IsRequired = false, Name=@"guildName", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string guildName
        {
            get { return _guildName; }
            set { _guildName = value; }
        }
        private string _guildIconResourceId = "";
        [ProtoMember(5, IsRequired = false, Name=@"guildIconResourceId", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string guildIconResourceId
        {
            get { return _guildIconResourceId; }
            set { _guildIconResourceId = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
