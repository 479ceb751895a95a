/*
 * Backs the quest result screen: it keeps the reward lists and a mission group view model, which
 * is built once in the constructor from the battle progress data and the end-of-quest result. It
 * turns button presses into popups and page changes. ShowPopup chains the rank-up and
 * mission-complete popups so that the second waits until the first is closed. The friend request
 * flow closes all popups while the request is posted, shows a popup giving the reason if it fails,
 * and then runs the chosen navigation handler. The story and quest-top exits set a reactive
 * transition flag before leaving the page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Friend.FriendApplicant;
using Program.Scripts.Domains.Battle;
using Program.Scripts.Domains.SupportUser;
using Program.Scripts.Extensions;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Battle;
using UI.Scripts.Interfaces.Battle;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Battle;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Popup;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;
using UnityEngine;
using Random = System.Random;
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.PageViewModels.Battle
{
    /// <summary>
    /// クエストリザルト
    /// </summary>
    public class BattleResultQuestViewModel : IBattleResultQuestViewModel
    {
        /// <summary>
        /// Common popup ID for the friend request refusal; ShowCantFriendRequestPopup fills the {0}
        /// slot of POPUP_BODY_TEXT with the cause's display name.
        /// </summary>
        private const int POPUP_ID = 17;
        private const string POPUP_BODY_TEXT = "{0}ため、\nフレンド申請を行うことができません。";

        /// <summary>
        /// Rank-up popup; the format's {0} slot receives AfterMaxAP from the rank-up view model.
        /// </summary>
        private const int RANKUP_POPUP_ID = 41;
        private const string RANKUP_POPUP_FORMAT = "\n最大APが{0}に上昇し、\nAPが回復しました！";

        private const int COMPLETE_MISSION_POPUP_ID = 42;

        private readonly ProgressQuestBattleData _progressData;
        private readonly EndQuestResult _endQuestResult;
        /// <summary>
        /// Refusal cause chosen by ShowCantFriendRequestPopup; it is read only right after being
        /// set there.
        /// </summary>
        private UI.Scripts.UIEnum.CantFriendRequestCause popupType;

        public BattleResultQuestViewModel(
            ProgressQuestBattleData progressData,
            EndQuestResult endQuestResult,
            List<IResultCharacterViewModel> resultCharacterList,
            List<IResultEquipmentViewModel> resultEquipmentList,
            List<IResultItemViewModel> resultItemList)
        {
            _progressData = progressData;
            _endQuestResult = endQuestResult;
            CharacterList = resultCharacterList;
            EquipmentList = resultEquipmentList;
            ItemList = resultItemList;

            // Built after the fields are assigned because MakeMissionGroupViewModel reads both
            // _progressData and _endQuestResult; both popups read this one instance.
            MissionGroupViewModel = MakeMissionGroupViewModel();
        }

        public IQuestMissionGroupViewModel MissionGroupViewModel { get; private set; }

        public bool ShowNextEpisode { get { return _endQuestResult.ShowNextEpisode; } }

        public List<IResultCharacterViewModel> CharacterList { get; private set; }

        public List<IResultEquipmentViewModel> EquipmentList { get; private set; }

        public List<IResultItemViewModel> ItemList { get; private set; }

        public Supporter Supporter
        {
            get
            {
                // Only a PvE transit object carries a supporter, so any other transit type, or
                // null, yields a null Supporter, which SupporterExistAndNotFriendAndNotNPC checks
                // first.
                var transitData = _progressData.TransitObject as PveBattleTransitObject;

                if (transitData == null)
                {
                    return null;
                }

                return transitData.Supporter;
            }
        }

        public String PortlaitCharaResourceID { get { return _progressData.PortlaitCharaResourceID; } }

        /// <summary>
        /// Starts false; OnNextStoryButton and OnClickQuestTop set it to true before they leave the
        /// page, and ReactiveProperty replays the current value to new subscribers.
        /// </summary>
        IReactiveProperty<bool> _transitionState = new ReactiveProperty<bool>(false);
        public IObservable<bool> OnChangeTransitionState { get { return _transitionState; } }

        /// <summary>
        /// The three overflow checks are independent, so more than one popup can be shown; each
        /// names the last entry of the matching reward list.
        /// </summary>
        public void OnNextButton()
        {
            if (_endQuestResult.OverHavingChara)
            {
                OverflowPopupController.ShowOverflowCharaPopup(CharacterList.Last().CharacterName);
            }

            if (_endQuestResult.OverHavingEquip)
            {
                OverflowPopupController.ShowOverflowEquipPopup(EquipmentList.Last().EquipmentName);
            }

            if (_endQuestResult.OverHavingItem)
            {
                OverflowPopupController.ShowOverflowItemPopup(ItemList.Last().ItemName);
            }
        }

        public void ShowPopup()
        {
            var list = new List<IObservable<Unit>>()
            {
                ShowRankUpPopup(),
                ShowCompletePopup()
            };
            
            // Both helper methods run while the list is being built, so both popup transitions are
            // configured at that point. Concat then subscribes to the completion stream only after
            // the rank-up stream completes, so the popups never overlap. A stream whose popup is
            // not needed completes at once.
            Observable.Concat(list).Subscribe();
        }

        private IObservable<Unit> ShowRankUpPopup()
        {
            if (MissionGroupViewModel.RankUpResultViewModel.IsRankUp)
            {
                var transition = PopupController.Instance.GetCommonPopupTransition(RANKUP_POPUP_ID);
                transition.Config.BodyText = string.Format(RANKUP_POPUP_FORMAT, MissionGroupViewModel.RankUpResultViewModel.AfterMaxAP);

                // Binds the rank-up data onto the popup's extra prefab component before the popup
                // is shown.
                transition.Config.OtherPrefab.GetComponent<BattleResultPopupRankupView>().Bind(MissionGroupViewModel.RankUpResultViewModel);

                // Waits for any button on this popup and runs PopupController.Close as a
                // coroutine; First ends the stream after that single close so Concat can move on.
                return PopupController.Instance.ObservableCommonPopupSelectButton(RANKUP_POPUP_ID)
                .SelectMany(type =>
                {
                    return Observable.FromCoroutine(PopupController.Instance.Close);
                })
                .First();
            }
            // No rank-up: a unit stream that completes immediately lets the next popup run.
            return Observable.ReturnUnit();
        }

        private IObservable<Unit> ShowCompletePopup()
        {
            if (MissionGroupViewModel.CompleteViewModel != null)
            {
                // The popup shows only when no mission is NotAchieved and at least one is
                // AchieveNow. For example, statuses (AchieveNow, any other achieved value) show
                // it, while (NotAchieved, AchieveNow) or a group with no AchieveNow skip it.
                if (MissionGroupViewModel.QuestMissionGroupList.All(x => x.AchieveType != MissionAchieveType.NotAchieved))
                {
                    if (MissionGroupViewModel.QuestMissionGroupList.Any(x => x.AchieveType == MissionAchieveType.AchieveNow))
                    {
                        var transition = PopupController.Instance.GetCommonPopupTransition(COMPLETE_MISSION_POPUP_ID);

                        var viewModel = MissionGroupViewModel.CompleteViewModel;

                        // Binding is deferred to a callback that receives the extra prefab object,
                        // unlike the rank-up popup, which binds its component directly.
                        transition.Config.BindForOtherPrefab = (o) =>
                        {
                            o.GetComponent<CompleteRewardPopupView>().SetItemData(viewModel);
                        };

                        // The difficulty is upper-cased with the invariant culture and passed to
                        // the body text together with the chapter, caption, reward name and
                        // amount.
                        transition.SetBodyText(
                            viewModel.Chapter,
                            viewModel.QuestCaption,
                            viewModel.Difficulty.ToUpperInvariant(),
                            viewModel.RewardName,
                            viewModel.AquiredAmount);

                        return PopupController.Instance.ObservableCommonPopupSelectButton(COMPLETE_MISSION_POPUP_ID)
                            .SelectMany(type =>
                            {
                                return Observable.FromCoroutine(PopupController.Instance.Close);
                            })
                            .First();
                    }
                }
            }
            return Observable.ReturnUnit();
        }

        public void OnNextStoryButton()
        {
            // クエストのストーリーを見る
            _transitionState.Value = true;
            var transitData = _progressData.TransitObject as PveBattleTransitObject;
            transitData.BackToBattleEntryPage(
                _endQuestResult.Notices, _endQuestResult.NextSotryQuestID);
        }

        public void OnClickRetryButton()
        {
            // Retry returns to party selection bound to the same PvE transit object and ends the
            // short loading overlay first; unlike the other exits, it leaves the transition flag
            // unchanged.
            var transition = PopupController.Instance.GetTransition<SelectPartyTransition>();
            transition.Bind(_progressData.TransitObject as PveBattleTransitObject);
            LoadingShortTransition.EndLoading(null);
            SingletonMonoBehaviour<TransitionController>.Instance.Transition(transition);
        }

        public void OnClickQuestTop()
        {
            // クエストトップにもどる
            _transitionState.Value = true;
            // This is a direct cast, unlike the as-casts elsewhere, so a transit object that does
            // not implement IPveBattleTransitObject throws InvalidCastException here.
            var transitData = (IPveBattleTransitObject)_progressData.TransitObject;
            transitData.BackToBattleEntryPage(_endQuestResult.Notices);
        }
        public void OnClickFriendRequestButton(BattleResultNextType next)
        {
            // The loading overlay starts here. The refusal popup ends it while it waits for input,
            // and the Battle/default branch and the error handler also end it.
            LoadingShortTransition.StartLoading(true);

            // CombineLatest emits once both the close-all coroutine and the request post have
            // produced a value, and it passes on only the success flag. On failure, SelectMany
            // inserts the refusal popup before the navigation below.
            Observable.FromCoroutine(PopupController.Instance.CloseAll)
                .CombineLatest(FriendApplicantComponent.GetInstance().PostApplicant(Supporter.GameUser.ID.Value), (_, friendRequestResult) => friendRequestResult)
                .SelectMany(HandleFriendRequestResult)
                .Subscribe(_ =>
                {
                    // next chooses the destination once the request is handled; Battle and any
                    // unlisted value only end loading and stay on this page.
                    switch (next)
                    {
                        case BattleResultNextType.NextStory:
                            OnNextStoryButton();
                            break;
                        case BattleResultNextType.QuestTop:
                            //クエストトップに戻れば、ミッション受領が起こるので確実に起こさせる
                            OnClickQuestTop();
                            break;
                        case BattleResultNextType.Retry:
                            OnClickRetryButton();
                            break;
                        case BattleResultNextType.Battle:
                        default:
                            LoadingShortTransition.EndLoading();
                            break;
                    }
                }, e =>
                {
                    // An error in closing the popups, posting the request or the refusal popup
                    // ends loading and is logged, and no navigation happens.
                    LoadingShortTransition.EndLoading();
                    Debug.LogException(e);
                });
        }

        /// <summary>
        /// フレンド申請できるかどうか
        /// </summary>
        /// <returns>フレンド申請出来ない場合false</returns>
        public bool SupporterExistAndNotFriendAndNotNPC()
        {
            if (Supporter==null)
            {
                return false;
            }
            // True only for a non-NPC supporter who is not yet a friend; for example, an NPC that
            // is not a friend gives false.
            return !Supporter.IsFriend && !Supporter.IsNPC();
        }

        private IObservable<Unit> HandleFriendRequestResult(bool friendRequestSucceeded)
        {
            // On success the flow continues at once; on failure it shows the reason before the
            // caller's navigation runs.
            if (friendRequestSucceeded)
            {
                return Observable.ReturnUnit();
            }
            else
            {
                return Observable.FromCoroutine(ShowCantFriendRequestPopup);
            }
        }

        private IEnumerator ShowCantFriendRequestPopup()
        {
            // Causes are checked in order and the first failing check wins: CanApproval, then
            // CanRequest, and if both pass, LimitSupporterFriendCount is used.
            if (!FriendApplicantComponent.GetInstance().CanApproval())
            {
                popupType = CantFriendRequestCause.LimitFriendRequestCount;
            }
            else if (!FriendApplicantComponent.GetInstance().CanRequest())
            {
                popupType = CantFriendRequestCause.LimitMyFriendCount;
            }
            else
            {
                popupType = CantFriendRequestCause.LimitSupporterFriendCount;
            }

            CommonPopupTransition popupData = PopupController.Instance.GetCommonPopupTransition(POPUP_ID);
            popupData.Config.BodyText = string.Format(POPUP_BODY_TEXT, popupType.ToDisplayName());
            // Loading ends so the popup can be pressed. A button press restarts loading and starts
            // the close without waiting for it, so the caller's navigation runs under the loading
            // overlay.
            LoadingShortTransition.EndLoading();

            // The coroutine, and so the whole friend request flow, resumes only when this button
            // stream finishes.
            yield return PopupController.Instance.ObservableCommonPopupSelectButton(POPUP_ID)
                .Do(_ =>
                {
                    LoadingShortTransition.StartLoading(true);
                    PopupController.Instance.CloseStartAsCoroutine();
                })
                .ToYieldInstruction();
        }

        private IQuestMissionGroupViewModel MakeMissionGroupViewModel()
        {
            // Sums every drop, for example 100, 50 and 0 give 150; an empty list gives 0.
            var aquiredGoldNum = _progressData.AcquredDropGolds.Sum(x => x);
            var transitData = _progressData.TransitObject as PveBattleTransitObject;

            // The chapter number, completion caption and difficulty all come from the PvE transit
            // object.
            return new QuestMissionGroupViewModel(aquiredGoldNum, _endQuestResult,
                transitData.Chapter.Number, transitData.QuestCaptionOnComplete, transitData.QuestDiffcultyOnComplete);
        }
    }
}
