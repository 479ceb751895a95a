/*
 * Runs data linking for an entered code and password. The steps are a check call, a confirmation
 * popup showing the account found, user registration if not yet authenticated, the link call, and
 * a result popup whose button restarts the game. Each network call is wrapped in StartLoading and
 * EndLoading, and EndLoading is called on both the success and the error path. The found account
 * is kept in _federationUser so the confirmation popup's binder can read it.
 */
using Program.Scripts.Components.DataLink;
using Program.Scripts.Controllers;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Other;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageViewModels.Common;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Parts.Common;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Popup.SubPage
{
    /// <summary>
    /// データ連携モーダルの、データ連携モード画面の.cs。
    /// </summary>
    public class DataFederationViewModel : IDataFederationViewModel
    {
        private const int CORRECT_FEDERATION_CODE_POPUP_ID = 2;
        private const int INCORRECT_FEDERATION_CODE_POPUP_ID = 7;
        private const int SUCCEEDED_FEDERATION_POPUP_ID = 3;
        private const int FAILED_FEDERATION_POPUP_ID = 4;
        /// <summary>
        /// Set when the check succeeds and read by the BindForOtherPrefab lambda below.
        /// </summary>
        private IUserBasicInformationViewModel _federationUser;

        /// <summary>
        /// OKを押してデータ連携処理
        /// </summary>
        public void OnClickFederation(string federationText, string password)
        {
            // The loading overlay stays up until the check call emits or fails.
            LoadingShortTransition.StartLoading();
            DataLinkComponent.GetInstance().CheckLink(federationText, password)
                .Subscribe(data =>
                    {
                        LoadingShortTransition.EndLoading();

                        // ビューモデルに渡してへんにせな。
                        _federationUser = new UserBasicInformationViewModel
                        (
                            gameUserID: data.ID.Value,
                            iconResourceId: data.Icon,
                            name: data.Name,
                            rank: data.Rank,
                            isFriend: false
                        );

                        // The binder is set on the transition for this popup ID before the popup
                        // is requested with the same ID. It binds the UserBasicInformationView on
                        // the given object to the account returned by the check.
                        var transition = PopupController.Instance.GetCommonPopupTransition(CORRECT_FEDERATION_CODE_POPUP_ID);
                        transition.Config.BindForOtherPrefab = o => { o.GetComponent<UserBasicInformationView>().Bind(_federationUser); };

                        // OKならちゃんと、処理通す。
                        PopupController.Instance.ObservableCommonPopupSelectButton(CORRECT_FEDERATION_CODE_POPUP_ID)
                            .SelectMany(select =>
                                {
                                    // When the user is not authenticated, RegisterUser runs first,
                                    // and its result is swapped for the original selection. The
                                    // Subscribe below then sees the button only after registration
                                    // emits, whichever button was pressed.
                                    if (AuthController.Instance.IsAuthenticated())
                                    {
                                        return Observable.Return(select);
                                    }

                                    return AuthController
                                        .Instance
                                        .RegisterUser()
                                        .Select(x => select);
                                })
                            .Subscribe(select =>
                                {
                                    if (select == SelectType.Button1)
                                    {
                                        // Linking only happens on Button1; any other button just
                                        // closes the popup.
                                        FederationData(federationText, password);
                                    }
                                    else
                                    {
                                        PopupController.Instance.CloseStartAsCoroutine();
                                    }
                                });
                    },
                    ex =>
                    {
                        // A failed check shows the incorrect-code popup, and any button on it just
                        // closes it.
                        LoadingShortTransition.EndLoading();

                        PopupController.Instance.ObservableCommonPopupSelectButton(INCORRECT_FEDERATION_CODE_POPUP_ID)
                            .Subscribe(selectType =>
                                {
                                    PopupController.Instance.CloseStartAsCoroutine();
                                });
                    }
                );
        }

        /// <summary>
        /// id receives the same code text that was checked in OnClickFederation.
        /// </summary>
        private void FederationData(string id, string pass)
        {
            LoadingShortTransition.StartLoading();
            DataLinkComponent.GetInstance().Link(id, pass)
                .Subscribe(data =>
                    {
                        LoadingShortTransition.EndLoading();

                        // An unsuccessful result and an error both lead to the failed popup.
                        if (data.IsSuccess)
                        {
                            OpenPopup(SUCCEEDED_FEDERATION_POPUP_ID);
                        }
                        else
                        {
                            OpenPopup(FAILED_FEDERATION_POPUP_ID);
                        }
                    },
                    ex =>
                    {
                        LoadingShortTransition.EndLoading();

                        OpenPopup(FAILED_FEDERATION_POPUP_ID);
                    }
                );
        }

        /// <summary>
        /// 指定されたIDのポップアップを開く。
        /// </summary>
        /// <param name="popupId"></param>
        private void OpenPopup(int popupId)
        {
            // Whichever button is pressed, the game restarts, so success and failure both end with
            // a restart.
            PopupController.Instance.ObservableCommonPopupSelectButton(popupId)
                .Subscribe(selectType =>
                    {
                        //ゲームを再起動する。
                        PageRouter.Instance.RestartGame();
                    }
                );
        }
    }
}
