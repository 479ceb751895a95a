/*
 * Shows an event quest's reward in a common popup. The popup config for a fixed ID gets a body
 * text formatted with the reward's name and amount, plus the present icon prefab, bound to the
 * same view model, as extra content. The config is filled before OpenAndCloseCommonPopup runs on
 * that ID, and errors from that sequence are logged.
 */
using System;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Parts;
using UI.Scripts.PageTransitions;
using UI.Scripts.Route;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UI.Scripts.Parts.LimitedQuest
{
    public class EventLimitedQuestChapterTitleView : ChapterTitleView
    {
        [SerializeField, Header("プレゼントアイコンのプレハブ")]
        private GameObject _presentIcon;

        private const string  REWARD_POPUP_BODY = "全てのリミテッドクエスト条件をコンプリートすることで\n{0}　×{1}個を獲得できます！";

        private const int REWARD_POPUP_ID = 2008;

        protected override void ShowRewardInformation(IPresentViewModel viewModel)
        {
            var popup = PopupController.Instance.GetCommonPopupTransition(REWARD_POPUP_ID);

            var body = string.Format(REWARD_POPUP_BODY, viewModel.Name, viewModel.Amount);

            _presentIcon.GetComponent<PresentIconView>().Bind(viewModel);
            popup.Config.BodyText = body;
            popup.Config.OtherPrefab = _presentIcon;

            Observable.ReturnUnit()
                .OpenAndCloseCommonPopup(REWARD_POPUP_ID)
                .Subscribe(_ => { }, Debug.LogException)
                .AddTo(this);

        }
    }
}
