/*
 * Prepares the character break-limit page in three ordered steps. First, one parallel batch
 * refreshes currencies and maximum possession counts. The same batch fetches owned characters
 * (bypassing cache), break-limit materials, evolution-material items, parties and equipment, with
 * each result stored into a field through Do. Second, the fetched character list is passed to
 * SeeCharacters. Third, a second parallel batch preloads thumbnails for the distinct character
 * resource IDs, along with grade, unit-type, lock, new and in-organization icons. BindLoadedModels
 * combines the stored fields into a CharacterBreakLimitStateStore and binds its view model, so it
 * depends on LoadAsync having completed.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AssetBundles;
using Program.Scripts.Components.Character;
using Program.Scripts.Components.Communication.TellMeDomain;
using Program.Scripts.Components.Equipment;
using Program.Scripts.Components.Item;
using Program.Scripts.Components.Party;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.BreakLimit;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Item;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Party;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Page.Character;
using UI.Scripts.PageViewModels.Character.BreakLimit;
using UI.Scripts.PageViewModels.Equipment;
using UniRx;
using UnityEngine;
using UnityEngine.Rendering;

namespace UI.Scripts.PageTransitions.Unit
{
    using Item = Program.Scripts.Domains.Item.Item;
    public class CharacterBreakLimitTransition : PageTransition
    {
        /// <summary>
        /// These fields stay null until the first batch in LoadAsync completes; each one is set as
        /// a side effect of its own request.
        /// </summary>
        List<Program.Scripts.Domains.Character.Character> _havingCharacterList;
        List<BreakLimitMaterial> _breakLimitMaterial;
        List<Item> _havingItemList;
        List<Party> _parties;
        Equipments _equipments;

        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;
            // WhenAll runs every request together and waits for all of them. AsUnitObservable
            // gives them one common element type, so a single call can join them.
            yield return AsyncWork.WaitingWorksWithLoadingLayer(Observable.WhenAll(
                ConsumableCurrencyData.Instance.RefleshCurrencies(),
                GetHavingCharacterComponent.Instance
                    .GetHavingCharacterListNoCache()
                    .Do(x => _havingCharacterList = x)
                    .AsUnitObservable(),
                CharacterBreakLimitComponent.Instance.GetMaterialList()
                    .Do(x => _breakLimitMaterial = x)
                    .AsUnitObservable(),
                HavingItemComponent.Instance.GetEvolutionMaterialList()
                    .Do(x => _havingItemList = x)
                    .AsUnitObservable(),
                HavingData.Instance.RefreshMaxPossession(),
                PartyComponent.Instance.GetList()
                    .Do(listParties => _parties = listParties)
                    .AsUnitObservable(),
                HavingEquipmentComponent.Instance.GetEquipmentList()
                    .Do(equipments => _equipments = equipments)
                    .AsUnitObservable()
            ).ToYieldInstruction());
            
            // This call runs only after the whole batch, because it needs the character list that
            // the batch fills in.
            yield return GetHavingCharacterComponent.Instance.SeeCharacters(_havingCharacterList).ToYieldInstruction();
            
            // Distinct loads each thumbnail once. For example, three owned characters sharing two
            // resource IDs give two loads.
            var characterThumbnailResourceIDs = _havingCharacterList.Select(character => character.ResourceID.Value).Distinct();

            yield return AsyncWork.WaitingWorksWithLoadingLayer(Observable.WhenAll(new []
            {
                CommonCharacterThumbnailLoader.Load(characterThumbnailResourceIDs),
                CommonGradeImageLoader.LoadGradeIcons(),
                CommonIconLoader.LoadUnitTypeIconImages(),
                //コモンのキャラサムネ詳細で使いそうなアイコン画像をロードしておく
                CommonIconLoader.LoadLockIcon().AsUnitObservable(),
                CommonIconLoader.LoadNewIconForCommonThumbnailImage().AsUnitObservable(),
                CommonIconLoader.LoadInOrganizationIcon().AsUnitObservable()
            }).ToYieldInstruction());
            _loading.Value = false;
        }

        /// <summary>
        /// The equipment passed in is first sorted and filtered the way the equipment list page
        /// does it, using EquipmentPageType.EquipmentList.
        /// </summary>
        public override void BindLoadedModels()
        {
            var pageView = PageInstance.GetComponent<CharacterBreakLimitView>();
            var characterBreakLimitStateStore = new CharacterBreakLimitStateStore(
                _havingCharacterList, _parties, _equipments.EnumurateWithSortFilter(EquipmentPageType.EquipmentList),_havingItemList, _breakLimitMaterial);
            var viewModel = new CharacterBreakLimitViewModel(characterBreakLimitStateStore);
            pageView.Bind(viewModel);
        }
    }
}
