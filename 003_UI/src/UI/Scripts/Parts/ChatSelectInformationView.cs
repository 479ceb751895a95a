/*
 * Fills one row of a chat user-selection list from a view model: rank, thumbnail, user name, role
 * or user icons, guild name, last login time, and a tap handler. Bind sets the texts at once and
 * starts icon loads, and each image is shown only when its sprite arrives. Every subscription is
 * tied to this component's lifetime. ChatListPartsType picks the layout. GUILD rows show a post
 * icon or the personal icon and hide the guild parts. USER rows show the personal and guild icons
 * with the guild name, falling back to a fixed label in red.
 */
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Chat;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class ChatSelectInformationView : MonoBehaviour
    {
        #region Const

        /// <summary>
        /// Used only in the USER layout, in place of a null or empty guild name.
        /// </summary>
        const string GUILD_NOT_AFFILIATION_TEXT = "ギルド未所属";

        #endregion Const


        #region Inspector

        [SerializeField]
        Text _rankNumberText;

        /// <summary>
        /// キャラクターサムネ
        /// </summary>
        [SerializeField]
        Image _battleCharacterThumbnail;

        [SerializeField]
        Image _generalThumbnail;

        [SerializeField]
        Image _guildMasterIcon;

        [SerializeField] Image _subGuildMasterIcon;
        [SerializeField] Image _commonUserIcon;
        [SerializeField]
        Text _userNameText;

        [SerializeField] Image _commonGuildIcon;

        [SerializeField]
        Text _guildNameText;

        [SerializeField]
        Text _lastLoginTimeText;

        [SerializeField]
        InputActionEventTrigger _inputActionEventTrigger;

        #endregion Inspector


        #region Field

        /// <summary>
        /// Applied to the guild name text only when the fixed label replaces an empty guild name.
        /// </summary>
        readonly Color _guildNotAffiliationColor = new Color(r: 1, g: 0, b: 0.16f, a: 1);

        #endregion Field

        public void Bind(IChatSelectInformationViewModel viewModel)
        {
            //順位の値
            _rankNumberText.text = viewModel.RankNumber.ToString();

            //一般ユーザーの画像サムネイル
            UserThumbnailCommonLoader.Load(viewModel.GeneralThumbnailID)
                .Subscribe(sprite =>
                {
                    // The thumbnail image keeps its previous state until the sprite arrives.
                    _generalThumbnail.sprite = sprite;
                    _generalThumbnail.gameObject.SetActive(true);
                })
                .AddTo(this);

            //ユーザー名
            _userNameText.text = viewModel.UserName;

            // Only GUILD and USER have cases, so for any other type neither layout is applied and
            // those icons and the guild name text are left as they were.
            switch (viewModel.ChatListPartsType)
            {
                case ChatListPartsType.GUILD:
                    // The master check comes first, so a view model with both flags set gets the
                    // master icon.
                    if (viewModel.IsGuildMaster)
                    {
                        //ギルドマス
                        CommonIconLoader.LoadGuildPostIconImage(GuildPost.Master)
                            .Subscribe(sprite =>
                            {
                                _guildMasterIcon.sprite = sprite;
                                _guildMasterIcon.gameObject.SetActive(true);
                            })
                            .AddTo(this);
                    }
                    else if (viewModel.IsSubGuildMaster)
                    {
                        //ギルドサブマス
                        CommonIconLoader.LoadGuildPostIconImage(GuildPost.SubMaster)
                            .Subscribe(sprite =>
                            {
                                // The sub-master post icon is written into the same image as the
                                // master icon.
                                _guildMasterIcon.sprite = sprite;
                                _guildMasterIcon.gameObject.SetActive(true);
                            })
                            .AddTo(this);
                    }
                    else
                    {
                        CommonIconLoader.LoadPersonalIconImage().Subscribe(sprite =>
                        {
                            _commonUserIcon.sprite = sprite;
                            _commonUserIcon.gameObject.SetActive(true);
                        }).AddTo(this);
                    }

                    // Guild rows never show the guild icon or guild name.
                    _commonGuildIcon.gameObject.SetActive(false);
                    _guildNameText.gameObject.SetActive(false);
                    break;
                case ChatListPartsType.USER:
                    CommonIconLoader.LoadPersonalIconImage().Subscribe(sprite =>
                    {
                        _commonUserIcon.sprite = sprite;
                        _commonUserIcon.gameObject.SetActive(true);
                    }).AddTo(this);
                    CommonIconLoader.LoadGuildNameIcon().Subscribe(sprite =>
                    {
                        _commonGuildIcon.sprite = sprite;
                        _commonGuildIcon.gameObject.SetActive(true);
                    }).AddTo(this);
                    var guildName = viewModel.GuildName;
                    // Example: when GuildName is "", the text becomes GUILD_NOT_AFFILIATION_TEXT
                    // and the color turns red; when it is a real name, the name is shown and the
                    // color is left unchanged.
                    if (string.IsNullOrEmpty(guildName))
                    {
                        guildName = GUILD_NOT_AFFILIATION_TEXT;
                        _guildNameText.color = _guildNotAffiliationColor;
                    }

                    _guildNameText.text = guildName;
                    _guildNameText.gameObject.SetActive(true);
                    break;
            }

            // The view model supplies this text ready for display, and it is shown as given.
            _lastLoginTimeText.text = viewModel.LastLoginTime;

            //タップ
            _inputActionEventTrigger
                .OnInputActionAsObservable(InputActionCondition.UI_COMMON)
                .Where(inputActionType => inputActionType == InputActionType.Click)
                .Subscribe(_ => { viewModel.OnClickSelectUserPanel(); })
                .AddTo(this);
        }
    }
}
