/*
 * Drives the user profile screen. The icon, new-icon flag, user name, partner thumbnail and
 * partner names come as streams. Rank and experience, guild name, post and ID, and arena class, RP
 * and total ranking are plain properties. Three click methods take the presses for changing the
 * icon, the name and the partner.
 */
using UI.Scripts.Interfaces.Common;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.UserProfile
{
    public interface IUserProfileViewModel
    {
        public IObservable<bool> IsNewUserIcon { get; }
        public IObservable<string> UserIconResourceID { get; }
        public int MaxUserRank { get; }
        public int UserRank { get; }
        public int NeedExp { get; }
        public int NeedExpAll { get; }
        public IObservable<string> UserName { get; }
        public string GuildName { get; }
        public GuildPost GuildPos { get; }
        public int GuildID { get; }
        public int ArenaClassID { get; }
        public string ArenaClassName { get; }
        public int ArenaRP { get; }
        public int TotalRanking { get; }
        public IObservable<ICommonCharacterThumbnailViewModel> CharacterData { get; }
        public IObservable<string> PartnerName { get; }
        public IObservable<string> PartnerCrownName { get; }

        public void OnClickUserIconChangeButton();
        public void OnClickUserNameChangeButton();
        public void OnClickPartnerChangeButton();
    }
}
