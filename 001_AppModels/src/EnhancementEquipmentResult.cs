/*
 * Carries an Equipment message and a result string as one protobuf-net contract, under fields 1
 * and 2. Both are length-delimited on the wire. Callers set both properties before serializing,
 * and deserialization fills them back through the setters.
 */
using ProtoBuf;
using System;

namespace App.Models
{
  [global::ProtoBuf.ProtoContract(Name=@"EnhancementEquipmentResult")]
  [global::System.Serializable]
  public class EnhancementEquipmentResult : global::ProtoBuf.IExtensible
  {
    
    private App.Models.Equipment _equipment;
    private string _result;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"equipment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public App.Models.Equipment equipment
    {
      get { return _equipment; }
      set { _equipment = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string result
    {
      get { return _result; }
      set { _result = value; }
    }

    /// <summary>
    /// Fields read from the wire that match no tag here are kept in extensionObject, which is
    /// created only when first needed, so they are written out again on re-serialization.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
