/*
 * Drives the user icon change screen. The character and special icon lists and the selected icon
 * come as streams. Cancel, decision and toggle switches come in as calls, and ShowPopup emits Unit
 * for the view.
 */
using UniRx;

namespace UI.Scripts.Interfaces.UserProfile
{
    /// <summary>
    /// ホーム画面や対人戦の敵一覧などで使われるユーザーアイコンの変更画面
    /// </summary>
    public interface IUserIconChangeViewModel
    {
        //キャラクター画像一覧を返すストリーム
        public IObservable<ISlideListUserIconViewModel> CharacterListData { get; }
        //特別画像一覧を返すストリーム
        public IObservable<ISlideListUserIconViewModel> SpecialListData { get; }
        public IObservable<IUserIconSettingViewModel> SelectData { get; }

        public void OnClickCancelButton();

        public void OnClickDecisionButton();
        public IObservable<Unit> ShowPopup { get; }
        /// <summary>
        /// トグル切り替えで発火する
        /// </summary>
        public void ChangeToggle();
    }
}
