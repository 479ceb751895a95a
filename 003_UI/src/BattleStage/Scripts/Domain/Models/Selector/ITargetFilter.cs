/*
 * A JSON-configured filter that takes a sequence of units, such as a target source's candidates,
 * and returns the ones that pass.
 */
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;
using System.Collections.Generic;

namespace BattleStage.Scripts.Domain.Models.Selector
{
    /// <summary>
    /// 対象者情報を篩にかける責務
    /// </summary>
    public interface ITargetFilter : IJsonInitializable, IDebugDescriptable
    {
        void Initialize(JSONNode arguments);
        IEnumerable<CharacterUnit> Filter(IEnumerable<CharacterUnit> input);
    }
}
