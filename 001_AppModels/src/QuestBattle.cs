/*
 * A protobuf-net description of a quest battle: its battle id, optional mana settings, lists of
 * admission costs, admission conditions, achievements and bool flags, optional challenge and
 * open-time limits, and a group id. Quest refers to one of these through its battle member. The
 * four lists are read-only properties backed by lists created at construction. The serializer
 * fills them in place when reading, and callers add or clear items rather than replace the list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace App.Models {
  [Serializable]
  [ProtoContract(Name = "QuestBattle")]
  public class QuestBattle : IExtensible {

    private int _battleId;
    [ProtoMember(1, IsRequired = true, Name = "battleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int battleId {
      get { return _battleId; }
      set { _battleId = value; }
    }

    /// <summary>
    /// The mana and limit members start as null and are omitted from the output while they stay
    /// null.
    /// </summary>
    private QuestMana _questMana = null;
    [global::System.ComponentModel.DefaultValue(null)]
    [ProtoMember(2, IsRequired = false, Name = "questMana", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public QuestMana questMana {
      get { return _questMana; }
      set { _questMana = value; }
    }

    private Mana _recommendedMana = null;
    [global::System.ComponentModel.DefaultValue(null)]
    [ProtoMember(3, IsRequired = false, Name = "recommendedMana", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Mana recommendedMana {
      get { return _recommendedMana; }
      set { _recommendedMana = value; }
    }

    /// <summary>
    /// A repeated field with no IsRequired, so an empty list writes nothing. Reading into an object
    /// that already holds items appends to those items rather than replacing them.
    /// </summary>
    private readonly List<AdmissionConsume> _admissionConsumes = new List<AdmissionConsume>();
    [ProtoMember(4, Name = "admissionConsumes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<AdmissionConsume> admissionConsumes {
      get { return _admissionConsumes; }
    }

    private readonly List<AdmissionCondition> _admissionConditions = new List<AdmissionCondition>();
    [ProtoMember(5, Name = "admissionConditions", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<AdmissionCondition> admissionConditions {
      get { return _admissionConditions; }
    }

    private readonly List<Achievement> _achievements = new List<Achievement>();
    [ProtoMember(6, Name = "achievements", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Achievement> achievements {
      get { return _achievements; }
    }

    /// <summary>
    /// IsPacked is not set, so each bool is written as its own tag 7 entry. A list of n flags
    /// therefore takes 2n bytes: one tag byte and one value byte per flag.
    /// </summary>
    private readonly List<bool> _HavingAchievements = new List<bool>();
    [ProtoMember(7, Name = "HavingAchievements", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<bool> HavingAchievements {
      get { return _HavingAchievements; }
    }

    private ChallengeLimit _challengeLimit = null;
    [global::System.ComponentModel.DefaultValue(null)]
    [ProtoMember(8, IsRequired = false, Name = "challengeLimit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ChallengeLimit challengeLimit {
      get { return _challengeLimit; }
      set { _challengeLimit = value; }
    }

    private OpenTimeLimit _openTimeLimit = null;
    [global::System.ComponentModel.DefaultValue(null)]
    [ProtoMember(9, IsRequired = false, Name = "openTimeLimit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public OpenTimeLimit openTimeLimit {
      get { return _openTimeLimit; }
      set { _openTimeLimit = value; }
    }

    /// <summary>
    /// Optional int with a default of 0. A group id of 0 is not written, and a missing tag 10 reads
    /// back as 0.
    /// </summary>
    private int _questGroupID = 0;
    [global::System.ComponentModel.DefaultValue(0)]
    [ProtoMember(10, IsRequired = false, Name = "questGroupID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int questGroupID {
      get { return _questGroupID; }
      set { _questGroupID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
