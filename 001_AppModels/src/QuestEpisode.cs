/*
 * A protobuf-net quest episode: a scenario id, an episode number, a name and a list of admission
 * costs, embedded in Quest through its episode member.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace App.Models {
  [Serializable]
  [ProtoContract(Name = "QuestEpisode")]
  public class QuestEpisode : IExtensible {

    private int _scenarioId;
    [ProtoMember(1, IsRequired = true, Name = "scenarioId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int scenarioId {
      get { return _scenarioId; }
      set { _scenarioId = value; }
    }

    /// <summary>
    /// Required, so it is written even when it is 0.
    /// </summary>
    private int _number;
    [ProtoMember(2, IsRequired = true, Name = "number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int number {
      get { return _number; }
      set { _number = value; }
    }

    private string _name;
    [ProtoMember(3, IsRequired = true, Name = "name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name {
      get { return _name; }
      set { _name = value; }
    }

    /// <summary>
    /// A read-only list created with the object, so deserializing fills it in place and an empty
    /// list writes no tag 4. QuestBattle lists the same AdmissionConsume type.
    /// </summary>
    private readonly List<AdmissionConsume> _admissionConsumes = new List<AdmissionConsume>();
    [ProtoMember(4, Name = "admissionConsumes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<AdmissionConsume> admissionConsumes {
      get { return _admissionConsumes; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
