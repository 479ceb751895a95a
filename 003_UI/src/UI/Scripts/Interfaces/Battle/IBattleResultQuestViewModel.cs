namespace UI.Scripts.Interfaces.Battle
{
    /// <summary>
    /// Quest result screen.
    /// </summary>
    public interface IBattleResultQuestViewModel
    {
        /// <summary>
        /// ミッショングループViewModel
        /// </summary>
        IQuestMissionGroupViewModel MissionGroupViewModel { get; }

        /// <summary>
        /// ネクストエピソード
        /// </summary>
        bool ShowNextEpisode { get; }

        /// <summary>
        /// メンバー1
        /// </summary>
        System.Collections.Generic.List<UI.Scripts.Interfaces.Common.IResultCharacterViewModel> CharacterList { get; }

        /// <summary>
        /// 武器
        /// </summary>
        System.Collections.Generic.List<UI.Scripts.Interfaces.Common.IResultEquipmentViewModel> EquipmentList { get; }
    
        /// <summary>
        /// ドロップ
        /// </summary>
        System.Collections.Generic.List<UI.Scripts.Interfaces.Common.IResultItemViewModel> ItemList { get; }

        /// <summary>
        /// 選択したサポーター
        /// </summary>
        Program.Scripts.Domains.SupportUser.Supporter Supporter { get; }

        /// <summary>
        /// サポーターのキャラクターのリソース
        /// </summary>
        string PortlaitCharaResourceID { get; }

        /// <summary>
        /// Emits the transition state as a bool.
        /// </summary>
        UniRx.IObservable<bool> OnChangeTransitionState { get; }

        /// <summary>
        /// ボタンタップ
        /// </summary>
        void OnNextButton();

        /// <summary>
        /// ボタンタップ
        /// </summary>
        void OnNextStoryButton();

        /// <summary>
        /// リトライボタン
        /// </summary>
        void OnClickRetryButton();

        /// <summary>
        /// クエストトップボタン
        /// </summary>
        void OnClickQuestTop();

        /// <summary>
        /// フレンド申請
        /// </summary>
        void OnClickFriendRequestButton(UI.Scripts.UIEnum.BattleResultNextType next);

        /// <summary>
        /// サポーターに選択されたプレイヤーが存在し、且つ、その人がフレンドではなくNPCでもない
        /// </summary>
        /// <returns>フレンド申請が可能かどうか</returns>
        bool SupporterExistAndNotFriendAndNotNPC();

        /// <summary>
        /// ポップアップを表示する
        /// </summary>
        void ShowPopup();
    }
}
