/*
 * Outcomes of changing a guild member's post; Unknown is 0 and Success is 1. Values 2 to 6 name
 * the cases in which the change does not go through, covering both the target player and the
 * acting player.
 */
namespace Program.Scripts.Domains.Guild.GuildMembers
{
    public enum ChangeGuildResultType
    {
        Unknown = 0,
        Success = 1,

        /// <summary>
        /// ギルド加入辞退している
        /// </summary>
        TargetPlayerAlreadyLeaving = 2,

        /// <summary>
        /// ギルド長に任命しようとしたメンバーはすでにギルド長である
        /// </summary>
        TargetPlayerAlreadyMaster = 3,

        /// <summary>
        /// ギルド長権限なし
        /// </summary>
        NotToBeMaster = 4,

        AlreadyLeaving = 5,

        AlreadyDisolve = 6,
    }
}
