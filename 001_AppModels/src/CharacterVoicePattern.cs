// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"CharacterVoicePattern")]
    public partial class CharacterVoicePattern : IExtensible
    {
        /// <summary>
        /// Unsigned, so never negative; reads as 0 when absent.
        /// </summary>
        [ProtoMember(1, Name = @"ID")]
        public uint ID { get; set; }

        [ProtoMember(2, Name = @"buttonText")]
        public string buttonText { get; set; }

        [ProtoMember(3, Name = @"priority")]
        public uint priority { get; set; }

        [ProtoMember(4, Name = @"resourceSuffix")]
        public string resourceSuffix { get; set; }

        /// <summary>
        /// String fields stay null, not empty, when the server leaves them out; concatenating
        /// assetBundlePrefix or resourceSuffix then yields no text for that part rather than
        /// failing.
        /// </summary>
        [ProtoMember(5, Name = @"assetBundlePrefix")]
        public string assetBundlePrefix { get; set; }

        /// <summary>
        /// startDate and endDate are plain uint numbers; nothing in this class compares them or
        /// checks their order.
        /// </summary>
        [ProtoMember(6, Name = @"startDate")]
        public uint startDate { get; set; }

        [ProtoMember(7, Name = @"endDate")]
        public uint endDate { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
