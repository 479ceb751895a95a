/*
 * Loads the data for the unit sale page and builds its state store and view model. The first stage
 * runs in parallel: owned characters, equipment, currency refresh, parties, max-possession refresh
 * and the sale profit table. It is followed by a SeeCharacters call on the loaded characters, and
 * then by a parallel batch of thumbnails and icons. BindLoadedModels passes the four loaded fields
 * to a CharacterSaleStateStore.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Character;
using Program.Scripts.Components.Equipment;
using Program.Scripts.Components.Party;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Sale;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Page.Character;
using UI.Scripts.PageViewModels.Character.Sale;
using UI.Scripts.PageViewModels.Equipment;
using UniRx;

namespace UI.Scripts.PageTransitions.Unit
{
    public class UnitSaleTransition : PageTransition
    {
        List<Character> _loadedModels;
        /// <summary>
        /// This holds an already filtered list, not the Equipments object, because the filtering is
        /// done when the data is loaded.
        /// </summary>
        List<Program.Scripts.Domains.Equipment.Equipment> _havingEquipments;
        List<Program.Scripts.Domains.Party.Party> _parties;
        List<SellCharacterProfit> _saleTable;

        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;

            yield return Observable.WhenAll(
                GetHavingCharacterComponent.Instance.GetHavingCharacterListNoCache()
                    .Do(characters => { _loadedModels = characters; })
                    .AsUnitObservable(),
                HavingEquipmentComponent.Instance.GetEquipmentList()
                    .Do(e =>
                    {
                        // The equipment is flattened here with the EquipmentList page type, at the
                        // moment the data arrives.
                        _havingEquipments = e.EnumurateWithSortFilter(EquipmentPageType.EquipmentList);
                    }).AsUnitObservable(),
                ConsumableCurrencyData.Instance.RefleshCurrencies(),
                PartyComponent.Instance.GetList()
                    .Do(listParties =>
                    {
                        _parties = listParties;
                    }).AsUnitObservable(),
                HavingData.Instance.RefreshMaxPossession(),
                GetSaleCharacterTableComponent.Instance.GetProfitTable()
                    .Do(table =>
                    {
                        _saleTable = table;
                    })
                    .AsUnitObservable()).ToYieldInstruction().WaitingWorksWithLoadingLayer();

            //キャラクター取得の場合は、新着フラグを解除する。
            yield return GetHavingCharacterComponent.Instance.SeeCharacters(_loadedModels).StartAsCoroutine();

            // SeeCharacters has already been awaited at this point. Distinct removes repeated
            // resource IDs before the thumbnails are loaded.
            var characterThumbnailResourceIDs = _loadedModels
                .Select(character => character.ResourceID.Value)
                .Distinct();

            yield return Observable.WhenAll
            (
                CommonCharacterThumbnailLoader.Load(characterThumbnailResourceIDs),
                CommonGradeImageLoader.LoadGradeIconsWithBG(),
                CommonIconLoader.LoadUnitTypeIconImages(),
                CommonIconLoader.LoadLockIcon().AsUnitObservable(),
                CommonIconLoader.LoadNewIconForCommonThumbnailImage().AsUnitObservable(),
                CommonIconLoader.LoadInOrganizationIcon().AsUnitObservable()
            ).ToYieldInstruction().WaitingWorksWithLoadingLayer();

            _loading.Value = false;
        }

        public override void BindLoadedModels()
        {
            var view = PageInstance.GetComponent<CharacterSaleView>();

            var store = new CharacterSaleStateStore(_loadedModels, _havingEquipments, _parties, _saleTable);

            // The view's GameObject is handed to the view model along with the store.
            var viewModel = new CharacterSaleViewModel(store, view.gameObject);
            view.Bind(viewModel);
        }
    }
}
