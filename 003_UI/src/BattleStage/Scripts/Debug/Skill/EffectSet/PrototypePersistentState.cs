/*
 * A component that describes the lasting state an effect set applies: display info, special flags,
 * expirators and duplication rules. PrototypeEffectSet reads it with GetComponent on the same
 * GameObject and hands it to its customizer for the nested JSON. ToJson serializes the flags and
 * tags through JsonData with placeholders. It then replaces those placeholders with the status
 * info JSON, the customized expirator list and the duplicate condition JSON, writing the literal
 * null where status info or duplicate condition is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Vexe.Runtime.Types;
using Vexe.Runtime.Extensions;
using BattleStage.Scripts.Debug.Skill.Edit;

namespace BattleStage.Scripts.Debug.Skill.EffectSet
{
    [DefineCategories("SpecialFlags", "Other", "DuplicationCheck")]
    public class PrototypePersistentState : VFWHackBehaviour
    {
        [Show, HeaderVFW("ステータス変化時の表示情報"), Serialize, Category("Other")] 
        PrototypeExtraStatusInfo _extraStatusInfo = new PrototypeExtraStatusInfo();
        /// <summary>
        /// Both return null when no status info is set, so callers must handle a missing name or
        /// explanation.
        /// </summary>
        [Hide] public string StateName { get { return this._extraStatusInfo != null ? this._extraStatusInfo.Name : null; } }
        [Hide] public string StateExplanation { get { return this._extraStatusInfo != null ? this._extraStatusInfo.Explanation : null; } }
        private const string ExtraStatusInfoPlaceholder = "%%%ExtraStatusInfoPlaceholder%%%"; 
        
        [Show, Serialize, Comment("Onならパーティースキル扱い"), Category("SpecialFlags")] bool _partyState;
        [Show, Serialize, Comment("Onなら術者が死亡時に消え、蘇生時に自動復活"), Category("SpecialFlags")] bool _syncToOwnerExistence;
        [Show, Serialize, Comment("Onなら付与対象が死亡しても消えない"), Category("SpecialFlags")] bool _immortal;
        [Show, Serialize, Comment("Onなら状態アイコンや一覧情報に出ない"), Category("SpecialFlags")] bool _hidden;

        /// <summary>
        /// The exported list is what customizer.ApplyCustomize returns for this array, not the
        /// array itself.
        /// </summary>
        [Show, Serialize, HeaderVFW("自発終了条件"), Category("Other"), Display(Seq.LineNumbers | Seq.PerItemRemove | Seq.PerItemDuplicate | Seq.Filter)]
        PrototypeStateExpirator[] _expirators;
        [Hide] public IEnumerable<PrototypeStateExpirator> Expirators { get { return this._expirators; } }
        const string ExpiratorsPlaceholder = "%%%Expirators%%%";

        [Show, Serialize, HeaderVFW("重複設定"), Category("DuplicationCheck")]
        private PrototypeDuplicateCondition _duplicateCondition;
        private const string DuplicateConditonPlaceholder = "%%%DuplicateConditon%%%";

        /// <summary>
        /// Tags are deduplicated and joined with newlines on export, as in PrototypeEffectSet; a
        /// null list gives an empty string.
        /// </summary>
        [Show, Serialize, PerItem, Popup("PickTags"), Display(Seq.PerItemRemove), Category("DuplicationCheck")] 
        private List<string> _duplicationTags = new List<string>();

        string[] PickTags()
        {
            return new string[] {};
        }

        public string ToJson(bool prettyPrint, CustomizerNode_PersistentState customizer = null)
        {
            // Without a caller-supplied customizer a default one is made, so ApplyCustomize is
            // called either way.
            customizer = customizer ?? new CustomizerNode_PersistentState();
            var distinctedTags = this._duplicationTags != null
                ? this._duplicationTags.Distinct().ToArray()
                : new string[] { };
            var jsonData = new JsonData
            {
                statusInfo = ExtraStatusInfoPlaceholder,
                expirators = ExpiratorsPlaceholder,
                duplicationTags = string.Join("\n", distinctedTags),
                duplicateCondition = DuplicateConditonPlaceholder,
                partyState = this._partyState,
                syncOwnerExist = this._syncToOwnerExistence,
                immortal = this._immortal,
                hidden = this._hidden
            };
            
            // The placeholders are quoted strings at this point; each ReplaceJson call below
            // substitutes one of the three.
            var json = JsonUtility.ToJson(jsonData, prettyPrint);
            
            var statusInfoJson = this._extraStatusInfo != null ? this._extraStatusInfo.ToJson(prettyPrint) : "null";
            json = JsonableBase.ReplaceJson(json, ExtraStatusInfoPlaceholder, statusInfoJson);

            var expiratorJson = customizer.ApplyCustomize(this._expirators).Select(x => x.ToJson(prettyPrint)).ToList();
            json = JsonableBase.ReplaceJson(json, ExpiratorsPlaceholder, expiratorJson, prettyPrint);

            // Holds the duplicate condition's JSON, or the literal null when none is set.
            var durationStyleJson = this._duplicateCondition != null ? this._duplicateCondition.ToJson(prettyPrint) : "null";
            json = JsonableBase.ReplaceJson(json, DuplicateConditonPlaceholder, durationStyleJson);

            return json;
        }
        /// <summary>
        /// syncOwnerExist is the exported key for _syncToOwnerExistence, and statusInfo is the key
        /// for the extra status info.
        /// </summary>
        [Serializable]
        public class JsonData
        {
            public string statusInfo;
            public string expirators;
            public string duplicationTags;
            public string duplicateCondition;
            public bool partyState;
            public bool syncOwnerExist;
            public bool immortal;
            public bool hidden;
        }
    }
}
