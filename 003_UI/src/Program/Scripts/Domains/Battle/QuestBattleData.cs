/*
 * Carries the answer to a battle start in one of two shapes: a success with progress id, random
 * seed, continue count, waves and resource ids, or a failure holding only an Error. ResultType
 * turns that into a result category, and the transit object is attached later through
 * SetTransitData.
 */
#region

using System;
using System.Collections.Generic;
using BattleStage.Scripts.Domain;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill;
using Program.Scripts.Domains.Character.BreakLimit;
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Domains.Character.Status;
using Program.Scripts.Domains.Errors;
using UI.Scripts.PageTransitions.Battle;
using UnityEngine;

#endregion

namespace Program.Scripts.Domains.Battle
{
    /// <summary>
    /// クエスト/イベント/記憶の保管庫の開始時に生成されるクラス
    /// バトル直前まで無効な値を持たない
    /// </summary>
    public class QuestBattleData : IBattleInitializeData
    {
        /// <summary>
        /// Error code that ResultType maps to BattleResultType.PointNotEnough.
        /// </summary>
        private const uint ERROR_CODE_BP_NOT_ENOUGH = 406;

        protected BattleType _type;

        public QuestBattleData(
            ProgressID progressId,
            ulong battleSeed,
            int continueCount,
            List<IWave> waves,
            List<string> resourceIdList)
        {
            _type = BattleType.PvE;
            ProgressId = progressId;
            BattleSeed = battleSeed;
            ContinueCount = continueCount;
            Waves = waves;
            ResourceIdList = resourceIdList;
            IsSuccess = true;
        }

        /// <summary>
        /// Failure path: only Error is set, so ProgressId, Waves, the seed and the other data stay
        /// at their defaults (null or zero).
        /// </summary>
        public QuestBattleData(Error error)
        {
            Error = error;
            IsSuccess = false;
        }

        public bool IsSuccess { get; }

        public Error Error { get; }

        public ProgressID ProgressId { get; }

        public BattleType Type => _type;

        public ulong BattleSeed { get; }

        public int ContinueCount { get; }

        public List<IWave> Waves { get; }

        public List<string> ResourceIdList { get; }

        public IBattleTransitObject TransitObject { get; private set; }

        public AudioClip ContinueVoice { get; }

        /// <summary>
        /// Success is checked first; for a failure only code 406 maps to PointNotEnough and every
        /// other code yields Unknown.
        /// </summary>
        public BattleResultType ResultType
        {
            get
            {
                if (IsSuccess)
                {
                    return BattleResultType.Success;
                }

                if (Error.Code.Equals(ERROR_CODE_BP_NOT_ENOUGH))
                {
                    return BattleResultType.PointNotEnough;
                }

                return BattleResultType.Unknown;
            }
        }

        /// <summary>
        /// No constructor sets TransitObject, so it stays null until this is called.
        /// </summary>
        public void SetTransitData(IBattleTransitObject transitObject)
        {
            TransitObject = transitObject;
        }
    }
}
