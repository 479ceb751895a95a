/*
 * Prepares the continue-confirm sub page for a quest battle. Bind stores the battle progress data,
 * LoadAsync refreshes the main currency and then builds the view model from that data, and
 * BindLoadedModels attaches the view model to the page's ContinueConfirmView.
 */
using System.Collections;
using Program.Scripts.Domains.Battle;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Interfaces.Battle;
using UI.Scripts.PageViewModels.Battle;
using UI.Scripts.SubPage.Battle;
using UniRx;

namespace UI.Scripts.PageTransitions.Battle
{
    public class ContinueConfirmTransition : CommonSubPageTransition
    {
        private ProgressQuestBattleData _questBattleData;
        private IContinueConfirmViewModel _viewModel;

        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;

            // Awaited before the view model is created, so the model is built only after the
            // currency refresh.
            yield return ConsumableCurrencyData.Instance.RefleshMainCurrency();
            
            _viewModel = new ContinueConfirmViewModel(_questBattleData);

            _loading.Value = false;
        }

        public override void BindLoadedModels()
        {
            var view = _pageInstance.GetComponent<ContinueConfirmView>();
            view.Bind(_viewModel);
        }

        public void Bind(ProgressQuestBattleData progressQuestBattleData)
        {
            _questBattleData = progressQuestBattleData;
        }
    }
}
