/*
 * An empty protobuf-net message with no declared fields, so any fields a reader finds are kept
 * only in the extension object.
 */
using System;
using ProtoBuf;

namespace App.Models {
  [Serializable]
  [ProtoContract(Name = "QuestEpisodeProgressResult")]
  public class QuestEpisodeProgressResult : IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
