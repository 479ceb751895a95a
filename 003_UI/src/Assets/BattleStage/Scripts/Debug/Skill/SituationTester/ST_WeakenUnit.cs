/*
 * Editor prototype for a situation condition that fires based on how many units hold particular
 * status changes. It stores a unit count, a comparison word and a list of category tags.
 * GetSerializeParameters flattens these into a key/value dictionary, rejecting an unset comparison
 * first. RuntimeType links the prototype to Situation_WeakenUnit, and its attributes hide it and
 * keep it out of serialization, so only the dictionary carries the settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Debug;
using BattleStage.Scripts.Debug.Skill.Edit;
using BattleStage.Scripts.Debug.Skill.Values;
using BattleStage.Scripts.Domain.Models.SituationTester;
using UnityEngine;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;


namespace Assets.BattleStage.Scripts.Debug.Skill.SituationTester
{
    [Serializable]
    public class ST_WeakenUnit : PrototypeSituationTester
    {
        /// <summary>
        /// Number of units the condition compares against; the inspector slider keeps edits between
        /// 1 and 5.
        /// </summary>
        [Show]
        [Serialize]
        [iSlider(1, 5)]
        [Comment("比較人数")]
        [Customizable]
        private int _count;

        [Show]
        [Serialize]
        private readonly TypeDescription Description = new TypeDescription("特定ステータス変化を持つユニットの人数で発動");

        /// <summary>
        /// Holds one of the two popup texts verbatim and defaults to the first, the at-or-above
        /// comparison.
        /// </summary>
        [Show]
        [Serialize]
        [Popup("以上", "以下")]
        [Comment("比較する条件")]
        private string _condition = "以上";

        [Show]
        [Serialize]
        [Comment("フィルタリングするカテゴリ")]
        [PerItem]
        [Popup("PickTags")]
        [Display(Seq.Filter)]
        private List<string> _categories = new List<string>() { };

        private string[] PickTags()
        {
            return new string[0];
        }

        protected override Dictionary<string, object> GetSerializeParameters()
        {
            // The interpolated char yields the one-character string "|", so categories ["A", "B"]
            // are written as "A|B".
            var connector = $"{'|'}";
            var categories = _categories.Select(x => x).JoinString(connector);
            // The categories are joined before this check, but only a null or empty condition is
            // rejected. Any other text passes unchanged, and the exception stops the method before
            // a dictionary is returned.
            if (_condition.IsNullOrEmpty())
            {
                throw new NullReferenceException("比較する条件「以上」/「以下」が設定されていません");
            }

            return new Dictionary<string, object>
            {
                {"count", _count}, {"condition", _condition}, {"categories", categories},
            };
        }

        [Hide]
        [DontSerialize]
        public override Type RuntimeType => typeof(Situation_WeakenUnit);
    }
}
