using BattleStage.Scripts.Domain.BattleUnit;
using UnityEngine;

namespace UI.Scripts.Interfaces.Battle
{
    /// <summary>
    /// Tooltip contents for an active skill.
    /// </summary>
    public interface IActiveSkillTooltipViewModel
    {
        /// <summary>
        /// スキルアイコン画像
        /// </summary>
        Sprite SkillIcon { get; }

        /// <summary>
        /// スキル名
        /// </summary>
        string SkillName { get; }
        
        /// <summary>
        /// 属性
        /// </summary>
        Element Element { get; }
        
        /// <summary>
        /// スキル最大再使用ターン数
        /// </summary>
        int MaxRecastTurn { get; }
        
        /// <summary>
        /// スキル説明文
        /// </summary>
        string SkillDescription { get; }
    }
}
