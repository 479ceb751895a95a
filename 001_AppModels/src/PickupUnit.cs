/*
 * A protobuf-net message that pairs a numeric id with a character, that character's status and a
 * pickup flag. All four members are required, so the serializer writes each of them even when it
 * holds a default value such as 0 or false.
 */
using System;
using ProtoBuf;

namespace App.Models {
  [Serializable]
  [ProtoContract(Name = "PickupUnit")]
  public class PickupUnit : IExtensible {

    private uint _id;
    [ProtoMember(1, IsRequired = true, Name = "id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id {
      get { return _id; }
      set { _id = value; }
    }

    private ListableCharacter _character;
    [ProtoMember(2, IsRequired = true, Name = "character", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ListableCharacter character {
      get { return _character; }
      set { _character = value; }
    }

    private ListableCharacterStatus _status;
    [ProtoMember(3, IsRequired = true, Name = "status", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ListableCharacterStatus status {
      get { return _status; }
      set { _status = value; }
    }

    private bool _isPickup;
    [ProtoMember(4, IsRequired = true, Name = "isPickup", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isPickup {
      get { return _isPickup; }
      set { _isPickup = value; }
    }
    /// <summary>
    /// Holds any fields read from the wire that match no tag here, so they survive a read followed
    /// by a re-write. GetExtensionObject creates it only when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
