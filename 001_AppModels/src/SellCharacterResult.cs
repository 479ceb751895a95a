/*
 * Returns the profits from selling characters as a repeated list of SellProfitItem messages under
 * field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name=@"SellCharacterResult")]
    [global::System.Serializable]
    public class SellCharacterResult : IExtensible
    {
        /// <summary>
        /// protobuf-net appends decoded entries into this list.
        /// </summary>
        private List<App.Models.SellProfitItem> _profits = new List<App.Models.SellProfitItem>();
        /// <summary>
        /// Each entry is encoded as its own length-prefixed message, and an empty result carries no
        /// bytes at all. The setter lets callers swap in a different list instance.
        /// </summary>
        [ProtoMember(1, Name=@"profits", DataFormat = DataFormat.Default)]
        public List<App.Models.SellProfitItem> profits
        {
            get { return _profits; }
            set { _profits = value; }
        }
  
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
