/*
 * Holds the mana element shown on a card, fixed when the object is built.
 */
using BattleStage.Scripts.Domain.BattleUnit;
using UniRx;
using UI.Scripts.Interfaces.Parts;

namespace UI.Scripts.PageViewModels.PartsViewModels
{
    public class ManaViewModel : IManaViewModel
    {
        public ManaViewModel(Element manaType)
        {
            ManaType = manaType;
        }

        public Element ManaType { get; private set; }
    }
}
