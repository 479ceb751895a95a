/*
 * A protobuf-net message naming a chapter and the progress step reached in it, either Start or
 * Complete.
 */
using System;
using ProtoBuf;

namespace App.Models {
  [Serializable]
  [ProtoContract(Name = "QuestEpisodeProgressParameter")]
  public class QuestEpisodeProgressParameter : IExtensible {

    /// <summary>
    /// Required int, so it is always written.
    /// </summary>
    private int _chapterId;
    [ProtoMember(1, IsRequired = true, Name = "chapterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int chapterId {
      get { return _chapterId; }
      set { _chapterId = value; }
    }

    private EpisodeProgressType _episodeProgress;
    [ProtoMember(2, IsRequired = true, Name = "episodeProgress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EpisodeProgressType episodeProgress {
      get { return _episodeProgress; }
      set { _episodeProgress = value; }
    }

    /// <summary>
    /// Only 1 and 9 are named. A new instance holds 0 in episodeProgress, which matches neither
    /// member, and because the field is required that 0 is written. Set the field before
    /// serializing.
    /// </summary>
    [ProtoContract(Name = "EpisodeProgressType")]
    public enum EpisodeProgressType
    {

      [ProtoEnum(Name = "Start", Value = 1)]
              Start = 1,

      [ProtoEnum(Name = "Complete", Value = 9)]
              Complete = 9,
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
