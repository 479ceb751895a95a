/*
 * A protobuf-net message carrying an App Store payment's receipt data and transaction id as two
 * required strings.
 */
using System;
using ProtoBuf;

namespace App.Models {
  [Serializable]
  [ProtoContract(Name = "ReceiveAppStorePaymentParameter")]
  public class ReceiveAppStorePaymentParameter : IExtensible {

    /// <summary>
    /// Both strings are required, so each is written even when empty. This class only carries them
    /// and does not check their content.
    /// </summary>
    private string _receiptData;
    [ProtoMember(1, IsRequired = true, Name = "receiptData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string receiptData {
      get { return _receiptData; }
      set { _receiptData = value; }
    }

    private string _transactionID;
    [ProtoMember(2, IsRequired = true, Name = "transactionID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string transactionID {
      get { return _transactionID; }
      set { _transactionID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
