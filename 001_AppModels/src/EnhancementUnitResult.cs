/*
 * Returns a Unit message together with three strings, result, exp and subCurrency, as a four-field
 * protobuf-net contract whose fields are all marked required.
 */
using ProtoBuf;
using System;

namespace App.Models
{
  [global::ProtoBuf.ProtoContract(Name=@"EnhancementUnitResult")]
  [global::System.Serializable]
  public class EnhancementUnitResult : global::ProtoBuf.IExtensible
  {
    
    private App.Models.Unit _unit;
    private string _result;
    /// <summary>
    /// exp and subCurrency are strings, not numbers, so any numeric use must parse them; the
    /// serializer writes them as length-delimited UTF-8.
    /// </summary>
    private string _exp;
    private string _subCurrency;
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Fields are numbered 1 to 4 in declaration order. Those tag numbers, not the property names,
    /// identify each value on the wire, so renaming a property keeps compatibility but renumbering
    /// breaks it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"unit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public App.Models.Unit unit
    {
      get { return _unit; }
      set { _unit = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string result
    {
      get { return _result; }
      set { _result = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"subCurrency", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string subCurrency
    {
      get { return _subCurrency; }
      set { _subCurrency = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
