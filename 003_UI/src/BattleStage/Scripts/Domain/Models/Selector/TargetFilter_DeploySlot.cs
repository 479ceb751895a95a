/*
 * A JSON-configured target filter that keeps only units whose placement in an active slot of their
 * own party matches the deployed flag.
 */
using SimpleJSON;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using BattleStage.Scripts.JsonParser;
using BattleStage.Scripts.Domain.Models.Skill;

namespace BattleStage.Scripts.Domain.Models.Selector
{
    /// <summary>
    /// 参戦状態によって弾く。
    /// </summary>
    [DebuggerDisplay("{DebugDescription}")]
    public class TargetFilter_DeploySlot : ITargetFilter, IJsonInitializable, IDebugDescriptable
    {
        #region ステータス

        public const string JN_DEPLOYED = "deployed";

        [SerializeField]
        bool _deployed = true;

        #endregion

        #region JSON 初期化
        public void Initialize(JSONNode node)
        {
            var args = node["arguments"];
            // Overwrites the default of true with the "deployed" value read from "arguments".
            _deployed = args[JN_DEPLOYED].AsBool;
        }
            
        #endregion
        #region フィルタ処理

        public IEnumerable<CharacterUnit> Filter(IEnumerable<CharacterUnit> input)
        {
            // Deployment is checked against each unit's own FellowParty. A dead unit in an active
            // slot counts as deployed, and reserve units do not.
            return input.Where(x => x.FellowParty.IsDeployied(x) == _deployed);
        }

        #endregion

        #region デバッグ

        public string DebugDescription => ToString();

        #endregion
    }
}
