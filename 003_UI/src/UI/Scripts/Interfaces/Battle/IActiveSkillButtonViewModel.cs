using UI.Scripts.Parts.Battle;
using UniRx;

namespace UI.Scripts.Interfaces.Battle
{
    /// <summary>
    /// One active skill button.
    /// </summary>
    public interface IActiveSkillButtonViewModel
    {
        /// <summary>
        /// リソース参照用ID
        /// </summary>
        string ResourceID { get; }
        
        /// <summary>
        /// スキルタイプ
        /// </summary>
        BattleStage.Scripts.Domain.BattleUnit.Skill.SkillSlotIndex SkillType { get; }
        
        /// <summary>
        /// 予約されている数の通知
        /// </summary>
        IObservable<ActiveSkillButtonView.ReservedNumber> OnUpdateReservedNumberAsObservable { get; }

        /// <summary>
        /// 再使用可能になるまでのターン数
        /// </summary>
        IObservable<int> OnUpdateRecastTurnAsObservable { get; }

        /// <summary>
        /// 使用可能状態か否か
        /// </summary>
        IObservable<bool> OnUpdateUsableStateAsObservable { get; }

        /// <summary>
        /// 封印されているか否か
        /// </summary>
        IObservable<bool> OnUpdateSealedStateAsObservable { get; }
    }
}
