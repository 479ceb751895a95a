/*
 * Prepares the party selection page for a PvE battle in two loading phases. Bind must supply the
 * transit object first, because the supporter fetch reads its quest battle. Phase one fetches
 * supporters, owned equipment, PvE parties, the user profile, owned data and AP in parallel,
 * storing results in fields or in MyData. Phase two derives character resource IDs from those
 * results and preloads images and icons. BindLoadedModels then passes parties, transit object and
 * supporters to the view model.
 */
using System.Linq;
using Program.Scripts.Components.Equipment;
using Program.Scripts.Components.GameUser;
using Program.Scripts.Components.Party;
using Program.Scripts.Components.SupportUser;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Party;
using Program.Scripts.Domains.SupportUser;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.PageTransitions.Battle;
using UI.Scripts.PageViewModels.Equipment;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UI.Scripts.Parts;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions
{
    public class SelectPartyTransition : CommonSubPageTransition
    {
        /// <summary>
        /// Set by Bind. LoadSupporter and the view model both read it.
        /// </summary>
        private PveBattleTransitObject _transitObject;

        // Loaded resource
        private System.Collections.Generic.List<Supporter> _supporters;
        private System.Collections.Generic.List<Party> _parties;
        private Equipments _equipments;

        /// <summary>
        /// Phase two needs the parties and supporters from phase one, so the two waits must run in
        /// this order.
        /// </summary>
        public override System.Collections.IEnumerator LoadAsync()
        {
            _loading.Value = true;
            yield return AsyncWork.WaitingWorksWithLoadingLayer(Observable.WhenAll(
                    LoadSupporter(),
                    LoadHavingEquipment(),
                    LoadParty(),
                    LoadGameUser(),
                    MyData.HavingData.RefreshHavingData(),
                    ConsumablePointData.Instance.RefleshAPModel())
                .ToYieldInstruction(throwOnError: false));

            //データロード後の加工処理ここから
            // Parties stay null when their request failed, so an empty list stands in for them here.
            _parties = _parties ?? new System.Collections.Generic.List<Party>();
            // Power is computed only when equipment loaded. Without it the parties are left
            // unchanged.
            if (_equipments != null)
                _parties.ForEach(party =>
                    party.CalculateComprehensivePower(_equipments.EnumurateWithSortFilter(EquipmentPageType
                        .EquipmentList)));
            // Flattens every party's slots. Empty slots are skipped and repeated slot objects kept
            // once. If two parties share slot X and one has an empty slot, X is counted once.
            // Distinct compares slots, not IDs, so one resource ID can still appear twice.
            var organizationCharaImageResourceIDs = _parties
                .Select(party => party.PartyMap.Values)
                .SelectMany(slot => slot)
                .Where(x => x != null)
                .Distinct()
                .Select(slot => slot.Character.ResourceID.Value); // ここでは ResourceID を取得

            // A missing supporter list counts as empty here. The _supporters field itself stays
            // null.
            var supporterThumbnailResourceIDs = (_supporters ?? new System.Collections.Generic.List<Supporter>()).Select(supporter => supporter.Character.ResourceID.Value);
            //データロード後の加工処理ここまで
            yield return AsyncWork.WaitingWorksWithLoadingLayer(
                Observable.WhenAll(
                    OrganizationCharacterLoader.Load(organizationCharaImageResourceIDs), // 加工後のデータでローダーを呼び出し  
                    CommonCharacterThumbnailLoader.Load(supporterThumbnailResourceIDs),  // 加工後のデータでローダーを呼び出し
                    CommonGradeImageLoader.LoadGradeIcons(),
                    CommonIconLoader.LoadUnitTypeIconImages(),
                    CommonIconLoader.LoadParameterIconImages(),
                    CommonIconLoader.LoadFriendIcon().AsUnitObservable(),
                    CommonIconLoader.LoadSupporterIcon().AsUnitObservable(),
                    CommonIconLoader.LoadLockIcon().AsUnitObservable()
                    
                    )
                    .ToYieldInstruction(throwOnError: false)
                );
            // Cleared only once both waits have ended, including after failed loads.
            _loading.Value = false;
        }

        private IObservable<UniRx.Unit> LoadSupporter()
        {
            // With no quest battle, this completes at once and _supporters stays null.
            var questBattle = _transitObject.QuestBattle;
            if (questBattle == null)
                return Observable.ReturnUnit();

            // On failure it logs and rethrows, so the combined phase-one wait ends with an error.
            return SupportUserComponent.Instance.GetSupporters(questBattle.ID)
                .Do(supporters => _supporters = supporters,
                    ex =>
                    {
                        Debug.LogError("Failed to get supporters:" + ex.Message);
                        throw ex;
                    }).AsUnitObservable();
        }

        private IObservable<UniRx.Unit> LoadHavingEquipment()
        {
            return HavingEquipmentComponent.Instance.GetEquipmentList().Do(
                equipments => _equipments = equipments,
                ex =>
                {
                    Debug.LogError("Failed to get equipments:" + ex.Message);
                    throw ex;
                }).AsUnitObservable();
        }

        private IObservable<UniRx.Unit> LoadParty()
        {
            // Keeps only the PVE parties, as a list, before storing it in _parties.
            return PartyComponent.Instance.GetList().Select(parties => parties.Where(d => d.PartyType == PartyType.PVE).ToList()).Do(
                parties => _parties = parties,
                ex =>
                {
                    Debug.LogError("Failed to get parties:" + ex.Message);
                    throw ex;
                }).AsUnitObservable();
        }

        private IObservable<UniRx.Unit> LoadGameUser()
        {
            // Writes the profile to the global MyData.GameUser rather than to a field of this
            // transition.
            return GameUserComponent.Instance.GetUserProfile().Do(
                userProfile => MyData.GameUser = userProfile,
                ex =>
                {
                    Debug.LogError("Failed to get game user:" + ex.Message);
                    throw ex;
                }).AsUnitObservable();
        }

        public override void BindLoadedModels()
        {
            var view = _pageInstance.GetComponent<SelectPartyView>();
            // _supporters may still be null here, when there was no quest battle or its fetch
            // failed.
            var viewModel = new SelectPartyViewModel(_parties, _transitObject, _supporters);
            view.Bind(viewModel);
        }

        public void Bind(PveBattleTransitObject transitObject)
        {
            _transitObject = transitObject;
        }
    }
}
