/*
 * Pairs a required Unit with an optional NewOpenCharacterEpisode as a protobuf-net message.
 */
namespace App.Models {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EvolutionUnitResult")]
  public class EvolutionUnitResult : global::ProtoBuf.IExtensible
  {
    private Unit _unit;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"unit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Unit unit
    {
      get { return _unit; }
      set { _unit = value; }
    }

    /// <summary>
    /// Defaults to null. Because the member is optional and its default is null, a null episode is
    /// left out of the output, and an absent field leaves it null after reading.
    /// </summary>
    private NewOpenCharacterEpisode _newOpenEpisode = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"newOpenEpisode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(NewOpenCharacterEpisode))]
    public NewOpenCharacterEpisode newOpenEpisode
    {
      get { return _newOpenEpisode; }
      set { _newOpenEpisode = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
