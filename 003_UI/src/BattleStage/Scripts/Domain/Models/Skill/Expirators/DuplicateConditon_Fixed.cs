/*
 * Duplicate condition whose answer depends only on the keepPrevious flag read from the JSON
 * arguments; it ignores both the earlier state and the new effect.
 */
using BattleStage.Scripts.Domain.Models.Status;
using SimpleJSON;

namespace BattleStage.Scripts.Domain.Models.Skill.Expirators
{
    /// <summary>
    /// 重複しているかを判定するための<see cref="IDuplicateCondition"/>クラス。
    /// 固定で重複の可不可を判定する。
    /// </summary>
    public class DuplicateConditon_Fixed : IDuplicateCondition
    {
        public const string JN_KEEP_PREVIOUS = "keepPrevious";

        private bool _keepPrevious;
        
        public void Initialize(JSONNode node)
        {
            var arguments = node["arguments"];
            _keepPrevious = arguments[JN_KEEP_PREVIOUS].AsBool;
        }

        public DuplicationJudgement Judge(IPersistentState earlierState,SkillEffectSet newEffect)
            => _keepPrevious ? DuplicationJudgement.KeepPrevious : DuplicationJudgement.Overwrite;
        
        public string DebugDescription => ToString();
    }
}
