// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"EndMatchResult")]
    public partial class EndMatchResult : IExtensible
    {
        /// <summary>
        /// before and after are two ArenaRank values carried together under tags 1 and 2.
        /// </summary>
        [ProtoMember(1, Name = @"before")]
        public ArenaRank before { get; set; }

        [ProtoMember(2, Name = @"after")]
        public ArenaRank after { get; set; }

        [ProtoMember(3, Name = @"pp")]
        public uint pp { get; set; }

        [ProtoMember(4, Name = @"winningStreakNumber")]
        public uint winningStreakNumber { get; set; }

        /// <summary>
        /// gameStatus uses the GameStatus enum nested in ArenaStatus, so its numbers come from that
        /// type.
        /// </summary>
        [ProtoMember(5, Name = @"gameStatus")]
        public ArenaStatus.GameStatus gameStatus { get; set; }

        /// <summary>
        /// isSuccess and error sit at tags 6 and 7, after the match data; error is a nested message
        /// and stays null when absent.
        /// </summary>
        [ProtoMember(6, Name = @"isSuccess")]
        public bool isSuccess { get; set; }

        [ProtoMember(7, Name = @"error")]
        public Error error { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
