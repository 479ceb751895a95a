/*
 * Prepares the page where equipment is put on characters. LoadAsync first sets the category title
 * model, then fetches equipment, owned characters, parties, currencies and possession limits in
 * parallel, and each loader writes its result into a field. Once all of them finish, a second
 * round loads images that depend on those fields: grade icons, a thumbnail and type icon per
 * character, a thumbnail per owned item, one icon per EquipType value and three fixed icons.
 * BindLoadedModels turns the stored characters, parties and equipment into list-node view models,
 * builds the page view model and binds the view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Character;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.MyData;
using UI.Scripts.PageViewModels.Common;
using UI.Scripts.PageViewModels.Equipment.Set;
using UI.Scripts.PageViewModels.UnitPage;
using UI.Scripts.Page.View;
using UI.Scripts.Parts;
using UI.Scripts.Parts.PartsViewModels.Common;
using UnityEngine;
using UniRx;
using Unit = UniRx.Unit;
using Program.Scripts.Components.Equipment;
using Program.Scripts.Components.Party;
using Program.Scripts.Domains.Currency.Wallet;
using Program.Scripts.Domains.Party;

namespace UI.Scripts.PageTransitions.Equipment
{
    using Unit = UniRx.Unit;
    public class EquipSetTransition : PageTransition
    {
        private List<Character> _havingCharacters;
        private SubInformationPlateAModel _subInformationPlateAModel;
        private Program.Scripts.Domains.Equipment.Equipments _equipments;
        private MainCurrencyWallet _mainCurrencyWallet;
        /// <summary>
        /// Collects the button subscriptions made in BindLoadedModels; because it is readonly, it
        /// stays the same instance for the life of this transition.
        /// </summary>
        private readonly CompositeDisposable _compositeDisposable = new CompositeDisposable();
        private List<Party> _partys;
        private CategoryPlateViewModel _categoryPlateViewModel;

        public EquipSetTransition()
        {
        }

        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;
            // Runs before any waiting, so _categoryPlateViewModel is ready by the time
            // BindLoadedModels reads it.
            SetSubInformationPlateAData();

            var requestList = new List<IObservable<Unit>>();
            requestList.Add(LoadEquipmentList());
            requestList.Add(LoadHavingCharacterList());
            requestList.Add(LoadParty());
            requestList.Add(ConsumableCurrencyData.Instance.RefleshGold());
            requestList.Add(ConsumableCurrencyData.Instance.RefleshMainCurrency());
            requestList.Add(ConsumableCurrencyData.Instance.RefleshSubCurerncy());
            requestList.Add(HavingData.Instance.RefreshMaxPossession());
            
            var yieldRequest = requestList
                .WhenAll()
                .ToYieldInstruction(false);
            yield return AsyncWork.WaitingWorksWithLoadingLayer(yieldRequest);

            // The second round reads _havingCharacters and _equipments, which exist only after the
            // first WhenAll has finished, so these two rounds cannot be swapped.
            requestList.Clear();
            for (int i = 1; i <= 7; ++i)
            {
                requestList.Add(CommonGradeImageLoader.LoadGradeIconWithBG(i).AsUnitObservable());
                requestList.Add(CommonGradeImageLoader.LoadGradeIconWithoutBG(i).AsUnitObservable());
            }

            // Covers every owned character, including the material ones that BindLoadedModels
            // later leaves out of the list.
            foreach (Character character in _havingCharacters)
            {
                requestList.Add(CommonCharacterThumbnailLoader.Load(character.ResourceID.Value).AsUnitObservable());
                requestList.Add(CommonIconLoader.LoadUnitTypeIconImage(character.Group.CharacterType).AsUnitObservable());
            }

            foreach (Program.Scripts.Domains.Equipment.Equipment equip in _equipments.HavingEquipments)
            {
                requestList.Add(CommonEquipmentThumbnailLoader.Load(equip.EquipmentResourceId).AsUnitObservable());
            }

            // Loads one type icon per EquipType value, whether or not any owned item has that
            // type.
            foreach (EquipType equipType in Enum.GetValues(typeof(EquipType)))
            {
                requestList.Add(CommonIconLoader.LoadEquipmentTypeIconImage(equipType).AsUnitObservable());
            }

            requestList.Add(CommonIconLoader.LoadInOrganizationIcon().AsUnitObservable());
            requestList.Add(CommonIconLoader.LoadEquippedIcon().AsUnitObservable());
            requestList.Add(CommonIconLoader.LoadRemoveIconImage().AsUnitObservable());

            yield return AsyncWork.WaitingWorksWithLoadingLayer(
                requestList.WhenAll().ToYieldInstruction(false)
            );

            _loading.Value = false;
        }

        public override void BindLoadedModels()
        {
            var equipmentSetView = _pageInstance.gameObject.GetComponent<EquipSetView>();

            var characterListNode = new List<CharacterListNodeViewModel>();
            // Counts all owned characters, materials included, so it can exceed the node count: 10
            // characters of which 3 are materials give a partyCount of 10 but only 7 nodes.
            var partyCount = _havingCharacters.Count;

            // Only non-material characters get a list node.
            var activeHavingCharacters =
                _havingCharacters
                    .Where((chara) => chara.Group.MaterialType != Program.Scripts.Domains.Character.Status.MaterialType.Material)
                    .ToList();

            foreach (var currentCharacter in activeHavingCharacters)
            {
                // Each node is given the full party list and the whole equipment set, not a
                // per-character slice.
                var characterListNodeViewModel = new CharacterListNodeViewModel(currentCharacter, _partys, true, false, true, _equipments);
                characterListNode.Add(characterListNodeViewModel);
            }

            var characterPlusButtonViewModel = new CharacterPlusButtonViewModel();
            var havePointHeaderAViewModel = new HavePointHeaderAViewModel(_pageInstance);
            var equipmentSetViewModel =
                new EquipmentSetViewModel(
                    characterListNode,
                    partyCount,
                    havePointHeaderAViewModel,
                    characterPlusButtonViewModel,
                    _equipments,
                    equipmentSetView.gameObject
                );

            // The view also receives the unfiltered character list, materials included, alongside
            // the view model built from the filtered one.
            equipmentSetView.Bind(equipmentSetViewModel, _categoryPlateViewModel, _equipments, _havingCharacters);

            _compositeDisposable.Add(
                equipmentSetView.OnClickEnhanceButton()
                    .Subscribe(
                        (_) =>
                        {
                        })
            );
        }

        private void SetSubInformationPlateAData()
        {
            _categoryPlateViewModel = new CategoryPlateViewModel("装備品装着");
        }

        private IObservable<Unit> LoadParty()
        {
            return PartyComponent.Instance.GetList().Do(
                    listParties =>
                    {
                        _partys = listParties;
                    },
                    ex =>
                    {
                        // Logs the failure and rethrows it, so the error still reaches WhenAll and
                        // fails the first round rather than leaving _partys silently unset.
                        Debug.LogError($"Failed to Load Party List:{ex.Message}");
                        throw ex;
                    }
                )
                .AsUnitObservable();
        }

        private IObservable<Unit> LoadEquipmentList()
        {
            return HavingEquipmentComponent.Instance.GetEquipmentList()
                .Do(e => _equipments = e, ex =>
                {
                    Debug.LogError($"Failed to Get:{ex.Message}");
                    throw ex;
                })
                .AsUnitObservable();
        }

        private IObservable<Unit> LoadHavingCharacterList()
        {
            // Uses the uncached character fetch, stores the list first, then chains SeeCharacters
            // on that same list. The returned observable finishes only after SeeCharacters does,
            // so the first round also waits on it.
            return GetHavingCharacterComponent.Instance.GetHavingCharacterListNoCache()
                .Do(
                    c =>
                    {
                        _havingCharacters = c;
                    },
                    (ex) =>
                    {
                        Debug.LogError($"Failed to Get:{ex.Message}");
                        throw ex;
                    }
                )
                .SelectMany((characters) =>
                             {
                                 return GetHavingCharacterComponent.Instance.SeeCharacters(characters);
                             }
                )
                .AsUnitObservable();
        }
    }
}
