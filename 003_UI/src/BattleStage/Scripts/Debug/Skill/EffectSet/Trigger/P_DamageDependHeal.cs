/*
 * Configures a heal that scales with damage recorded by another behaviour, run as
 * Behaviour_DamageDependHeal. GetSerializeParameters writes the amount and the fellow flag
 * directly. For the referenced behaviour it writes a position, not the behaviour itself:
 * GetObserveBehaviourIndex finds where that behaviour sits among the PrototypeSkillBehaviour
 * components on its own game object.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Debug.Skill.Edit;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using UnityEngine;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;


namespace BattleStage.Scripts.Debug.Skill.EffectSet.Trigger
{
    [Serializable]
    public class P_DamageDependHeal : PrototypeSkillEffectPart
    {
        /// <summary>
        /// 説明
        /// </summary>
        [Show]
        [Serialize]
        TypeDescription Description = new TypeDescription(
            "ダメージ量依存回復"
        );

        /// <summary>
        /// 効果量
        /// </summary>
        [Show]
        [Serialize]
        [fSlider(0f, 1f)]
        [Comment("効果量")]
        [Customizable]
        float _affectAmount = 0.5f;

        /// <summary>
        /// ダメージを参照する効果
        /// </summary>
        [Show]
        [Serialize]
        [Comment("ダメージ参照効果")]
        [Inline]
        PrototypeSkillBehaviour _observeBehaviour;

        /// <summary>
        /// 仲間も含むかどうか
        /// </summary>
        [Show]
        [Serialize]
        [Comment("仲間全員ならOn/自分のみならOff")]
        bool _includeFellows = false;

        /// <summary>
        /// 同じ対象の効果セットから参照する必要がある．
        /// この効果セット内の参照効果を探し，被ダメージ効果が何番目に配置されているか確認する．
        /// </summary>
        [Hide]
        int GetObserveBehaviourIndex()
        {
            // Parameters cannot be built without a referenced behaviour, so a missing one raises
            // NullReferenceException before any lookup.
            if (_observeBehaviour == null) throw new NullReferenceException("参照効果が設定されていません");

            // 参照効果が設定された効果セットを調べて
            var ps = _observeBehaviour.GetComponent<PrototypeEffectSet>();
            // 効果一覧を取得する
            var pscs = ps.gameObject.GetComponents<PrototypeSkillBehaviour>();
            // The result is the component's position in GetComponents order, so the third
            // behaviour on the object yields 2; a negative result means it is not among them and
            // leads to the exception below.
            int index = pscs.IndexOf(_observeBehaviour);
            // 正しい参照先プレハブでない場合
            if (index < 0)
                throw new IndexOutOfRangeException("参照効果は同じプレハブのコンポーネントからつける必要があります");
            return index;
        }

        /// <summary>
        /// Type of behaviour
        /// </summary>
        [Hide, DontSerialize]
        public override Type RuntimeType { get { return typeof(Behaviour_DamageDependHeal); } }

        /// <summary>Return serialize parameters.</summary>
        protected override Dictionary<string, object> GetSerializeParameters()
        {
            // Because the index is computed here, a missing or misplaced reference shows up as an
            // exception while the parameters are being built.
            return new Dictionary<string, object>()
            {
                {"amount", _affectAmount},
                {"observeIndex", GetObserveBehaviourIndex()},
                {"fellow",_includeFellows}
            };
        }
    }
}
