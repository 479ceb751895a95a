/*
 * Bundles a skill button's resource ID and slot index with four state streams for the view to
 * subscribe to: reserved number, recast turns, usable state and sealed state.
 */
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using UI.Scripts.Interfaces.Battle;
using UI.Scripts.Parts.Battle;
using UniRx;

namespace UI.Scripts.PageViewModels.Battle
{
    public class ActiveSkillButtonViewModel : IActiveSkillButtonViewModel
    {
        public ActiveSkillButtonViewModel(
            string resourceID, 
            SkillSlotIndex skillType, 
            IObservable<ActiveSkillButtonView.ReservedNumber> onUpdateReservedNumberAsObservable,
            IObservable<int> onUpdateRecastTurnAsObservable,
            IObservable<bool> onUpdateUsableStateAsObservable,
            IObservable<bool> onUpdateSealedStateAsObservable
            )
        {
            ResourceID = resourceID;
            SkillType = skillType;
            // The streams are stored as given and nothing here subscribes to them, so what they
            // emit and when is decided by whoever built them. A null argument is stored as null.
            OnUpdateReservedNumberAsObservable = onUpdateReservedNumberAsObservable;
            OnUpdateRecastTurnAsObservable = onUpdateRecastTurnAsObservable;
            OnUpdateUsableStateAsObservable = onUpdateUsableStateAsObservable;
            OnUpdateSealedStateAsObservable = onUpdateSealedStateAsObservable;
        }

        public string ResourceID { get; private set; }

        public SkillSlotIndex SkillType { get; private set; }

        public IObservable<ActiveSkillButtonView.ReservedNumber> OnUpdateReservedNumberAsObservable { get; private set; }

        public IObservable<int> OnUpdateRecastTurnAsObservable { get; private set; }

        public IObservable<bool> OnUpdateUsableStateAsObservable { get; private set; }

        public IObservable<bool> OnUpdateSealedStateAsObservable { get; private set; }
    }
}
