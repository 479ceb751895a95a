/*
 * Battle page transition for normal PvE battles. The initialize data is bound before loading, so
 * the base class's load step has nothing to fetch. Required resources are consumed through
 * BattleCompornent with the battle's progress ID. For quest battles it can also download the asset
 * bundles for the player's oracle assist character named in the prologue wave.
 */
using System.Collections;
using System.Linq;
using AssetBundles;
using Program.Scripts.Components.Battle;
using Program.Scripts.Components.Communication.TellMeDomain;
using Program.Scripts.Domains.Battle;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Exceptions;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.PageTransitions;
using UI.Scripts.Popup;
using UI.Scripts.Scene;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions.Battle
{
    using Unit = UniRx.Unit;
    public class PveNormalTransition : BattleTransitionBase
    {
        public void Bind(IBattleInitializeData battleInitializeData)
        {
            BattleInitializeData = battleInitializeData;
        }

        protected override IObservable<Unit> ConsumeRequired(ProgressID progressId)
        {
            return BattleCompornent.Instance.ConsumeBattleRequired(progressId);
        }

        protected override IEnumerator LoadBattleInitializeData()
        {
            // Ends at once, so BattleInitializeData must already be set by Bind before LoadAsync
            // runs.
            yield break;
        }
        
        protected override IObservable<Unit> DownloadOracleAssistAssetBundles() {

            var questBattle = BattleInitializeData as QuestBattleData;
            if (questBattle != null) {
                // First throws when the quest battle has no prologue wave.
                var wave = questBattle.Waves.First(x => x is WavePrologue) as WavePrologue;
                return AssetBundleSplitDownloader.DownloadForOracleAssist(wave.PlayerOracleAssist.CharacterType);
            }
            return Observable.ReturnUnit();
        }
    }
}
