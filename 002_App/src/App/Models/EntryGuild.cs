/*
 * Protobuf record pairing a required int ID with an optional ListableGuild; EntryGuildList uses it
 * as its element type.
 */
using ProtoBuf;

namespace App.Models
{
	[ProtoContract(InferTagFromName = true)]
	public sealed class EntryGuild : IExtensible
	{
		/// <summary>
		/// TwosComplement is a plain varint, so a negative ID takes ten bytes on the wire.
		/// </summary>
		[ProtoMember(1, IsPacked = false, DataFormat = DataFormat.TwosComplement, IsRequired = true)]
		public int ID { get; set; }

		[ProtoMember(2, IsRequired = false)]
		public ListableGuild listableGuild { get; set; }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
