/*
 * Builds the quest battle result page. Bind stores the battle data and end result. LoadAsync
 * initializes asset bundles, maps the dropped characters, equipment and items to result view
 * models, and combines them with the stored data into a BattleResultQuestViewModel.
 * BindLoadedModels hands that view model to the page's BattleResultQuestView.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AssetBundles;
using Program.Scripts.Components.Communication.TellMeDomain;
using Program.Scripts.Domains.Battle;
using UI.Scripts.Interfaces.Battle;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Page;
using UI.Scripts.PageViewModels.Battle;
using UI.Scripts.PageViewModels.Quest;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.PageTransitions.Battle
{
    public class BattleResultTransition : PageTransition
    {
        private ProgressQuestBattleData _questBattleData;
        private EndQuestResult _endQuestResult;
        private IBattleResultQuestViewModel _battleResultQuestViewModel;

        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;

            yield return AssetBundleManager.InitializeIfNeeded(DomainResolver.AssetBundleUrl);

            // Select is lazy, so these view models are created only when ToList runs below.
            // Characters and equipment get a trailing 0 argument, while items do not.
            IEnumerable<IResultCharacterViewModel> dropCharaList = _endQuestResult.DroppedCharacters
                .Select(x => new QuestResultCharacterViewModel(x.Character, x.Rarity, x.Count, 0)).Cast<IResultCharacterViewModel>();

            IEnumerable<IResultEquipmentViewModel> dropEquipList = _endQuestResult.DroppedEquipments
                .Select(x => new QuestResultEquipmentViewModel(x.Equipment, x.Rarity, x.Count, 0)).Cast<IResultEquipmentViewModel>();

            IEnumerable<IResultItemViewModel> dropItemList = _endQuestResult.DroppedItems.Select(x =>
                new QuestResultItemViewModel(x.Item, x.Rarity, x.Count)).Cast<IResultItemViewModel>();

            // Waits one frame before the view model is built.
            yield return null;

            _battleResultQuestViewModel =
                new BattleResultQuestViewModel(_questBattleData, _endQuestResult, dropCharaList.ToList(), dropEquipList.ToList(), dropItemList.ToList());

            _loading.Value = false;
        }

        public override void BindLoadedModels()
        {
            var view = _pageInstance.GetComponent<BattleResultQuestView>();
            view.Bind(_battleResultQuestViewModel);
        }

        /// <summary>
        /// Must run before LoadAsync; with no end result stored, reading DroppedCharacters throws
        /// NullReferenceException.
        /// </summary>
        public void Bind(ProgressQuestBattleData progressQuestBattleData ,EndQuestResult endQuestResult)
        {
            _questBattleData = progressQuestBattleData;
            _endQuestResult = endQuestResult;
        }
    }
}
