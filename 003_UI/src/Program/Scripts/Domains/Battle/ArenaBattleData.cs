/*
 * Holds everything needed to start an arena PvP battle. A successful instance carries the match
 * ID, seed, waves, resources, both players and a transit object. A failed instance carries only an
 * Error. ResultType turns that state into a battle result. CreateWavePvpViewModel builds the start
 * animation's view model from the two player infos.
 */
using System.Collections.Generic;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Errors;
using Program.Scripts.Utils;
using UI.Scripts.Interfaces.Battle;
using UI.Scripts.PageTransitions.Battle;
using UI.Scripts.PageViewModels.Battle;
using UnityEngine;

namespace Program.Scripts.Domains.Battle
{
    public class ArenaBattleData : IBattleInitializeData
    {
        /// <summary>
        /// The server error code that ResultType maps to PointNotEnough.
        /// </summary>
        private const uint ERROR_CODE_BP_NOT_ENOUGH = 406;

        public ArenaBattleData(
            ProgressID progressId,
            ulong battleSeed,
            List<IWave> waves,
            List<string> resourceIdList,
            MatchPlayerInfo player,
            MatchPlayerInfo rival,
            IBattleTransitObject transitObject)
        {
            ProgressId = progressId;
            BattleSeed = battleSeed;
            Waves = waves;
            ResourceIdList = resourceIdList;
            PlayerInfo = player;
            RivalInfo = rival;
            // Only this constructor marks success and fills the match data.
            IsSuccess = true;
            TransitObject = transitObject;
        }

        public ArenaBattleData(Error error)
        {
            Error = error;
            // A failed instance leaves the match data, players and transit object null or default.
            IsSuccess = false;
        }

        public bool IsSuccess { get; }
        public Error Error { get; }
        public ProgressID ProgressId { get; }
        /// <summary>
        /// Fixed to PvP for every instance.
        /// </summary>
        public BattleType Type => BattleType.PvP;
        public ulong BattleSeed { get; }

        public int ContinueCount => -1; // ContinueCountの不要化

        public List<IWave> Waves { get; }
        public List<string> ResourceIdList { get; }
        public MatchPlayerInfo PlayerInfo { get; }
        public MatchPlayerInfo RivalInfo { get; }
        /// <summary>
        /// Never assigned, so it is always null.
        /// </summary>
        public AudioClip ContinueVoice { get; } // ContinueVoiceは不要

        public BattleResultType ResultType
        {
            get
            {
                // A successful instance never reads Error, which is null there.
                if (IsSuccess)
                {
                    return BattleResultType.Success;
                }

                // For example, an Error with code 406 gives PointNotEnough, and any other code
                // gives Unknown.
                if (Error.Code.Equals(ERROR_CODE_BP_NOT_ENOUGH))
                {
                    return BattleResultType.PointNotEnough;
                }

                return BattleResultType.Unknown;
            }
        }
        public IBattleTransitObject TransitObject { get; }

        public IBattleUiAnimationWavePvpViewModel CreateWavePvpViewModel()
        {
            // Meant for successful instances only; on a failed one PlayerInfo and RivalInfo are
            // null.
            var playerViewModel = new PvpBattleStartPlayerViewModel(PlayerInfo);
            var enemyViewModel = new PvpBattleStartPlayerViewModel(RivalInfo);

            return new BattleUiAnimationWavePvpViewModel(playerViewModel, enemyViewModel);
        }
    }
}
