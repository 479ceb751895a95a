/*
 * Prepares a PvP battle from a single raw protobuf response passed in through Bind.
 * LoadBattleInitializeData checks whether that response is a match result or a bout result and
 * sends it to the matching factory, which builds the battle data. ConsumeRequired skips the match
 * consumption request for bout battles. DownloadOracleAssistAssetBundles fetches assets for both
 * leaders only when the built data is arena data. If Bind has not run, _rawData is null and
 * loading leaves BattleInitializeData as it was.
 */
using App.Models;
using Program.Scripts.Components.Battle;
using Program.Scripts.Domains.Battle;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.UIEnum;
using UnityEngine.SceneManagement;
using UniRx;
using Object = UnityEngine.Object;

namespace UI.Scripts.PageTransitions.Battle
{
    using Unit = UniRx.Unit;
    public class PvpNormalTransition : BattleTransitionBase
    {
        ProtoBuf.IExtensible _rawData;
        IBattleTransitObject _transitObject;

        protected override IObservable<Unit> ConsumeRequired(ProgressID progressId)
        {
            // Bout battles consume nothing here, so an observable that completes at once with one
            // unit lets the base flow carry on.
            if (_transitObject is BoutBattleTransitObject)
            {
                return Observable.ReturnUnit().AsUnitObservable();
            }

            return BattleCompornent.Instance.ConsumeMatchRequired(progressId);
        }

        protected override IEnumerator LoadBattleInitializeData()
        {
            if (_rawData != null)
            {
                if (_rawData is BeginMatchResult match)
                {
                    BattleInitializeData = ArenaBattleDataFactory.Make(match);
                }
                else if (_rawData is BeginBoutResult bout)
                {
                    BattleInitializeData = BoutBattleDataFactory.Make(bout, _transitObject);
                }
                else
                {
                    // Any response type other than the two handled ones stops the load with an
                    // exception naming that type.
                    throw new ArgumentException("Unknown protobuf type: " + _rawData.GetType().Name);
                }

                // Clearing after conversion means a repeated load keeps the data already built and
                // does not rebuild it until Bind supplies new data.
                _rawData = null;
            }

            yield break;
        }

        protected override IObservable<Unit> DownloadOracleAssistAssetBundles()
        {
            // Any other kind of battle data needs no assist assets, and the observable completes
            // at once.
            if (BattleInitializeData is not ArenaBattleData data) return Observable.ReturnUnit();

            var download1P = AssetBundleSplitDownloader.DownloadForOracleAssist(data.PlayerInfo.LeaderUnit.CharacterUnit.MasterData.CharacterType);
            var download2P = AssetBundleSplitDownloader.DownloadForOracleAssist(data.RivalInfo.LeaderUnit.CharacterUnit.MasterData.CharacterType);

            // Concat starts the rival's download only after the player's download completes.
            return Observable.Concat(download1P, download2P);
        }

        public void Bind(List<ProtoBuf.IExtensible> rawData, BoutBattleTransitObject transitObject)
        {
            // 要素が1個であることがわかっている
            _rawData = rawData.First();
            // The first element of an empty list makes First throw; any elements after the first
            // are ignored.
            _transitObject = transitObject;
        }
    }
}
