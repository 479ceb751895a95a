/*
 * Backs the popup warning that drops will be lost on retire. It shows the gold and items gathered
 * so far, and on accept it reports a retired result and returns to the battle entry page in the
 * out-game scene.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.Item;
using Program.Scripts.Components.Battle;
using Program.Scripts.Domains.Battle;
using Program.Scripts.Domains.Quest;
using Program.Scripts.Utils;
using UI.Scripts.Interfaces.Battle;
using UI.Scripts.Scene;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Battle;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Battle
{
    public class WarningDropLostViewModel : IWarningDropLostViewModel
    {
        private readonly IBattleTransitObject _battleTransitObject;

        public WarningDropLostViewModel(List<DropItem> dropItems, int gold, QuestBattleData data)
        {
            // Item amounts are set before the null check, so the popup can still show them when
            // the quest data is missing; the transit object then stays null.
            ItemAmount = new AcquiredItemAmountViewModel(dropItems, gold);
            if (data == null)
            {
                Debug.LogErrorFormat("QuestBattleDataがnullです");
                return;
            }

            _battleTransitObject = data.TransitObject;
        }

        public IAcquiredItemAmountViewModel ItemAmount { get; private set; }

        public void OnClickAcceptButton()
        {
            var data = _battleTransitObject as PveBattleTransitObject;
            var questBattleData = SingletonMonoBehaviour<BattleController>.Instance.QuestBattleData;
            ProgressID progressID = questBattleData.ProgressId;
            // Reports zero gold, turns, deaths and assists, no drops and a Retired result, using
            // the progress id from the battle controller.
            BattleResultUpData resultInfo = new BattleResultUpData {
                AcquiredDropGolds = 0,
                ClearTurns =0,
                DeadCount = 0,
                DropItems = new List<DropItem>(),
                OracleAssistCount =0,
                Result = ResultType.Retired };
            LoadingShortTransition.StartLoading(false);
            SingletonMonoBehaviour<BattleController>.Instance.RetireProcess();
            BattleCompornent.Instance
                                     .NotifyQuestBattleResult(progressID, data, resultInfo)
                                     .SelectMany(result => SceneDirector.LoadOutGameScene().Select(_ => result))
                                     .First()
                                     .Subscribe(endquestResult =>
                                     {
                                         data.BackToBattleEntryPage(null);
                                     }, Debug.LogException);
        }
    }
}
