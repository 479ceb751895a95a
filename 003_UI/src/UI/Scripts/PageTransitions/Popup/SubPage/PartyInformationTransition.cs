/*
 * Popup that shows another user's parties. LoadAsync fetches the parties for the ID given to Bind.
 * It then preloads, in parallel and behind the loading layer, the character images used in those
 * parties and the grade, unit-type and parameter icons. BindLoadedModels builds a
 * CharacterPartyViewModel in the INFORMATION mode from the loaded parties and the same ID. Bind
 * must be called before LoadAsync.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Party;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.Party;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Page;
using UI.Scripts.PageViewModels.UnitPage.Party;
using UI.Scripts.Parts;
using UniRx;
using ID = Program.Scripts.Domains.GameUser.ID;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    public class PartyInformationTransition : PopupTransition
    {
        ID _id;
        List<Party> _parties;

        public PartyInformationTransition()
        {
        }

        public override IEnumerator LoadAsync()
        {
            // On failure the error is logged and an empty list is used, so the image step and
            // binding still run.
            yield return PartyComponent.Instance.GetListByGameUserID(_id).StartAsCoroutine(parties =>
                {
                    _parties = parties;
                },
                ex =>
                {
                    UnityEngine.Debug.LogError("Failed to get opponent parties:" + ex.Message);
                    _parties = new List<Party>();
                });

            // Every filled slot across all parties, deduplicated, so each character image loads
            // once. A failed party request leaves the party list empty.
            var organizationCharaImageResourceIDs = _parties
                .Select(party => party.PartyMap.Values)
                .SelectMany(slot => slot)
                .Where(x => x != null)
                .Distinct()
                .Select(slot => slot.Character.ResourceID.Value);

            // All four loads run together. With no parties, the character image list is empty but
            // the three icon sets still load.
            yield return AsyncWork.WaitingWorksWithLoadingLayer(Observable.WhenAll(
                OrganizationCharacterLoader.Load(organizationCharaImageResourceIDs),
                CommonGradeImageLoader.LoadGradeIconsWithoutBG(),
                CommonIconLoader.LoadUnitTypeIconImages(),
                CommonIconLoader.LoadParameterIconImages()
            ).ToYieldInstruction());
        }

        public override void BindLoadedModels()
        {
            var view = _pageInstance.GetComponent<PartyInformationView>();
            // The target user's ID is passed along with the parties.
            var viewModel = new CharacterPartyViewModel(_parties, PartyInformationPage.INFORMATION, _id);

            view.Bind(viewModel);
        }

        public void Bind(ID id)
        {
            _id = id;
        }
    }
}
