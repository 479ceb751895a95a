/*
 * Holds the effect resource and operator flag for the effect shown when a skill is used, and
 * serializes them through JsonData with JsonUtility, as PrototypeActivateEffectSetting does but
 * without view type or timing.
 */
using BattleStage.Scripts.Domain.Models.Skill;
using UnityEngine;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Skill.EffectSet
{
    [System.Serializable]
    public class PrototypeActivateEffectSettingOnUse
    {
        [Show, Serialize]
        public string EffectResource;
        [Show, Serialize]
        public bool ShowOnOperator;

        public string ToJson(bool prettyPrint)
        {
            // newtonsoft/jsonには、シリアライズ時の出力を整える目的で、変数名変更機能が存在する
            // しかしここで使用しているUnity標準の機能にはそれが無いので、必要な名前のクラスを定義して中継する方法を取る。
            var forJsonUtilityData = new JsonData
            {
                effectResource = this.EffectResource,
                onOperator = this.ShowOnOperator
            };
            
            return  JsonUtility.ToJson(forJsonUtilityData, prettyPrint);
        }

        /// <summary>
        /// Its field names are the keys in the output, not the inspector field names.
        /// </summary>
        [System.Serializable]
        public class JsonData
        {
            public string effectResource;
            public bool onOperator;
        }
    }
}
