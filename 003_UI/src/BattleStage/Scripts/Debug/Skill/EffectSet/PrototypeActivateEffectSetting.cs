/*
 * Holds the inspector settings of an effect shown on activation and writes them as JSON. ToJson
 * copies the public fields into the nested JsonData, whose lowercase field names are the output
 * keys, and serializes that with Unity's JsonUtility.
 */
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Effect.ExtraState;
using UnityEngine;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Skill.EffectSet
{
    [System.Serializable]
    public class PrototypeActivateEffectSetting
    {
        [Show, Serialize]
        public EffectViewType EffectViewType;
        [Show, Serialize]
        public string EffectResource;
        [Show, Serialize]
        public AttackAnimationTiming ActivateTiming;
        [Show, Serialize]
        public bool ShowOnOperator;

        /// <summary>
        /// Both enums are written by member name through ToString, so renaming a member changes the
        /// JSON while reordering members does not.
        /// </summary>
        public string ToJson(bool prettyPrint)
        {
            // newtonsoft/jsonには、シリアライズ時の出力を整える目的で、変数名変更機能が存在する
            // しかしここで使用しているUnity標準の機能にはそれが無いので、必要な名前のクラスを定義して中継する方法を取る。
            var forJsonUtilityData = new JsonData
            {
                effectViewType = this.EffectViewType.ToString(),
                effectResource = this.EffectResource,
                timing = this.ActivateTiming.ToString(),
                onOperator = this.ShowOnOperator
            };
            
            return  JsonUtility.ToJson(forJsonUtilityData, prettyPrint);
        }

        /// <summary>
        /// Renaming a field here renames its JSON key.
        /// </summary>
        [System.Serializable]
        public class JsonData
        {
            public string effectViewType;
            public string effectResource;
            public string timing;
            public bool onOperator;
        }
    }
}
