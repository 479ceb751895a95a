// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"AnnounceBannerInfo")]
    public partial class AnnounceBannerInfo : IExtensible
    {
        [ProtoMember(1, Name = @"bannerID")]
        public uint bannerID { get; set; }

        /// <summary>
        /// Left null when the message omits it, since the property has no initializer.
        /// </summary>
        [ProtoMember(2, Name = @"resourceID")]
        public string resourceID { get; set; }

        /// <summary>
        /// UNKNOWN is 0, so a banner without a resourceKind field deserializes as UNKNOWN rather
        /// than any real kind; callers branching on Image, Video or Youtube need a case for it.
        /// </summary>
        [ProtoMember(3, Name = @"resourceKind")]
        public Kind resourceKind { get; set; }

        [ProtoMember(4, Name = @"announceID")]
        public uint announceID { get; set; }

        [ProtoContract(Name = @"Kind")]
        public enum Kind
        {
            [ProtoEnum(Name = @"UNKNOWN")] UNKNOWN = 0,
            [ProtoEnum(Name = @"Image")] Image = 1,
            [ProtoEnum(Name = @"Video")] Video = 2,
            [ProtoEnum(Name = @"Youtube")] Youtube = 3
        }

        /// <summary>
        /// Created lazily: GetExtensionObject with createIfMissing false gives null when no unknown
        /// fields were read.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
