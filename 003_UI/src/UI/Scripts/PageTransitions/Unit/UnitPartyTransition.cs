/*
 * Loads the player's parties and equipment, calculates each party's comprehensive power, loads the
 * organization images and binds a CharacterPartyViewModel. The power calculation needs both lists,
 * so it runs only after the parallel data load has finished. The image batch then loads character
 * art for the filled party slots.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Equipment;
using Program.Scripts.Components.Party;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Party;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Page.View;
using UI.Scripts.Parts;
using UI.Scripts.PageViewModels.Equipment;
using UI.Scripts.PageViewModels.UnitPage.Party;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions.Unit
{
    public class UnitPartyTransition : PageTransition
    {
        List<Program.Scripts.Domains.Party.Party> _loadedModel;
        Equipments _loadedEquipments;

        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;

            yield return Observable.WhenAll
            (
                LoadHavingEquipment(),
                LoadParty()
            ).ToYieldInstruction().WaitingWorksWithLoadingLayer();

            // CalculateComprehensivePower is called on every party with the same filtered
            // equipment list, so both loads must be complete at this point.
            _loadedModel.ForEach(party =>
            {
                party.CalculateComprehensivePower(_loadedEquipments.EnumurateWithSortFilter(EquipmentPageType.EquipmentList));
            });

            // Null slot values are skipped. Distinct compares slot objects and runs before the
            // projection to resource IDs.
            var organizationCharaImageResourceIDs = _loadedModel
                .SelectMany(party => party.PartyMap.Values)
                .Where(x => x != null)
                .Distinct()
                .Select(slot => slot.Character.ResourceID.Value);

            yield return Observable.WhenAll
            (
                OrganizationCharacterLoader.Load(organizationCharaImageResourceIDs),
                CommonGradeImageLoader.LoadGradeIconsWithoutBG(),
                CommonIconLoader.LoadUnitTypeIconImages(),
                CommonIconLoader.LoadParameterIconImages(),
                CommonIconLoader.LoadLockIcon().AsUnitObservable()
            ).ToYieldInstruction().WaitingWorksWithLoadingLayer();

            _loading.Value = false;
        }

        /// <summary>
        /// On error, the callback logs the message with a prefix and then rethrows it, so the error
        /// is not swallowed here.
        /// </summary>
        IObservable<UniRx.Unit> LoadHavingEquipment()
        {
            return HavingEquipmentComponent.Instance.GetEquipmentList()
                .Do(equipments => { _loadedEquipments = equipments; }, ex =>
                {
                    Debug.LogError($"Failed to get equipments:{ex.Message}");
                    throw ex;
                })
                .AsUnitObservable();
        }

        IObservable<UniRx.Unit> LoadParty()
        {
            return PartyComponent.Instance.GetList()
                .Do(parties =>
                {
                    _loadedModel = parties;
                }, ex =>
                {
                    Debug.LogError($"Failed to get parties:{ex.Message}");
                    throw ex;
                })
                .AsUnitObservable();
        }

        public override void BindLoadedModels()
        {
            var view = _pageInstance.GetComponent<CharacterPartyView>();
            // MyData.GameUser is read here but is not loaded by this class. UnitListTransition's
            // LoadGameUser is one place that assigns it.
            var viewModel = new CharacterPartyViewModel(_loadedModel, PartyInformationPage.UNIT_ORGANIZE, MyData.GameUser.ID);
            
            view.Bind(viewModel);
        }
    }
}
