/*
 * A protobuf-net quest entry with an id, a type string, a name, new and cleared flags, and two
 * optional nested messages, an episode and a battle. The flags use tags 4 and 5 but are declared
 * after tags 6 and 7. The order has no effect, because the wire identifies fields by tag number,
 * not by declaration order.
 */
using System;
using ProtoBuf;

namespace App.Models {
  [Serializable]
  [ProtoContract(Name = "Quest")]
  public class Quest : IExtensible {

    private int _id;
    [ProtoMember(1, IsRequired = true, Name = "id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }

    private string _type;
    [ProtoMember(2, IsRequired = true, Name = "type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string type {
      get { return _type; }
      set { _type = value; }
    }

    private string _name;
    [ProtoMember(3, IsRequired = true, Name = "name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name {
      get { return _name; }
      set { _name = value; }
    }

    /// <summary>
    /// Both nested messages start as null and are skipped on write while null. On read, a missing
    /// tag 6 or 7 leaves the member null, so callers need to check for null before using episode or
    /// battle.
    /// </summary>
    private QuestEpisode _episode = null;
    [global::System.ComponentModel.DefaultValue(null)]
    [ProtoMember(6, IsRequired = false, Name = "episode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public QuestEpisode episode {
      get { return _episode; }
      set { _episode = value; }
    }

    private QuestBattle _battle = null;
    [global::System.ComponentModel.DefaultValue(null)]
    [ProtoMember(7, IsRequired = false, Name = "battle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public QuestBattle battle {
      get { return _battle; }
      set { _battle = value; }
    }

    /// <summary>
    /// Required bools are written even when they are false.
    /// </summary>
    private bool _isNew;
    [ProtoMember(4, IsRequired = true, Name = "isNew", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isNew {
      get { return _isNew; }
      set { _isNew = value; }
    }

    private bool _isCleared;
    [ProtoMember(5, IsRequired = true, Name = "isCleared", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isCleared {
      get { return _isCleared; }
      set { _isCleared = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
