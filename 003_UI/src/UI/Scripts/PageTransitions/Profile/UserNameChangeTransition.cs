/*
 * Opens the user-name change page. Bind builds the view model from the current name and the
 * profile-update subject, so it must run before BindLoadedModels. LoadAsync fetches nothing and
 * only shows the short loading overlay for one frame.
 */
using System.Collections;
using UI.Scripts.Common;
using UI.Scripts.PageViewModels.Profile;
using Program.Scripts.Domains.GameUser;
using UI.Scripts.SubPage.UserProfile;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions.Profile
{
    using Unit = UniRx.Unit;
    /// <summary>
    /// ユーザー名変更画面のトランジションクラス
    /// </summary>
    public class UserNameChangeTransition : CommonSubPageTransition
    {
        private UserNameChangeViewModel _viewModel;

        /// <summary>
        /// 初めてロードする
        /// </summary>
        /// <returns></returns>
        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;
            // The object returned by StartLoading is handed back to EndLoading, so this overlay is
            // the one that gets closed.
            var loadingShortGameObject = LoadingShortTransition.StartLoading();

            yield return null;

            LoadingShortTransition.EndLoading(loadingShortGameObject);
            _loading.Value = false;
        }

        /// <summary>
        /// モデルデータをView側に渡す
        /// </summary>
        public override void BindLoadedModels()
        {
            var view = _pageInstance.GetComponent<UserNameChangeView>();

            view.Bind(_viewModel);
        }

        public void Bind(string userName,Subject<Unit> updateProfile)
        {
            _viewModel = new UserNameChangeViewModel(userName, updateProfile);
        }
    }
}
