/*
 * Protobuf request body naming one piece of equipment by its required int id.
 */
using ProtoBuf;

namespace App.Models
{
	[ProtoContract(InferTagFromName = true)]
	public sealed class EquipmentAttachDetachParameter : IExtensible
	{
		/// <summary>
		/// Default format on an int is a plain varint, the same wire form as TwosComplement.
		/// </summary>
		[ProtoMember(1, IsPacked = false, DataFormat = DataFormat.Default, IsRequired = true)]
		public int equipmentId { get; set; }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
