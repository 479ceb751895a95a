/*
 * Protobuf message holding a list of unit ids. protobuf-net fills the getter-only list as it
 * reads, and any fields it does not recognise are kept in the extension object.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
	[ProtoContract(InferTagFromName = true)]
	public sealed class EnhancementUnitParameter : IExtensible
	{
		private readonly List<int> _materialUserUnitIds = new List<int>();

		/// <summary>
		/// Unpacked, so each id is written with its own tag as a plain varint; an empty list writes
		/// nothing.
		/// </summary>
		[ProtoMember(1, IsPacked = false, DataFormat = DataFormat.TwosComplement, IsRequired = false)]
		public List<int> materialUserUnitIds { get { return _materialUserUnitIds; } }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
