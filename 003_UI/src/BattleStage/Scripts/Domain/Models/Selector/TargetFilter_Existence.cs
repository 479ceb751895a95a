/*
 * A JSON-configured target filter that keeps only units whose Exists state matches the exist flag,
 * so it can select either living or dead units.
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
    /// 生存状態によって弾く。
    /// </summary>
    [DebuggerDisplay("{DebugDescription}")]
    public class TargetFilter_Existence : ITargetFilter, IJsonInitializable, IDebugDescriptable
    {
        #region ステータス

        public const string JN_EXIST = "exist";

        [SerializeField]
        bool _exist = true;

        #endregion

        #region JSON 初期化

        public void Initialize(JSONNode node)
        {
            var args = node["arguments"];
            // Overwrites the default of true with the "exist" value read from "arguments".
            _exist = args[JN_EXIST].AsBool;
        }
            
        #endregion

        #region フィルタ処理

        public IEnumerable<CharacterUnit> Filter(IEnumerable<CharacterUnit> input)
        {
            // Input order is kept; with the flag false, only units that no longer exist pass.
            return input.Where(x => x.Exists == _exist);
        }

        #endregion

        #region デバッグ

        public string DebugDescription => ToString();

        #endregion
    }
}
