/*
 * Protobuf record pairing a required int ID with an optional GameUser; EntryGameUserList uses it
 * as its element type.
 */
using ProtoBuf;

namespace App.Models
{
	[ProtoContract(InferTagFromName = true)]
	public sealed class EntryGameUser : IExtensible
	{
		/// <summary>
		/// Required, so it is written even when it is zero.
		/// </summary>
		[ProtoMember(1, IsPacked = false, DataFormat = DataFormat.TwosComplement, IsRequired = true)]
		public int ID { get; set; }

		[ProtoMember(2, IsRequired = false)]
		public GameUser gameUser { get; set; }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
