/*
 * Protobuf wrapper with one repeated EntryGuild field under tag 1. Each element is written as a
 * separate length-delimited entry.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
	[ProtoContract(InferTagFromName = true)]
	public sealed class EntryGuildList : IExtensible
	{
		/// <summary>
		/// Getter-only and created once; deserialization adds elements to this list rather than
		/// replacing it.
		/// </summary>
		private readonly List<EntryGuild> _entryGuild = new List<EntryGuild>();

		[ProtoMember(1, IsPacked = false, DataFormat = DataFormat.Default, IsRequired = false)]
		public List<EntryGuild> entryGuild { get { return _entryGuild; } }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
