/*
 * A JSON-configured source that yields the candidate units for a skill, worked out from the
 * skill's owner.
 */
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;
using System.Collections.Generic;

namespace BattleStage.Scripts.Domain.Models.Selector
{
    /// <summary>
    /// 対象者の情報元になる母数を切り出してくる責務
    /// </summary>
    public interface ITargetSource : IJsonInitializable, IDebugDescriptable
    {
        IEnumerable<CharacterUnit> GetSource(CharacterUnit skillOwner);
    }
}
