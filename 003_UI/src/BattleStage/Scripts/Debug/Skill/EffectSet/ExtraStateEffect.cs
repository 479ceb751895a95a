/*
 * Builds the JSON for a list of activate-effect settings. A stub holding a placeholder string is
 * serialized with Unity's JsonUtility, and JsonableBase.ReplaceJson then swaps that placeholder
 * for the JSON of each setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BattleStage.Scripts.Debug.Skill.EffectSet
{
    [Serializable]
    public class ExtraStateEffect
    {
        /// <summary>
        /// Marker text written into the stub so the nested setting JSON can be spliced in
        /// afterwards.
        /// </summary>
        private const string ActivateEffectSettingPlaceHolder = "%%%ActivateEffectSetting%%%";

        /** <summary>発動効果設定一覧 .ActivateEffect の発動条件を満たしたときに発動する</summary> */
        public List<PrototypeActivateEffectSetting> ActivateEffectList;

        /// <summary>
        /// Shape handed to JsonUtility; its single string field only ever carries the placeholder.
        /// </summary>
        [Serializable]
        public class JsonData
        {
            public string activateEffectList;
        }

        public string ToJson(bool prettyPrint)
        {
            var json = UnityEngine.JsonUtility.ToJson(new JsonData()
            {
                activateEffectList = ActivateEffectSettingPlaceHolder,
            }, prettyPrint);

            // A null list becomes an empty sequence instead of throwing, and each setting is
            // serialized with the same prettyPrint flag.
            var activateEffectSettingJsonList = ActivateEffectList != null ? ActivateEffectList.Select(x => x.ToJson(prettyPrint)) : new List<string>();
            json = JsonableBase.ReplaceJson(json, ActivateEffectSettingPlaceHolder, activateEffectSettingJsonList, false);

            return json;
        }
    }
}
