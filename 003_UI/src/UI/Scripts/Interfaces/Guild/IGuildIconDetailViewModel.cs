using UniRx;

namespace UI.Scripts.Interfaces.Guild
{
    /// <summary>
    /// Contract for the guild icon picker screen, exposing the icon list, the current pick and the
    /// confirm popup flow.
    /// </summary>
    public interface IGuildIconDetailViewModel
    {
        /// <summary> リスト </summary>
        ISlideListGuildIconSelectViewModel SlideListView { get; }
        /// <summary> 選択されたアイコン(キャンセルしたらnull) </summary>
        IReadOnlyReactiveProperty<ISelectedGuildIconViewModel> SelectedGuildIcon { get; }
        /// <summary> 決定ボタン押下 </summary>
        void OnClickDeterminationButton();
        /// <summary> ポップアップ発火検知 </summary>
        IObservable<Unit> ShowSetIconPopup { get; }
        /// <summary> ポップアップボタン押下 </summary>
        void OnClickPopupButton();
        /// <summary>
        /// Called before the screen closes so any pending selection state can be released.
        /// </summary>
        void BeforeClose();
    }
}
