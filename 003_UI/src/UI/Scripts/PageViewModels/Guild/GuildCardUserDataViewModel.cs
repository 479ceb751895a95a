/*
 * Exposes one guild member's card data for display and opens that member's profile when tapped.
 * The properties pass through the user data given to the constructor. A tap first looks up the
 * current user and goes on only if the card belongs to someone else; the profile transition is
 * then told where to return, based on the name of the current page transition.
 */
using System;
using Program.Scripts.Components.GameUser;
using Program.Scripts.Domains.Base;
using Program.Scripts.Domains.GameUser;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Guild
{
    public class GuildCardUserDataViewModel : Interfaces.Guild.IGuildCardUserDataViewModel
    {
        private readonly IGuildCardUserData _userData;

        public GuildCardUserDataViewModel(IGuildCardUserData userData)
        {
            _userData = userData;
        }
        
        public ID GameUserID => _userData.GameUserID;
        public string IconResourceID => _userData.IconResourceID;
        public GuildPost Post => _userData.Post;
        public string Name => _userData.Name;
        public int Rank => _userData.Rank;
        /// <summary>
        /// Returns a single value computed at subscription time against local time, e.g. a last
        /// login at 10:00 seen at 13:30 gives 3 hours 30 minutes; it does not tick on its own.
        /// </summary>
        public UniRx.IObservable<TimeSpan> LastLoginTimeSpan => Observable.Return(DateTime.Now - _userData.LastLoginTime);
        public DateTime LastLoginTime => _userData.LastLoginTime;

        public void OnClick()
        {
            // The Where drops the current user's own card, so tapping one's own card does nothing.
            GameUserComponent.Instance.FindMyself()
                .Where(gameUser => gameUser.ID != _userData.GameUserID)
                .Subscribe(_ =>
                {
                    var transition = PopupController.Instance.GetTransition<OtherUserInformationTransition>();
                    transition.SetOtherGameUserID(GameUserID, SetTransitionType(), null);
                    TransitionController.Instance.Transition(transition);
                });
        }

        /// <summary>
        /// Maps the current page transition name to a return target: "GuildTransition" gives
        /// GuildMain, "MyGuildTransitionForUpdate" gives MyGuild, and any other name gives
        /// GuildInfo.
        /// </summary>
        private static BattlePvpAfterTransitionType SetTransitionType()
        {
            if (SingletonMonoBehaviour<PageRouter>.Instance.CurrentPageTransition.name == "GuildTransition")
                return BattlePvpAfterTransitionType.GuildMain;
            if (SingletonMonoBehaviour<PageRouter>.Instance.CurrentPageTransition.name !=
                "MyGuildTransitionForUpdate") return BattlePvpAfterTransitionType.GuildInfo;
            return BattlePvpAfterTransitionType.MyGuild;
        }
    }
}
