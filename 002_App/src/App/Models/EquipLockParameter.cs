/*
 * Protobuf request body carrying a single required bool, isLocked.
 */
using ProtoBuf;

namespace App.Models
{
	[ProtoContract(InferTagFromName = true)]
	public sealed class EquipLockParameter : IExtensible
	{
		/// <summary>
		/// Required, so it is written even when false rather than being left out.
		/// </summary>
		[ProtoMember(1, IsPacked = false, DataFormat = DataFormat.Default, IsRequired = true)]
		public bool isLocked { get; set; }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
