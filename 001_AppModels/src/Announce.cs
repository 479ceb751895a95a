// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"Announce")]
    public partial class Announce : IExtensible
    {
        [ProtoMember(1, Name = @"announceInfo")]
        public List<AnnounceInfo> announceInfo { get; set; } = new List<AnnounceInfo>();

        [ProtoMember(2, Name = @"announceBannerInfo")]
        public List<AnnounceBannerInfo> announceBannerInfo { get; set; } = new List<AnnounceBannerInfo>();

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
