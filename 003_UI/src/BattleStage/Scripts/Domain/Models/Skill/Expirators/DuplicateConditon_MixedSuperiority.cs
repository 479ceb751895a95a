/*
 * Duplicate condition that chains two nested conditions and consults the second only as a
 * tiebreak. Each nested condition is parsed from JSON together with its own type.
 */
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;

namespace BattleStage.Scripts.Domain.Models.Skill.Expirators
{
    /// <summary>
    /// 完全に等価な効果を比較する際、完全に等価な判定が発生した場合に、
    /// ２つの判定基準を優先して判定する
    /// </summary>
    public class DuplicateConditon_MixedSuperiority : IDuplicateCondition
    {
        public const string JN_FIRST = "first";
        public const string JN_SECOND = "second";
        
        private IDuplicateCondition _firstCondition;
        private IDuplicateCondition _secondCondition;

        public void Initialize(JSONNode node)
        {
            var arguments = node["arguments"];
            _firstCondition = ParseUtil.ParseWithType<IDuplicateCondition>(arguments[JN_FIRST]);
            _secondCondition = ParseUtil.ParseWithType<IDuplicateCondition>(arguments[JN_SECOND]);
        }

        public DuplicationJudgement Judge(IPersistentState earlierState, SkillEffectSet newEffect)
        {
            var judge1 = _firstCondition.Judge(earlierState, newEffect);

            // Any result other than Equivalent, Undecidable included, is returned as is; the
            // second condition runs only on a tie.
            if (judge1 != DuplicationJudgement.Equivalent) return judge1;
            
            var judge2 = _secondCondition.Judge(earlierState, newEffect);

            // If the tiebreak abstains, the tie stands. Example: first Equivalent and second
            // Undecidable gives Equivalent; second KeepPrevious gives KeepPrevious.
            return judge2 == DuplicationJudgement.Undecidable ? judge1 : judge2;
        }

        public string DebugDescription => ToString();
    }
}
