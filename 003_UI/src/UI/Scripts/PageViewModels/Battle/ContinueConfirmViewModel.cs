/*
 * Drives the continue window shown when a quest battle is lost. It checks the held main currency.
 * With enough, it asks the view to confirm the spend; without enough, it sends the player to a
 * shop-locked or shortage purchase popup. On confirmation it calls the server to continue the
 * battle. Declining opens a drop-loss warning, and retiring reports a failed result and loads the
 * out-game scene. The BGM is faded down on construction and is faded back up here only in the
 * continue success path.
 */
using System;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Events;
using Program.Scripts.Components.Battle;
using Program.Scripts.Components.FunctionBlockade;
using Program.Scripts.Domains.Battle;
using Program.Scripts.Domains.Currency.Wallet;
using Program.Scripts.Domains.FunctionBlockade;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Quest;
using Program.Scripts.Utils;
using UI.Scripts.Common.Popup;
using UI.Scripts.Interfaces.Battle;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Party;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Battle;
using UI.Scripts.PageTransitions.Shop;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.Scene;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Battle
{
    public class ContinueConfirmViewModel : IContinueConfirmViewModel
    {
        public ContinueConfirmViewModel(ProgressQuestBattleData progressQuestBattleData)
        {
            _questBattleData = progressQuestBattleData;
            //コンティニューWindowは常時背景フォーカスを変更するボタンではないので
            //この画面が表示されたと同時にフェードをかける
            SingletonMonoBehaviour<BattleController>.Instance.BGMController.FadeDown();
        }

        public string ResourceID
        {
            get { return _questBattleData.PortlaitCharaResourceID; }
        }

        public int CanContinueCount
        {
            get { return _questBattleData.CanContinueCount; }
        }

        //所持している魔石の数を算出する
        public int HasMainCurrency
        {
            get
            {
                // A null wallet counts as zero held, so the accept button falls through to the
                // shortage path instead of throwing.
                var wallet = ConsumableCurrencyData.Instance.MainCurrency.Value;
                return wallet == null ? 0 : wallet.TotalAmount;
            }
        }

        /// <summary>
        /// Chooses among three outcomes. With enough currency it only emits on the subject so the
        /// view can open the spend confirmation. Otherwise it asks for the feature blockade list
        /// and opens either the shop-locked popup or the currency shortage purchase popup.
        /// </summary>
        public void OnClickAcceptButton()
        {
            //所持魔石が必要魔石以上の時は確認ポップアップ
            if (HasMainCurrency >= CONSUME_STONE_AMOUNT_BY_CONTINUE)
            {
                // Returning here keeps the shortage branch from also running.
                _showConfirmPopup.OnNext(Unit.Default);
                return;
            }

            //魔石が足りない場合は機能解放済み　か　未解放　かで条件分岐する
            GetFunctionBlockadeComponent
                .Instance
                .GetFunctionBlockadeList()
                .Subscribe(
                    blockadeInfo =>
                    {
                        //ショップが機能解放されていない場合は未解放でのモーダルを呼ぶ
                        if (blockadeInfo.IsBlockShop())
                        {
                            // Returning here stops the purchase popup from opening on top of the
                            // blockade popup.
                            BlockadeFunctionPopup.OpenFunctionBlockadePopupA(BlockadePopupType.Shop);
                            return;
                        }
                        //ルミナイト不足確認ポップアップ
                        var LuminiteShortagePurchaseConfirmationTransition = PopupController.Instance.GetTransition<LuminiteShortagePurchaseConfirmationTransition>();
                        SingletonMonoBehaviour<TransitionController>.Instance.Transition(LuminiteShortagePurchaseConfirmationTransition);
                    }
                );
        }

        /// <summary>
        /// A Subject does not replay, so a view that subscribes after the button press misses the
        /// signal.
        /// </summary>
        public IObservable<Unit> ShowConfirmConsumeStonePopup
        {
            get { return _showConfirmPopup; }
        }

        /// <summary>
        /// The progress id comes from the data given to the constructor, and the battle is resumed
        /// only after the server call succeeds.
        /// </summary>
        public void OnClickContinueButton()
        {
            //ローディング
            LoadingShortTransition.StartLoading();
            // On failure a log is written and the short loading screen started above is ended.
            BattleCompornent.Instance.ContinueQuestBattle(_questBattleData.ProgressId)
                .Subscribe(_ =>
                {
                    //最前面に存在するポップアップ群を全て閉じる
                    PopupController.Instance.CloseAllStartAsCoroutine();
                    //背景フォーカス戻す
                    SingletonMonoBehaviour<BattleController>.Instance.BGMController.FadeUp();
                    // Popups are closed and the BGM restored before ContinueProcess resumes the
                    // battle.
                    SingletonMonoBehaviour<BattleController>.Instance.ContinueProcess();
                    // The wallet refresh is started but not awaited, so the loading screen ends
                    // right after and HasMainCurrency may show the old total until it arrives.
                    ConsumableCurrencyData.Instance.RefleshMainCurrency().Subscribe();
                    LoadingShortTransition.EndLoading();
                },
                    ex =>
                    {
                        Debug.Log("コンティニュー通信が失敗しました");
                        LoadingShortTransition.EndLoading();
                    });
        }

        public void OnClickRejectButton()
        {
            // The warning popup is bound to a view model built from the current battle's drop
            // data, so Bind must come before Transition.
            var WarningDropLostTransition = PopupController.Instance.GetTransition<WarningDropLostTransition>();
            WarningDropLostTransition.Bind(_questBattleData.GetDropLostViewModel());
            SingletonMonoBehaviour<TransitionController>.Instance.Transition(WarningDropLostTransition);
        }

        public void OnClickRetireButton()
        {
            // data is used both in the result notification and to return to the battle entry page
            // after the scene load.
            var data = _questBattleData.TransitObject as PveBattleTransitObject;
            // The progress id is read from the battle controller's quest data, not from
            // _questBattleData.
            ProgressID progressID = SingletonMonoBehaviour<BattleController>.Instance.QuestBattleData.ProgressId;
            // A retire reports zero gold, turns, deaths and assists, an empty drop list and a
            // Failed result.
            BattleResultUpData resultInfo = new BattleResultUpData
            {
                AcquiredDropGolds = 0,
                ClearTurns = 0,
                DeadCount = 0,
                DropItems = new System.Collections.Generic.List<BattleStage.Scripts.Domain.Item.DropItem>(),
                OracleAssistCount = 0,
                Result = Program.Scripts.Domains.Battle.ResultType.Failed
            };
            LoadingShortTransition.StartLoading(false);
            // RetireProcess runs before the server is notified, so the battle stops while the
            // request is still pending.
            SingletonMonoBehaviour<BattleController>.Instance.RetireProcess();
            // The chain reports the result, loads the out-game scene, takes only the first
            // emission and goes back to the battle entry page; an error at any step is logged.
            BattleCompornent.Instance.NotifyQuestBattleResult(progressID, data, resultInfo)
                                     .SelectMany(_ => SceneDirector.LoadOutGameScene())
                                     .First()
                                     .Subscribe(_ =>
                                     {
                                         data.BackToBattleEntryPage(null);
                                     }, Debug.LogException);
        }

        /// <summary>
        /// This is the threshold OnClickAcceptButton checks: holding 10 opens the confirm popup,
        /// holding 9 goes to the shortage path.
        /// </summary>
        private const int CONSUME_STONE_AMOUNT_BY_CONTINUE = 10;

        private readonly ProgressQuestBattleData _questBattleData;

        private readonly Subject<Unit> _showConfirmPopup = new Subject<Unit>();
    }
}
