/*
 * Describes one arena reward as a protobuf message: a reward ID, the class it belongs to by ID and
 * name, and a nested Content message with two currency amounts. Content is declared inside
 * ArenaReward and carried as a sub-message under tag 4. Every field in both classes is required,
 * so values of zero are still written.
 */
using System;

namespace App.Models {

    [Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaReward")]
    public class ArenaReward :  global::ProtoBuf.IExtensible
  {
    private uint _rewardID;
    private uint _classID;
    private string _className;
    /// <summary>
    /// Starts out null and is filled only by a setter call or by reading a message that carries tag
    /// 4.
    /// </summary>
    private ArenaReward.Content _content;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"rewardID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint rewardID
    {
      get { return _rewardID; }
      set { _rewardID = value; }
    }

		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"classID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint classID
    {
      get { return _classID; }
      set { _classID = value; }
    }

		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"className", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string className
    {
      get { return _className; }
      set { _className = value; }
    }

		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ArenaReward.Content content
    {
      get { return _content; }
      set { _content = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// Nested sub-message whose tag numbers 1 and 2 are scoped to Content, so they do not clash
    /// with the outer tags 1 and 2.
    /// </summary>
    [Serializable, global::ProtoBuf.ProtoContract(Name = @"Content")]
    public class Content :  global::ProtoBuf.IExtensible
    {
      private uint _virtualCurrencyAmount;
      private uint _subCurrencyAmount;

      /// <summary>
      /// Both amounts are unsigned varints ranging from 0 to 4294967295. Amounts below 128 take a
      /// single byte.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"virtualCurrencyAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint virtualCurrencyAmount
      {
        get { return _virtualCurrencyAmount; }
        set { _virtualCurrencyAmount = value; }
      }

			[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"subCurrencyAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint subCurrencyAmount
      {
        get { return _subCurrencyAmount; }
        set { _subCurrencyAmount = value; }
      }

      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  }

}
