/*
 * Builds the profile page state from a game user and keeps the changeable parts current. Rank,
 * experience, guild and arena values are read once in the constructor, while icon, name and
 * partner character sit in reactive properties that UpdateData rewrites. The icon, name and
 * partner popups all receive the same update subject. Any signal on it fetches the profile again
 * and runs UpdateData with the result, which also republishes the user to
 * OnUpdatedUserProfileAsObservable. Partner changes are also reported through the observer passed
 * in.
 */
using System;
using Adventure.Scripts;
using Program.Scripts.Components.GameUser;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.GameUser;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.UserProfile;
using UI.Scripts.PageTransitions.Profile;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Profile
{
    public class UserProfileViewModel : IUserProfileViewModel
    {
        private readonly IObserver<Unit> _partnerCharaChanged;

        /// <summary>
        /// The refresh subscription is made before any field is set. A failed fetch is only logged
        /// and leaves the previous values on screen.
        /// </summary>
        public UserProfileViewModel(GameUser userData, IObserver<Unit> partnerCharaChanged)
        {
            UpDateUserProfile
                .Subscribe(_ =>
                {
                    GameUserComponent.Instance.GetUserProfile()
                        .Subscribe(
                            UpdateData,
                            ex => { Debug.Log(ex); });
                });
            
            MaxUserRank = userData.MaxLevel;
            UserRank = userData.StandardUserData.UserBasicInformation.Rank;
            NeedExp = userData.NeedExp;
            NeedExpAll = userData.NeedExpAll;
            // A user with no guild information gets an empty guild name; GuildPos and GuildID are
            // still read from the basic information.
            GuildName = userData.StandardUserData.GuildInformation != null
                ? userData.StandardUserData.GuildInformation.Name
                : string.Empty;
            GuildPos = userData.StandardUserData.UserBasicInformation.GuildPost;
            GuildID = userData.StandardUserData.UserBasicInformation.GuildID;
            ArenaClassID = userData.StandardUserData.ArenaInformation.IconID;
            ArenaClassName = userData.StandardUserData.ArenaInformation.ClassName;
            ArenaRP = userData.StandardUserData.ArenaInformation.RankPoint;
            TotalRanking = userData.StandardUserData.ArenaInformation.OverallRank;
            _partnerCharaChanged = partnerCharaChanged;
            
            // Fills the reactive properties from the starting data. The OnNext inside it reaches
            // no one yet, because a plain subject does not replay to later subscribers.
            UpdateData(userData);
        }
        
        private readonly ReactiveProperty<bool> _isnewUserIcon = new ReactiveProperty<bool>();
        public IObservable<bool> IsNewUserIcon => _isnewUserIcon;

        private readonly ReactiveProperty<string> _userIconResourceID = new ReactiveProperty<string>();
        public IObservable<string> UserIconResourceID => _userIconResourceID;

        public int MaxUserRank { get; }
        public int UserRank { get; }
        public int NeedExp { get; }
        public int NeedExpAll { get; }
        
        private readonly ReactiveProperty<string> _userName = new ReactiveProperty<string>();
        public IObservable<string> UserName => _userName;

        public string GuildName { get; }
        public GuildPost GuildPos { get; }
        public int GuildID { get; }
        public int ArenaClassID { get; }
        public string ArenaClassName { get; }
        public int ArenaRP { get; }
        public int TotalRanking { get; }
        
        private readonly ReactiveProperty<ICommonCharacterThumbnailViewModel> _characterData = new ReactiveProperty<ICommonCharacterThumbnailViewModel>();
        public IObservable<ICommonCharacterThumbnailViewModel> CharacterData => _characterData;
        
        private readonly ReactiveProperty<string> _partnerName = new ReactiveProperty<string>();
        public IObservable<string> PartnerName => _partnerName;
        
        private readonly ReactiveProperty<string> _partnerCrownName = new ReactiveProperty<string>();
        public IObservable<string> PartnerCrownName => _partnerCrownName;
        
        /// <summary>
        /// Shared with every popup opened below; whoever calls OnNext on it triggers a fresh
        /// profile fetch.
        /// </summary>
        private readonly Subject<Unit> _updateSubject = new Subject<Unit>();
        public IObservable<Unit> UpDateUserProfile => _updateSubject;

        private readonly Subject<GameUser> _onUpdatedUserProfileSubject = new Subject<GameUser>();
        public IObservable<GameUser> OnUpdatedUserProfileAsObservable => _onUpdatedUserProfileSubject.AsObservable();

        /// <summary>
        /// Holds the raw partner detail so the partner popup receives the current value when it
        /// opens.
        /// </summary>
        private readonly ReactiveProperty<CharacterDetail> _characterDetail = new ReactiveProperty<CharacterDetail>();

        public void OnClickUserIconChangeButton()
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
            var transition = PopupController.Instance.GetTransition<UserIconChangeTransition>();
            transition.Bind(_updateSubject);
            SingletonMonoBehaviour<TransitionController>.Instance.Transition(transition);
        }

        public void OnClickUserNameChangeButton()
        {
            var transition = PopupController.Instance.GetTransition<UserNameChangeTransition>();
            // Passes the name as it is at click time, not the stream, so the popup starts from the
            // latest refreshed name.
            transition.Bind(_userName.Value, _updateSubject);
            SingletonMonoBehaviour<TransitionController>.Instance.Transition(transition);
        }

        public void OnClickPartnerChangeButton()
        {
            var transition = PopupController.Instance.GetTransition<PartnerCharaConfigurationTransition>();
            transition.Bind(_partnerData, _updateSubject, _partnerCharaChanged);
            SingletonMonoBehaviour<TransitionController>.Instance.Transition(transition);
        }

        private CharacterDetail _partnerData => _characterDetail.Value;

        /// <summary>
        /// Order matters: listeners on OnUpdatedUserProfileAsObservable are told first, then each
        /// reactive property is set. A property notifies only when its value actually changes.
        /// </summary>
        private void UpdateData(GameUser userData)
        {
            _onUpdatedUserProfileSubject.OnNext(userData);
            // Either kind of new icon turns the badge on; it goes off only when both flags are
            // false.
            _isnewUserIcon.Value = userData.ExistsNewUserIcon || userData.ExistsNewSpecialUserIcon;
            _userIconResourceID.Value = userData.StandardUserData.UserBasicInformation.IconResourceID;
            _userName.Value = userData.StandardUserData.UserBasicInformation.Name;
            
            _characterDetail.Value = userData.PartnerChara;
            
            // Without a partner, the thumbnail becomes null and both names become empty strings,
            // so the view clears instead of keeping the previous partner.
            if (userData.PartnerChara != null)
            {
                _characterData.Value = new UserProfileCharacterThumbnailViewModel(userData.PartnerChara.Character);
                _partnerName.Value = userData.PartnerChara.Character.Name;
                _partnerCrownName.Value = userData.PartnerChara.Flavor.Eponym.Value;
            }
            else
            {
                _characterData.Value = null;
                _partnerName.Value = string.Empty;
                _partnerCrownName.Value = string.Empty;
            }
        }
    }
}
