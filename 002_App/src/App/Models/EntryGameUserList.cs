/*
 * Protobuf wrapper with one repeated EntryGameUser field under tag 1. Each element is written as
 * its own length-delimited entry.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
	[ProtoContract(InferTagFromName = true)]
	public sealed class EntryGameUserList : IExtensible
	{
		/// <summary>
		/// Created once and never replaced; reading appends into it, so merging into an existing
		/// instance adds to its entries.
		/// </summary>
		private readonly List<EntryGameUser> _entryGameUser = new List<EntryGameUser>();

		[ProtoMember(1, IsPacked = false, DataFormat = DataFormat.Default, IsRequired = false)]
		public List<EntryGameUser> entryGameUser { get { return _entryGameUser; } }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
