/*
 * Loads everything the other-user profile sub-page needs and builds its view model. LoadAsync runs
 * in three waves, each behind the loading layer. The first wave fetches the caller's profile, the
 * other user's profile, the friend list and the friend applicant lists in parallel. The second
 * wave, which depends on the first, adds guild scout and join lists, the other user's guild and a
 * party-leader fallback. The third wave picks an owned character when still needed.
 * SetOtherGameUserID must be called before LoadAsync, because every request keys on the stored ID.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Character;
using Program.Scripts.Components.Friend;
using Program.Scripts.Components.Friend.FriendApplicant;
using Program.Scripts.Components.GameUser;
using Program.Scripts.Components.Guild;
using Program.Scripts.Components.Guild.JoinRequest;
using Program.Scripts.Components.Guild.Scout;
using Program.Scripts.Components.Party;
using Program.Scripts.Domains.Arena;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Friend;
using Program.Scripts.Domains.Friend.FriendApplicant;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.Guild.GuildJoinRequest;
using Program.Scripts.Domains.Guild.GuildScout;
using Program.Scripts.Domains.Party;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Common.SortFilter;
using UI.Scripts.PageViewModels.Friend;
using UI.Scripts.SubPage;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using CharacterSortConditions = UI.Scripts.Common.SortFilter.CharacterSortConditions;

namespace UI.Scripts.PageTransitions
{
    public class OtherUserInformationTransition : CommonSubPageTransition
    {
        Program.Scripts.Domains.GameUser.ID _gameUserID;
        UserInformation _otherUserInformation;
        List<Program.Scripts.Domains.Friend.Friend> _friendList;

        List<FriendApplicant> _applicantList;
        List<FriendApplicant> _approvalList;

        List<ScoutInfoOfGameUser> _scoutListInfor = new List<ScoutInfoOfGameUser>();
        List<EntryInfoOfGameUser> _entryListInfor = new List<EntryInfoOfGameUser>();

        UserBasicInformation _otherUserBasicInformation;
        ArenaInformation _arenaBasicInformation;

        GameUser _myGameUser;
        
        BattlePvpAfterTransitionType _battlePvpAfterTransitionType;
        
        UI.Scripts.Interfaces.Friend.SubPage.IFriendListCardFriendViewModel _friendListCardFriendViewModel;
        
        /// <summary>
        /// Static, so one value is shared by every instance of this transition.
        /// </summary>
        public static PageTransition AfterPageTransition { get; set; }
        
        public OtherUserInformationTransition()
        {
        }

        public override IEnumerator LoadAsync()
        {
            // Raised for the whole load and lowered only at the end of LoadAsync.
            _loading.Value = true;

            var requestList = new List<IObservable<UniRx.Unit>>();
            // The caller's own profile. The Do error callback only logs; Do does not swallow the
            // error, which still reaches WhenAll.
            requestList.Add(GameUserComponent.Instance.GetUserProfile().Do(userData =>
            {
                _myGameUser = userData;
            },
            ex =>
            {
                Debug.Log(ex);
            }).AsUnitObservable());

            // Captured local filled by a chain of fallbacks. The partner character comes first. If
            // there is none, the first party that has a leader is used. Failing that, the
            // highest-ranked owned character is used. If all three find nothing, it stays null.
            Program.Scripts.Domains.Character.ResourceID characterResourceId = null;
            requestList.Add(GameUserComponent.Instance.GetOtherUserProfile(_gameUserID.Value)
                .Do(userBasicInformation =>
                {
                    // Null here means the user has no partner character, which turns on the party
                    // fallback at 235 and the owned-character fallback at 256.
                    characterResourceId = userBasicInformation.PartnerChara != null
                        ? userBasicInformation.PartnerChara.Character.ResourceID
                        : null;
                    _otherUserBasicInformation = userBasicInformation.StandardUserData.UserBasicInformation;
                    _arenaBasicInformation = userBasicInformation.StandardUserData.ArenaInformation;
                },
                    ex =>
                    {
                        Debug.LogError("Failed to get basic information:" + ex.Message);
                    }
                ).AsUnitObservable());

            requestList.Add(FriendComponent.GetInstance().GetList()
                .Do(
                    result =>
                    {
                        _friendList = result;
                    },
                    ex =>
                    {
                        // On failure the list falls back to empty, so the view model gets a list
                        // rather than null.
                        _friendList = new List<Program.Scripts.Domains.Friend.Friend>();
                    }
                ).AsUnitObservable());

            requestList.Add(FriendApplicantComponent.GetInstance().GetFriendApplicantResult()
                .Do(
                    result =>
                    {
                        _applicantList = result.RequestFriendList;
                        _approvalList = result.ApprovalPendingList;
                    },
                    ex =>
                    {
                        // Both applicant lists fall back to empty together, for the same reason.
                        _applicantList = new List<FriendApplicant>();
                        _approvalList = new List<FriendApplicant>();
                    }
                ).AsUnitObservable());

            // The second wave reads _myGameUser and _otherUserBasicInformation, so it can only be
            // built after all four first-wave requests finish.
            yield return AsyncWork.WaitingWorksWithLoadingLayer(Observable.WhenAll(requestList).ToYieldInstruction());

            // The list is reused for the second wave.
            requestList.Clear();

            _scoutListInfor = new List<ScoutInfoOfGameUser>();

            // The scout and join-request lists of the caller's own guild are fetched only when the
            // caller is guild master or sub-master.
            if (_myGameUser.StandardUserData.UserBasicInformation.GuildPost == GuildPost.Master ||
                _myGameUser.StandardUserData.UserBasicInformation.GuildPost == GuildPost.SubMaster)
            {
                requestList.Add(GuildScoutComponent.Instance.GetScoutList(_myGameUser.GuildID)
                    .Do(result =>
                    {
                        _scoutListInfor = result;
                    }).AsUnitObservable());
                requestList.Add(GuildJoinRequestComponent.Instance.GetEntryList(_myGameUser.GuildID)
                    .Do(result =>
                    {
                        _entryListInfor = result;
                    }).AsUnitObservable());
            }

            GuildInformation otherUserGuildInformation = null;
            // A GuildID of 0 is treated as no guild, and otherUserGuildInformation then stays
            // null.
            if (_otherUserBasicInformation.GuildID != 0)
            {
                requestList.Add(GuildComponent.Instance.Get((uint)_otherUserBasicInformation.GuildID)
                    .Do(guild =>
                    {
                        otherUserGuildInformation = new GuildInformation(
                            (int)guild.IconID,
                            guild.IconResourceID,
                            guild.ID,
                            guild.Name);
                    }).AsUnitObservable());
            }

            // The party lookup runs only if the other user's profile gave no partner character.
            if (characterResourceId == null)
            {
                requestList.Add(PartyComponent.Instance.GetListByGameUserID(_gameUserID)
                    .Do(
                        (result) =>
                        {
                            // Takes the first party whose formation has a leader. Parties without
                            // a leader are skipped.
                            var party = result.FirstOrDefault(y => y.Formation.Leader != null);
                            if (party != null)
                            {
                                characterResourceId = party.Formation.Leader.Character.ResourceID;
                            }
                        },
                        (ex) =>
                        {
                            Debug.LogError("Failed to get party information");
                        }
                    ).AsUnitObservable());
            }

            yield return AsyncWork.WaitingWorksWithLoadingLayer(Observable.WhenAll(requestList).ToYieldInstruction());

            // Last fallback, run only when neither the partner nor a party leader gave a
            // character.
            if (characterResourceId == null)
            {
                yield return (GetHavingCharacterComponent.Instance.GetHavingCharacterListOfGameUser(_gameUserID).StartAsCoroutine(
                    characterList =>
                    {
                        // The conditions are listed grade first and then level. Sorted descending,
                        // the first element is the character chosen.
                        var sortCondition = new List<CharacterSortConditions.SortCondition>
                        {
                            new CharacterSortConditions.SortCondition
                            {
                                Comparer = new CharacterSortConditions.CharacterGradeComaprer()
                            },
                            new CharacterSortConditions.SortCondition
                            {
                                Comparer = new CharacterSortConditions.CharacterLevelComaprer()
                            }
                        };
                        var character = CharacterSortConditions.CharacterSort.GetSortedList(sortCondition, characterList, SortOrder.Descending).FirstOrDefault();
                        if (character != null)
                        {
                            characterResourceId = character.ResourceID;
                        }
                        
                    }, ex =>
                    {
                        Debug.LogError("Failed to get having character");
                    }));
            }
            
            // characterResourceId may still be null here if every fallback found nothing.
            _otherUserInformation = new UserInformation(characterResourceId, _otherUserBasicInformation,
                _arenaBasicInformation, otherUserGuildInformation);
            
            _loading.Value = false;
        }

        public override void BindLoadedModels()
        {
            var view = _pageInstance.gameObject.GetComponent<OtherUserInformationView>();
            var viewModel = new OtherUserInformationViewModel(
                view,
                _otherUserInformation,
                _friendList,
                _applicantList,
                _approvalList,
                _myGameUser,
                _scoutListInfor,
                _entryListInfor, 
                _battlePvpAfterTransitionType,
                _friendListCardFriendViewModel
                );
            view.Bind(viewModel);
            // When the page follows a PvP battle that returns to the arena main, the short loading
            // transition is ended here, after binding.
            if (_battlePvpAfterTransitionType == BattlePvpAfterTransitionType.ArenaMain)
            {
                LoadingShortTransition.SetDestroyable(true);
                LoadingShortTransition.EndLoading();
            }
            
        }

        /// <summary>
        /// The friend list card view model is optional and defaults to null. It is passed unchanged
        /// to the view model.
        /// </summary>
        public void SetOtherGameUserID(Program.Scripts.Domains.GameUser.ID id, BattlePvpAfterTransitionType battlePvpAfterTransitionType, UI.Scripts.Interfaces.Friend.SubPage.IFriendListCardFriendViewModel friendListCardFriendViewModel = null)
        {
            _gameUserID = id;
            _battlePvpAfterTransitionType = battlePvpAfterTransitionType;
            _friendListCardFriendViewModel = friendListCardFriendViewModel;
        }
    }
}
