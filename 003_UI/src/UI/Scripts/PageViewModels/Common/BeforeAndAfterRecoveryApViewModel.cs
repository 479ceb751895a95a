/*
 * Carries two AP values fixed at construction, the current amount and the new amount, for display
 * side by side.
 */
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.PageViewModels.Common
{
    public class BeforeAndAfterRecoveryApViewModel : IBeforeAndAfterRecoveryApViewModel
    {
        public BeforeAndAfterRecoveryApViewModel(int currentAp, int newAp)
        {
            CurrentAP = currentAp;
            NewAP = newAp;
        }

        public int CurrentAP { get; private set; }
        public int NewAP { get; private set; }
    }
}
