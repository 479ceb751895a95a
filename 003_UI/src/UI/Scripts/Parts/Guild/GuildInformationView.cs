/*
 * Fills one guild summary card from a view model and forwards taps on its other-guild button back
 * to that view model. Bind writes the guild name, master name and member count and colours the
 * count. LoadGuildListCardImage loads three sprites, and each image is shown only when its own
 * sprite arrives. Those three loads are tied to this component with AddTo, so they are disposed
 * when it is destroyed.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.UIEnum;


namespace UI.Scripts.Parts.Guild
{
    public class GuildInformationView : MonoBehaviour
    {
        #region Constants
        /// <summary>ギルドの最大人数</summary>
        private const int GUILD_MEMBER_MAX_COUNT = 30;

        /// <summary>ギルドの通常のHTMLカラー</summary>
        private const string STANDARD_COLOR = "#FFFFFF";
        /// <summary>ギルドの最大のHTMLカラー</summary>
        private const string MAX_COLOR = "#FFEE33FF";

        #endregion

        #region Serialize Fields

        [SerializeField, Header("ギルドアイコン")]
        private Image _guildIcon;

        [SerializeField, Header("ギルド共通アイコン")]
        private Image _commonGuildIcon;

        [SerializeField, Header("ギルド名")]
        private Text _guildName;

        [SerializeField, Header("ギルドマスターエンブレム")]
        private Image _guildPositionIcon;

        [SerializeField, Header("ギルドマスター名")]
        private Text _guildeMasetName;

        [SerializeField, Header("メンバー数テキスト")]
        private Text _guildMemberNumberCurrent;

        [SerializeField, Header("他ギルド遷移ボタン")]
        private Button _otherGuildButton;

        #endregion

        public void Bind(IGuildInformationViewModel viewModel)
        {
            // Image loading is only started here. The texts below are set right away and do not
            // wait for any sprite.
            LoadGuildListCardImage(viewModel);

            _guildName.text = viewModel.Name;
            _guildeMasetName.text = viewModel.MasterName;
            _guildMemberNumberCurrent.text = viewModel.MemberNumber.ToString();

            // MAX_COLOR is chosen only when the count equals 30 exactly. For example, 30 gets
            // MAX_COLOR, while 29 or 31 gets STANDARD_COLOR.
            _guildMemberNumberCurrent.color =
                new HtmlColor(viewModel.MemberNumber == GUILD_MEMBER_MAX_COUNT
                    ? MAX_COLOR
                    : STANDARD_COLOR);

            _otherGuildButton.OnClickAsObservable(GUILD_MEMBER_MAX_COUNT)
                .Subscribe(_ =>
                {
                    viewModel.OnClickOtherGuildButton();
                });
        }

        #region  LoadGuildListCardImage
        /// <summary>
        /// Each of the three loads has its own subscription. Each callback sets the sprite before
        /// it activates its image, so this code never turns on an image whose sprite it has not yet
        /// set.
        /// </summary>
        private void LoadGuildListCardImage(IGuildInformationViewModel viewModel)
        {
            GuildIconLoader.LoadGuildIconImage(viewModel.IconResourceID)
            .Subscribe(sprite =>
            {
                _guildIcon.sprite = sprite;
                _guildIcon.gameObject.SetActive(true);
            })
            .AddTo(this);

            CommonIconLoader.LoadGuildNameIcon()
            .Subscribe(sprite =>
            {
                _commonGuildIcon.sprite = sprite;
                _commonGuildIcon.gameObject.SetActive(true);
            })
            .AddTo(this);

            // The emblem is always the Master post icon, which matches the master name shown on
            // the card.
            CommonIconLoader.LoadGuildPostIconImage(GuildPost.Master)
            .Subscribe(sprite =>
            {
                _guildPositionIcon.sprite = sprite;
                _guildPositionIcon.gameObject.SetActive(true);
            })
            .AddTo(this);
        }
        #endregion  LoadGuildListCardImage
    }
}
