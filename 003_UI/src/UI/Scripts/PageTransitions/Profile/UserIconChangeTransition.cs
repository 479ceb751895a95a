/*
 * Prepares the user-icon change page. LoadAsync fetches the character icon list and the special
 * icon list in parallel, and reports each list as seen when it holds a new icon. It then builds
 * the view model from both lists and loads thumbnails for the character icons plus the notice, new
 * and setting icons. BindLoadedModels only binds that prepared view model. Bind must run before
 * LoadAsync, since the update subject is captured when the view model is built.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Common;
using UI.Scripts.PageViewModels.Profile;
using Program.Scripts.Components.GameUser;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.GameUser;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.SubPage.UserProfile;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace UI.Scripts.PageTransitions.Profile
{
    using Unit = UniRx.Unit;
    /// <summary>
    /// ユーザーアイコン変更画面のトランジションクラス
    /// </summary>
    public class UserIconChangeTransition : CommonSubPageTransition
    {
        private UserIconChangeViewModel _viewModel;
        /// <summary>
        /// Both lists start empty and are replaced by the fetch results, so the later Any and
        /// Select calls never see null.
        /// </summary>
        private List<UserIcon> _charaList = new List<UserIcon>();
        private List<UserIcon> _specialList = new List<UserIcon>();
        private Subject<Unit> _updateProfile;
        /// <summary>
        /// 初めてロードする
        /// </summary>
        /// <returns></returns>
        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;
            // The short loading overlay is marked not destroyable for the whole load, and the call
            // without an argument after the image loads switches this back.
            LoadingShortTransition.SetDestroyable(false);

            yield return AsyncWork.WaitingWorksWithLoadingLayer(Observable.WhenAll(
                GameUserComponent.Instance.GetUserIconList()
                    .Do(userIconList =>
                        {
                            // A null result becomes an empty list, so the page shows no icons
                            // instead of failing further on.
                            if (userIconList == null)
                            {
                                _charaList = new List<UserIcon>();
                                return;
                            }

                            _charaList = userIconList;
                        }
                        , ex => { Debug.LogError(ex.Message); })
                    .AsUnitObservable(),

                GameUserComponent.Instance.GetSpecialIconList()
                    .Do(userIconList =>
                        {
                            if (userIconList == null)
                            {
                                _specialList = new List<UserIcon>();
                                return;
                            }

                            _specialList = userIconList;
                        }
                        , ex => { Debug.LogError(ex.Message); })
                    .AsUnitObservable()
            ).ToYieldInstruction());

            // The seen request is sent only when at least one character icon is flagged new, and
            // it is awaited before continuing.
            if (_charaList.Any(userIcon => userIcon.IsNew))
            {
                yield return GameUserComponent.Instance.SeenUserIconList().StartAsCoroutine();
            }

            if (_specialList.Any(userIcon => userIcon.IsNew))
            {
                yield return GameUserComponent.Instance.SeenSpecialIconList().StartAsCoroutine();
            }
            
            // Built here rather than in BindLoadedModels, so BindLoadedModels relies on LoadAsync
            // having finished.
            _viewModel = new UserIconChangeViewModel(_charaList, _specialList, _updateProfile);

            // Thumbnails are loaded only for the character icons, with duplicate image IDs
            // dropped.
            var userThumbnailResourceIDs = _charaList
                .Select(character => character.UserImageID).Distinct();
            
            yield return AsyncWork.WaitingWorksWithLoadingLayer(Observable.WhenAll(
                UserThumbnailCommonLoader.Load(userThumbnailResourceIDs),
                CommonIconLoader.LoadNoticeIconImage().AsUnitObservable(),
                CommonIconLoader.LoadNewIconImage().AsUnitObservable(),
                CommonIconLoader.LoadSettingIconImage().AsUnitObservable()
            ).ToYieldInstruction());

            LoadingShortTransition.SetDestroyable();

            _loading.Value = false;
        }

        /// <summary>
        /// モデルデータをView側に渡す
        /// </summary>
        public override void BindLoadedModels()
        {
            var view = _pageInstance.GetComponent<UserIconChangeView>();

            view.Bind(_viewModel);
        }

        public void Bind(Subject<Unit> updateProfile)
        {
            _updateProfile = updateProfile;
        }
    }
}
