/*
 * Loads the user profile and binds it to the profile view. LoadAsync builds the view model from
 * the fetched profile and the partner-change observer stored by Bind, so Bind must come first.
 * BindLoadedModels forwards each profile update that view model reports to
 * OnChangedGameUserProfileAsObservable.
 */
using System;
using System.Collections;
using Program.Scripts.Domains.GameUser;
using UI.Scripts.PageViewModels.Profile;
using Program.Scripts.Components.GameUser;
using UI.Scripts.Interfaces.UserProfile;
using UI.Scripts.SubPage.UserProfile;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions.Profile
{
    using Unit = UniRx.Unit;
    /// <summary>
    /// ユーザープロフィール画面のトランジションクラス
    /// </summary>
    public class UserProfileTransition : CommonSubPageTransition
    {
        private IUserProfileViewModel _viewModel;
        private IObserver<Unit> _partnerCharaChanged;
        private readonly Subject<GameUser> _onChangedGameUserProfile = new Subject<GameUser>();

        public IObservable<GameUser> OnChangedGameUserProfileAsObservable
        {
            get { return _onChangedGameUserProfile.AsObservable(); }
        }

        /// <summary>
        /// 初めてロードする
        /// </summary>
        /// <returns></returns>
        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;
            var loadingShortGameObject = LoadingShortTransition.StartLoading();

            // On failure the exception is only passed to Debug.Log, and _viewModel is left as it
            // was, which is null on a first load.
            yield return GameUserComponent.Instance.GetUserProfile()
                .StartAsCoroutine(userData => { _viewModel = new UserProfileViewModel(userData, _partnerCharaChanged); },
                    Debug.Log);

            LoadingShortTransition.EndLoading(loadingShortGameObject);
            _loading.Value = false;
        }

        /// <summary>
        /// モデルデータをView側に渡す
        /// </summary>
        public override void BindLoadedModels()
        {
            var view = _pageInstance.GetComponent<UserProfileView>();

            var viewModel = _viewModel as UserProfileViewModel;
            // The cast and ?. skip the subscription when _viewModel is null or another
            // IUserProfileViewModel type; the view is bound either way.
            viewModel?.OnUpdatedUserProfileAsObservable.Subscribe(userData => { _onChangedGameUserProfile.OnNext(userData); });

            view.Bind(_viewModel);
        }
        
        public void Bind(IObserver<Unit> partnerCharaChanged)
        {
            _partnerCharaChanged = partnerCharaChanged;
        }
    }
}
