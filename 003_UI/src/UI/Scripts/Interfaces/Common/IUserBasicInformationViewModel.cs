namespace UI.Scripts.Interfaces.Common
{
    /// パーティ情報で使用する UserBasicInformation の ViewModel の Interface
    /// UIComponent 内での想定する使用を明確化するために作成
    public interface IUserBasicInformationViewModel
    {
        /// GameUserID
        int GameUserID { get; }

        /// ゲームユーザアイコンリソースの ID
        string UserIconImageResourceID { get; }

        /// ユーザ名
        string UserName { get; }

        /// 冒険者ランク
        int UserRank { get; }

        /// フレンドかどうか
        bool IsFriend { get; }
    }
}
