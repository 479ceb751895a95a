/*
 * Protobuf record of one episode reward: a required id, an optional ListableItem and an optional
 * count.
 */
using System.ComponentModel;
using ProtoBuf;

namespace App.Models
{
	[ProtoContract(InferTagFromName = true)]
	public sealed class EpisodeReward : IExtensible
	{
		/// <summary>
		/// uint with Default format is an unsigned varint, so it is never negative.
		/// </summary>
		[ProtoMember(1, IsPacked = false, DataFormat = DataFormat.Default, IsRequired = true)]
		public uint id { get; set; }

		[ProtoMember(2, IsRequired = false)]
		public ListableItem item { get; set; }

		/// <summary>
		/// The DefaultValue of zero lets protobuf-net omit count when it is zero, and a missing
		/// field reads back as zero.
		/// </summary>
		[ProtoMember(3, IsPacked = false, DataFormat = DataFormat.Default, IsRequired = false)]
		[DefaultValue(default(uint))]
		public uint count { get; set; }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
