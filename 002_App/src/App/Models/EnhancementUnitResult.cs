/*
 * Protobuf result of a unit enhancement: an optional Unit plus three required string fields.
 * Unrecognised fields read from the wire are kept through the IExtensible extension object.
 */
using ProtoBuf;

namespace App.Models
{
	[ProtoContract(InferTagFromName = true)]
	public sealed class EnhancementUnitResult : IExtensible
	{
		[ProtoMember(1, IsRequired = false)]
		public Unit unit { get; set; }

		/// <summary>
		/// Required: protobuf-net expects the field when reading. exp and subCurrency, like result,
		/// travel as text, not as numeric fields.
		/// </summary>
		[ProtoMember(2, IsPacked = false, DataFormat = DataFormat.Default, IsRequired = true)]
		public string result { get; set; }

		[ProtoMember(3, IsPacked = false, DataFormat = DataFormat.Default, IsRequired = true)]
		public string exp { get; set; }

		[ProtoMember(4, IsPacked = false, DataFormat = DataFormat.Default, IsRequired = true)]
		public string subCurrency { get; set; }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
