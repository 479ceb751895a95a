/*
 * Loads everything the unit evolution page needs, then builds its state store and view model.
 * LoadAsync runs in two stages. The first stage fetches the owned characters, evolution materials,
 * gold cost table, parties and equipment in parallel, along with the gold and max-possession
 * refreshes. The second stage loads the images, and it needs the character list from the first
 * stage to know which thumbnails to fetch. Each loader writes its result into a field through a Do
 * callback. BindLoadedModels reads those fields, so it must run only after LoadAsync has finished.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Character;
using Program.Scripts.Components.Equipment;
using Program.Scripts.Components.Item;
using Program.Scripts.Components.Party;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Evolution;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Item;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Page.Character;
using UI.Scripts.PageViewModels.Character.Evolution;
using UI.Scripts.PageViewModels.Equipment;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions.Unit
{
    using Item = Program.Scripts.Domains.Item.Item;
    public class UnitEvolutionTransition : PageTransition
    {
        /// <summary>
        /// Each of these fields is null until its loader's Do callback runs during the first stage
        /// of LoadAsync.
        /// </summary>
        List<Character> _havingCharacterList;
        List<Item> _havingMaterialList;
        List<EvolutionConsumptionGold> _evolutionConsumptionGoldTable;
        List<Program.Scripts.Domains.Party.Party> _parties;
        Equipments _equipments;

        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;

            // Nothing past this yield may read the fields until this batch is done, because each
            // field is filled as its observable emits.
            yield return Observable.WhenAll
            (
                LoadHavingCharacterList(),
                LoadHavingEvolutionMaterialList(),
                LoadEvolutionConsumptionGoldTable(),
                LoadParty(),
                LoadEquipments(),
                
                ConsumableCurrencyData.Instance.RefleshGold(),
                HavingData.Instance.RefreshMaxPossession()
            ).ToYieldInstruction().WaitingWorksWithLoadingLayer();

            // Distinct makes each resource ID load once; for example, three owned characters
            // sharing one resource ID cause a single thumbnail load.
            var characterThumbnailResourceIDs = _havingCharacterList
                .Select(character => character.ResourceID.Value)
                .Distinct();

            // The character list must already be set here, which is why this image batch waits for
            // the data batch to finish.
            yield return Observable.WhenAll
            (
                CommonCharacterThumbnailLoader.Load(characterThumbnailResourceIDs),
                CommonGradeImageLoader.LoadGradeIcons(),
                CommonIconLoader.LoadUnitTypeIconImages(),
                CommonIconLoader.LoadLockIcon().AsUnitObservable(),
                CommonIconLoader.LoadInOrganizationIcon().AsUnitObservable(),
                CommonIconLoader.LoadNewIconForCommonThumbnailImage().AsUnitObservable()
            ).ToYieldInstruction().WaitingWorksWithLoadingLayer();

            // The loading flag goes back to false only after both batches are done.
            _loading.Value = false;
        }

        public override void BindLoadedModels()
        {
            var view = PageInstance.GetComponent<CharacterEvolutionView>();

            // The equipment is flattened through EnumurateWithSortFilter with the EquipmentList
            // page type before it reaches the store.
            var store = new CharacterEvolutionStateStore(
                _havingCharacterList,
                _parties,
                _equipments.EnumurateWithSortFilter(EquipmentPageType.EquipmentList),
                _havingMaterialList,
                _evolutionConsumptionGoldTable);
            var viewModel = new CharacterEvolutionViewModel(store);
            
            view.Bind(viewModel);
        }
        
        /// <summary>
        /// SelectMany chains SeeCharacters onto the fetched list, so this observable completes only
        /// after SeeCharacters does. That makes the first stage of LoadAsync wait for it too.
        /// </summary>
        private IObservable<UniRx.Unit> LoadHavingCharacterList()
        {
            return GetHavingCharacterComponent.Instance.GetHavingCharacterListNoCache()
                .Do(charaList => _havingCharacterList = charaList)
                .SelectMany(charaList => GetHavingCharacterComponent.Instance.SeeCharacters(charaList))
                .AsUnitObservable();
        }

        private IObservable<UniRx.Unit> LoadHavingEvolutionMaterialList()
        {
            return HavingItemComponent.Instance.GetEvolutionMaterialList()
                .Do(materialList =>
                {
                    _havingMaterialList = materialList;
                })
                .AsUnitObservable();
        }

        private IObservable<UniRx.Unit> LoadEvolutionConsumptionGoldTable()
        {
            return CharacterEvolutionConsumptionGoldComponent.Instance.GetEvolutionConsumptionGoldTable()
                .Do(goldTable =>
                {
                    _evolutionConsumptionGoldTable = goldTable;
                })
                .AsUnitObservable();
        }

        IObservable<UniRx.Unit> LoadParty()
        {
            return PartyComponent.Instance.GetList()
                .Do(listParties =>
                {
                    _parties = listParties;
                })
                .AsUnitObservable();
        }


        IObservable<UniRx.Unit> LoadEquipments()
        {
            return HavingEquipmentComponent.Instance.GetEquipmentList()
                .Do(equipments => { _equipments = equipments; })
                .AsUnitObservable();
        }
    }
}
