using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.Models;

namespace UI.Scripts.Interfaces.Battle
{
    /// <summary>
    /// Data for a skill cut-in.
    /// </summary>
    public interface IBattleUiAnimationSkillCutInViewModel
    {
        /// <summary>
        /// 立絵のリソース
        /// </summary>
        string ResourceID { get; }

        /// <summary>
        /// スキル名
        /// </summary>
        string SkillName { get; }

        /// <summary>
        /// 敵かどうか
        /// </summary>
        bool IsEnemy { get; }
        
        /// <summary>
        /// 属性
        /// </summary>
        Element Element { get; }

        /// <summary>
        /// ユニットID
        /// </summary>
        UnitID UnitID { get;  }
    }
}
