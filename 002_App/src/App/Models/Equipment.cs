/*
 * Protobuf model of one equipment instance. It holds a required id, lock and new flags, master
 * data, level and acquisition time, plus an optional equipper id and three optional Effect slots.
 * Nested messages are written as length-delimited sub-messages, and unrecognised fields are kept
 * in the extension object.
 */
using System.ComponentModel;
using ProtoBuf;

namespace App.Models
{
	[ProtoContract(InferTagFromName = true)]
	public sealed class Equipment : IExtensible
	{
		/// <summary>
		/// Optional with a default of zero: zero is not written, and an absent field reads back as
		/// zero.
		/// </summary>
		[ProtoMember(1, IsPacked = false, DataFormat = DataFormat.Default, IsRequired = false)]
		[DefaultValue(default(int))]
		public int equipperId { get; set; }

		/// <summary>
		/// For an int, Default and TwosComplement both give a plain varint, so this field and
		/// equipperId share one wire form.
		/// </summary>
		[ProtoMember(2, IsPacked = false, DataFormat = DataFormat.TwosComplement, IsRequired = true)]
		public int id { get; set; }

		[ProtoMember(3, IsPacked = false, DataFormat = DataFormat.Default, IsRequired = true)]
		public bool isLocked { get; set; }

		[ProtoMember(4, IsPacked = false, DataFormat = DataFormat.Default, IsRequired = true)]
		public bool isNew { get; set; }

		[ProtoMember(5, IsRequired = true)]
		public EquipmentMaster master { get; set; }

		/// <summary>
		/// main, sub and random may each be null; a null slot is not written.
		/// </summary>
		[ProtoMember(6, IsRequired = false)]
		public Effect main { get; set; }

		[ProtoMember(7, IsRequired = false)]
		public Effect sub { get; set; }

		[ProtoMember(8, IsRequired = false)]
		public Effect random { get; set; }

		[ProtoMember(9, IsRequired = true)]
		public Level level { get; set; }

		/// <summary>
		/// uint, so written as an unsigned varint that cannot hold a negative value.
		/// </summary>
		[ProtoMember(10, IsPacked = false, DataFormat = DataFormat.Default, IsRequired = true)]
		public uint acquisitionAt { get; set; }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
