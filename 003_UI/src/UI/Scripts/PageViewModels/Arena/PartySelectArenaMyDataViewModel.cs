/*
 * Backs the arena party-select panel: it exposes the player's arena data, PvP points and BP, and
 * gates the battle button. The constructor wraps the fixed values in single-shot streams and
 * subscribes to the shared BP model and countdown, both bound to the owner GameObject's lifetime.
 * OnClickBattleButton checks the session, the leader slot and the BP count in that order, raising
 * one event per outcome, and fires the battle event only when all pass. When the arena is not in
 * session it opens a common popup instead.
 */
using Program.Scripts.Domains.Arena;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Interfaces.Arena;
using UI.Scripts.PageViewModels.UnitPage.Party;
using UI.Scripts.Parts.Battle;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Arena
{
    public class PartySelectArenaMyDataViewModel : IPartySelectArenaMyDataViewModel
    {
        private const int ARENA_STILL_NOT_HELD_POPUP_ID = 147;
        private const string ARENA_STILL_NOT_HELD_POPUP_STRING = "ただいまRPの集計中です。\n\nランキング集計中はバトルを行うことができません。\n\n【ランキング集計期間】\n\nランキング集計開始時間{0:MM月dd日 HH:mm}〜{1:MM月dd日 HH:mm}";
        private const int REAL_TIME_UPDATE_INTERVAL = 1;
        private System.IDisposable _bpRecoveryTimer;
        private readonly Program.Scripts.Domains.Arena.Arena _arenaData;
        private readonly CharacterPartyViewModel _characterPartyViewModel;
        
        public IObservable<IArenaParsonalDataViewModel> ArenaParsonalDataViewModelAsObservable { get; }
        /// <summary>
        /// Returns the property itself, so each subscriber first receives the current value, which
        /// is null until ConsumablePointData delivers its first non-null model.
        /// </summary>
        public IObservable<BPModel> BpModelAsObservable
        {
            get { return _bpModel; }
        }
        public IObservable<int> PvpPointAsObservable { get; }
        public IObservable<int> OnUpdateRecoveryTimeAsObservale
        {
            get { return _onUpdateRecoveryTime.AsObservable(); }
        }
        public IObservable<Unit> OnClickBattleButtonAsObservale
        {
            get { return _onClickBattle.AsObservable(); }
        }
        public IObservable<Unit> OnMaxUnitHoldingAsObservale
        {
            get { return _onMaxUnitHolding.AsObservable(); }
        }
        public IObservable<Unit> OnMaxEquipmentHoldingAsObservale
        {
            get { return _onMaxEquipmentHolding.AsObservable(); }
        }
        public IObservable<Unit> OnStillNotOrganizeLeaderAsObservale
        {
            get { return _onStillNotOrganizeLeader.AsObservable(); }
        }
        public IObservable<Unit> OnShowBPShopAsObservale
        {
            get { return _onShowBPShop.AsObservable(); }
        }

        private readonly ReactiveProperty<BPModel> _bpModel = new ReactiveProperty<BPModel>();
        private readonly Subject<Unit> _onMaxUnitHolding = new Subject<Unit>();
        private readonly Subject<Unit> _onMaxEquipmentHolding = new Subject<Unit>();
        private readonly Subject<Unit> _onStillNotOrganizeLeader = new Subject<Unit>();
        private readonly Subject<Unit> _onShowBPShop = new Subject<Unit>();
        private readonly Subject<int> _onUpdateRecoveryTime = new Subject<int>();
        private readonly Subject<Unit> _onClickBattle = new Subject<Unit>();

        public PartySelectArenaMyDataViewModel(IArenaParsonalDataViewModel arenaParsonalDataViewModel, Program.Scripts.Domains.Arena.Arena loadedArena, CharacterPartyViewModel characterPartyViewModel, int pvpPoint, GameObject ownerViewGameObject)
        {
            _arenaData = loadedArena;
            _characterPartyViewModel = characterPartyViewModel;

            // Observable.Return emits the given value once and completes, so these two streams
            // never change after construction.
            ArenaParsonalDataViewModelAsObservable = Observable.Return(arenaParsonalDataViewModel);
            PvpPointAsObservable = Observable.Return(pvpPoint);
            
            CountDownRecoveryTime(ownerViewGameObject);

            Disposable.Create(() =>
            {
                if(_bpRecoveryTimer != null) _bpRecoveryTimer.Dispose();
            }).AddTo(ownerViewGameObject);
        }
        /// <summary>
        /// Each failed check emits on its own subject and returns, so a click produces at most one
        /// event; views subscribed to the matching stream react to it.
        /// </summary>
        public void OnClickBattleButton()
        {
            if (!_arenaData.IsInSession)
            {
                // EndingTimeOfPreviousArena fills the popup's first placeholder and
                // BeginningTimeSecondsOfArena its second, framing the ranking tally period.
                var rankingTotalingEnd = _arenaData.BeginningTimeSecondsOfArena;
                ShowArenaNotHeldPopupButton(_arenaData.EndingTimeOfPreviousArena, rankingTotalingEnd);
                return;
            }

            // The first slot of the first arena party must hold a character; an empty leader slot
            // stops the battle here.
            if (_characterPartyViewModel.ArenaParties[0].PartyMemberThumbnailViewModels[0].CharacterModel == null)
            {
                _onStillNotOrganizeLeader.OnNext(Unit.Default);
                return;
            }

            // Reads the latest model copied in by CountDownRecoveryTime; with zero BP the BP shop
            // is offered instead of starting a battle.
            if (_bpModel.Value.BP == 0)
            {
                _onShowBPShop.OnNext(Unit.Default);
                return;
            }

            _onClickBattle.OnNext(Unit.Default);
        }

        private void CountDownRecoveryTime(GameObject ownerViewGameObject)
        {
            ConsumablePointData.Instance.BpModel
                .Where(x => x != null)
                .Subscribe(bpModel => { _bpModel.Value = bpModel; })
                .AddTo(ownerViewGameObject);

            // Emits once per Update of the owner after the countdown has produced a value,
            // repeating the latest countdown each frame so the shown time refreshes continuously.
            Observable.CombineLatest(
                    ConsumablePointData.Instance.BpCountDownObservable,
                    ownerViewGameObject.UpdateAsObservable(),
                    (one, two) => one)
                .Subscribe(time => { _onUpdateRecoveryTime.OnNext(time); })
                .AddTo(ownerViewGameObject);
        }

        /// <summary>
        /// Plays the common sound and writes the two dates into the popup config before the popup
        /// opens. It then closes the popup after the first selection, whichever button was chosen.
        /// </summary>
        private void ShowArenaNotHeldPopupButton(System.DateTime rankingTotalingBegin, System.DateTime rankingTotalingEnd)
        {
            SoundPlayer.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
            var transition = PopupController.Instance.GetCommonPopupTransition(ARENA_STILL_NOT_HELD_POPUP_ID);
            // Both placeholders are formatted as month, day, hour and minute.
            transition.Config.BodyText = string.Format(ARENA_STILL_NOT_HELD_POPUP_STRING, rankingTotalingBegin, rankingTotalingEnd);

            SubscribePopUpSelectButton(ARENA_STILL_NOT_HELD_POPUP_ID)
                .FirstOrDefault()
                .SelectMany(selectType =>
                {
                    return PopupController.Instance.Close();
                })
                .Subscribe();
        }

        /// <summary>
        /// Runs OpenCommonPopup as a coroutine whose yielded value is itself a stream of
        /// selections, then flattens it so callers see the SelectType values directly.
        /// </summary>
        private IObservable<SelectType> SubscribePopUpSelectButton(int popupID)
        {
            return Observable.FromCoroutineValue<IObservable<SelectType>>(() =>
            {
                return PopupController.Instance.OpenCommonPopup(popupID, new CancellationToken());
            }).SelectMany(x => x);
        }
    }
}
