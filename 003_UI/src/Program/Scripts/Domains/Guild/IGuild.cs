using Program.Scripts.Domains.Guild.GuildSearch;

namespace Program.Scripts.Domains.Guild
{
    public interface IGuild
    {
        /// <summary>
        /// ユーザがすでにギルドに参加しているか
        /// </summary>
        bool IsJoinedGuild { get; }

        /// <summary>
        /// ギルドID
        /// </summary>
        uint ID { get; }

        /// <summary>
        /// ギルド名
        /// </summary>
        string Name { get; }

        /// <summary>
        /// ギルドアイコンID
        /// </summary>
        uint IconID { get; }

        /// <summary>
        /// ギルド詳細
        /// </summary>
        string Introduction { get; }
        
        /// <summary>
        /// ギルドメッセージ
        /// </summary>
        string Message { get; }

        /// <summary>
        /// 雰囲気タイプ
        /// </summary>
        PlayStyleType PlayStyleType { get; }

        /// <summary>
        /// 活動時間
        /// </summary>
        ActivityTimeType ActivityTimeType { get;}

        /// <summary>
        /// 承認自動設定
        /// </summary>
        bool IsAutoApprove { get;}

        /// <summary>
        /// アイコンのresourceID
        /// </summary>
        string IconResourceID { get; } //UI変換用にギルドアイコンResourceIDが必要のため

        /// <summary>
        /// Declared without a comment beside the other guild properties.
        /// </summary>
        bool IsDeleted { get; }
        
        void ChangeName(string newGuildName);
        void ChangeMessage(string newGuildMessage);
        void ChangeIntroduction(string newGuildIntroduction);
        void ChangeAutoApprovalSetting(bool isAutoApproval);
        void ChangePlayStyle(PlayStyleType playStyle);
        void ChangeActivityTime(ActivityTimeType activityTime);
        void ChangeIcon(uint iconID);
    }
}
