/*
 * Handles the buttons of the PvP pause popup. Retiring closes every popup and then shows the
 * lost-battle result. Continuing undoes the pause set by the pause button, resuming battle speed
 * before closing the popup. The config button opens the shared settings popup on top.
 */
using System;
using UniRx;
using UI.Scripts.Interfaces.Battle;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using BattleStage.Scripts.Controller;
using Program.Scripts.Domains.Battle;

namespace UI.Scripts.PageViewModels.Battle
{
    public class BattlePauseAViewModel : IBattlePauseAViewModel
    {
        private readonly ProgressID _progressId;

        public BattlePauseAViewModel(ProgressID progressId)
        {
            _progressId = progressId;
        }

        /// <summary>
        /// Retire does more than close the popup: it goes through TransferToLoseBattle, which ends
        /// the battle as a loss.
        /// </summary>
        public void OnClickRetireButton()
        {
            // 現在処理している処理を停止し、Popupを閉じる
            TransferToLoseBattle();
        }

        public void OnClickContinueButton()
        {
            //ポップアップを閉じる
            // 処理を再開する
            Close();
        }

        public void OnClickConfigButton()
        {
            // 設定Popupを開く
            var vm = SettingViewModel.Instance;
            var trans = PopupController.Instance.GetTransition<SettingTransition>();
            trans.Bind(vm);
            TransitionController.Instance.Transition(trans);
        }

        /// <summary>
        /// Speed is resumed before the close starts, matching the OnPause call made when this popup
        /// was opened.
        /// </summary>
        private void Close()
        {
            BattleController.Instance.BattleOptionModel.Speed.OnResume();
            PopupController.Instance.CloseStartAsCoroutine();
        }

        private void TransferToArenaTopPage()
        {
            var route = PopupController.Instance.CloseAll();
            var tasks = route.ToObservable();
            tasks.Subscribe(_ =>
            {
                LoadingLongTransition.StartLoading();
                UI.Scripts.Scene.SceneDirector.LoadOutGameScene<UI.Scripts.PageTransitions.Arena.ArenaMainTransition>();
            });
        }

        private void TransferToLoseBattle()
        {
            // The lose screen is requested from the subscription callback, with true passed to
            // LoseBattleResultScreen. It therefore runs on each value the close route yields
            // rather than immediately.
            var route = PopupController.Instance.CloseAll();
            var tasks = route.ToObservable();
            tasks.Subscribe(_ =>
            {
                BattleController.Instance.LoseBattleResultScreen(true);
            });
        }
    }


}
