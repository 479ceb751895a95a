/*
 * One user entry in chat selection: parts type, game user ID, rank, thumbnails, guild roles,
 * icons, names and last login text. OnClickAsObservale emits an int.
 */
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Chat
{
    public interface IChatSelectInformationViewModel
    {
        ChatListPartsType ChatListPartsType { get; }

        int GameUserID { get; }

        int RankNumber { get; }

        /// <summary>
        /// Marked Obsolete, so each use compiles with a warning that points to GeneralThumbnailID.
        /// </summary>
        [System.Obsolete("use GeneralThumbnailID instead.")]
        string BattleThumbnailID { get; }

        string GeneralThumbnailID { get; }

        bool IsGuildMaster { get; }

        bool IsSubGuildMaster { get; }

        int CommonUserIconID { get; }

        string UserName { get; }

        string CommonGuildIconID { get; }

        string GuildName { get; }

        string LastLoginTime { get; }

        IObservable<int> OnClickAsObservale { get; }

        void OnClickSelectUserPanel();
    }
}
