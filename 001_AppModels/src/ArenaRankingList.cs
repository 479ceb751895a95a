/*
 * Groups three arena ranking lists, global, guild and friend, into one protobuf message under tags
 * 1 to 3, each holding ArenaListItem entries. The lists are exposed only through getters, so
 * protobuf-net fills them in place when it reads.
 */
using System;
using System.Collections.Generic;

namespace App.Models {

    [Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaRankingList")]
    public class ArenaRankingList :  global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Created with the object and never replaced, so callers can iterate without a null check. An
    /// empty list writes nothing for its tag.
    /// </summary>
    private readonly List<ArenaListItem> _globalRanking = new List<ArenaListItem>();
    private readonly List<ArenaListItem> _guild = new List<ArenaListItem>();
    private readonly List<ArenaListItem> _friend = new List<ArenaListItem>();

    [global::ProtoBuf.ProtoMember(1, Name = @"globalRanking", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ArenaListItem> globalRanking
    {
      get { return _globalRanking; }
    }

		[global::ProtoBuf.ProtoMember(2, Name = @"guild", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ArenaListItem> guild
    {
      get { return _guild; }
    }

		[global::ProtoBuf.ProtoMember(3, Name = @"friend", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ArenaListItem> friend
    {
      get { return _friend; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
