/*
 * Tracks an arena (player versus player) battle while it runs, forwarding the transit object and
 * progress id of the ArenaBattleData it was built from and building header and wave view models
 * from that data.
 */
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Skill;
using Program.Scripts.Components.Battle;
using Program.Scripts.Domains.Arena;
using UI.Scripts.Interfaces.Battle;
using UI.Scripts.PageTransitions.Battle;
using UI.Scripts.PageViewModels.Battle;
using UnityEngine;

namespace Program.Scripts.Domains.Battle
{
    public class ProgressArenaBattleData : IBattleProcessData
    {
        /// <summary>
        /// Kept for the object's lifetime; every forwarded property and factory method reads from
        /// it.
        /// </summary>
        private readonly ArenaBattleData _initializeData;

        public ProgressArenaBattleData(ArenaBattleData data)
        {
            _initializeData = data;
            // A new battle starts as not retired.
            Retired = false;
        }

        public IBattleTransitObject TransitObject => _initializeData.TransitObject;

        public ProgressID ProgressId => _initializeData.ProgressId;

        public IBattleUiAnimationWavePvpViewModel GetCreateWavePvpViewModel()
        {
            return _initializeData.CreateWavePvpViewModel();
        }

        /// <summary>
        /// 選出されたパーティメンバーのリーダースロットのキャラクターの立ち絵リソースIDの参照を作る
        /// </summary>
        public string PortlaitCharaResourceID { get; set; }

        /// <summary>
        /// 途中でリタイアしたかどうか
        /// </summary>
        public bool Retired { get; set; }

        public IBattleHeaderUiBasePvpViewModel CreateHeaderPvpViewModel()
        {
            // Player and rival info each get their own view model, combined into one new header
            // view model on every call.
            var viewModel_playerInfo = new BattlePvpUserInfoViewModel(_initializeData.PlayerInfo);
            var viewModel_rivalInfo = new BattlePvpUserInfoViewModel(_initializeData.RivalInfo);

            return new BattleHeaderUiBasePvpViewModel(viewModel_playerInfo, viewModel_rivalInfo);
        }
    }
}
