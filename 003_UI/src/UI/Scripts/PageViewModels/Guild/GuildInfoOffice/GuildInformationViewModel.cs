/*
 * Holds the fixed display data of one guild and, on tap, opens that guild's page with its ID. The
 * refresh observer belongs to the page that built this object; it is only forwarded, so actions on
 * the opened guild page can reload the caller's lists.
 */
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UniRx;

namespace UI.Scripts.PageViewModels.Guild.GuildInfoOffice
{
    public class GuildInformationViewModel : IGuildInformationViewModel
    {
        /// <summary>
        /// Never emitted on here; only passed on to the guild page transition.
        /// </summary>
        private readonly IObserver<Unit> _refreshListAndNoticeIconSubject;

        /// <summary>
        /// Not exposed as a property; used only to choose which guild page opens.
        /// </summary>
        private uint _guildID;
        private string _guildName;
        private string _guildMasterName;
        private uint _guildTotalMemberCount;
        private string _iconResourceID;

        public GuildInformationViewModel(
            IObserver<Unit> refreshListAndNoticeIconSubject,
            uint guildID,
            string guildIconResourceID,
            string guildName,
            string guildMasterName,
            uint guildTotalMemberCount
        )
        {
            _guildID = guildID;
            _iconResourceID = guildIconResourceID;
            _guildName = guildName;
            _guildMasterName = guildMasterName;
            _guildTotalMemberCount = guildTotalMemberCount;
            _refreshListAndNoticeIconSubject = refreshListAndNoticeIconSubject;
        }

        public string IconResourceID
        {
            get
            {
                return _iconResourceID;
            }
        }

        public string Name
        {
            get
            {
                return _guildName;
            }
        }

        public string MasterName
        {
            get
            {
                return _guildMasterName;
            }
        }

        public uint MemberNumber
        {
            get
            {
                return _guildTotalMemberCount;
            }
        }

        /// <summary>
        /// Plays the tap sound, then binds the guild ID and refresh observer before the transition,
        /// since the page reads them when it opens.
        /// </summary>
        public void OnClickOtherGuildButton()
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);

            OtherGuildTransition otherGuildTransition = PopupController.Instance.GetTransition<OtherGuildTransition>();
            // ギルドIDでページを開く
            otherGuildTransition.BindData(_refreshListAndNoticeIconSubject, _guildID);
            TransitionController.Instance.Transition(otherGuildTransition);
        }
    }
}
