/*
 * Switches the chat header between a guild tab and a personal tab. Bind copies the guild and user
 * names into their texts and then calls ChangeInformation with the view model's chat type.
 * ChangeInformation can also be called later on its own; it decides which group, icon and text are
 * visible and loads the common icon for the chosen tab on each call. The guild branch picks
 * between the guild name and the not-affiliated text by reading _guildNameText, so the names must
 * already be set by Bind.
 */
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Common
{
	/// <summary>
	/// ギルドチャットと個人チャットの情報を表示するビュー
	/// </summary>
	public class TabInformationView : MonoBehaviour
	{
		#region フィールド

		/// <summary>
		/// ギルド名表示グループ
		/// </summary>
		[SerializeField]
		private GameObject _guildGroupNode = default;
        /// <summary>
        /// 共通のギルドアイコン
        /// </summary>
        [SerializeField]
        private Image _guildCommonGuildIcon = default;
        /// <summary>
        /// ギルドタブで表示するギルド名
        /// </summary>
        [SerializeField]
		private Text _guildNameText = default;
		/// <summary>
		/// ギルド未所属の際に表示する所属なし表示
		/// </summary>
		[SerializeField]
		private Text _guildNotAffiliatedText = default;

		/// <summary>
		/// ユーザタブで表示するグループ
		/// </summary>
		[SerializeField]
		private GameObject _personalGroupNode = default;
        /// <summary>
        /// 共通のプレイヤーアイコン
        /// </summary>
        [SerializeField]
        private Image _personalCommonGuildIcon = default;
        /// <summary>
        /// ユーザタブで表示するユーザ名
        /// </summary>
        [SerializeField]
		private Text _userNameText = default;

		#endregion

		/// <summary>
		/// チャット情報View
		/// </summary>
		/// <param name="viewModel"></param>
		public void Bind(ITabInformationViewModel viewModel)
		{
			// A null or empty guild name makes the guild tab show the not-affiliated text instead.
			_guildNameText.text = viewModel.GuildName;
			_userNameText.text = viewModel.UserName;

			ChangeInformation(viewModel.ChatType);
		}

		/// <summary>
		/// 表示を切り替える
		/// </summary>
		/// <param name="type"></param>
		public void ChangeInformation(ChatListPartsType type)
		{
			// Types other than USER and GUILD match no case and leave the display unchanged.
			switch(type)
			{
				case ChatListPartsType.USER:
					_guildGroupNode.SetActive(false);
                    _guildCommonGuildIcon.gameObject.SetActive(false);
					_personalGroupNode.SetActive(true);
                    // Clears any previous sprite; the icon is switched on only in the callback
                    // once the new sprite has loaded.
                    _personalCommonGuildIcon.sprite = null;
					// Each call starts a new load whose subscription lasts until this GameObject
					// is destroyed.
					CommonIconLoader.LoadPersonalIconImage().Subscribe(sprite =>
					{
                        _personalCommonGuildIcon.sprite = sprite;
                        _personalCommonGuildIcon.gameObject.SetActive(true);
                    }).AddTo(this);
                    break;
				case ChatListPartsType.GUILD:
					_guildGroupNode.SetActive(true);
                    // Same pattern as the personal icon: clear, load, then show once the sprite
                    // arrives.
                    _guildCommonGuildIcon.sprite = null;
                    CommonIconLoader.LoadGuildNameIcon().Subscribe(sprite =>
                    {
                        _guildCommonGuildIcon.sprite = sprite;
                        _guildCommonGuildIcon.gameObject.SetActive(true);
                    }).AddTo(this);
                    // A null or empty name hides the name text and shows the not-affiliated text;
                    // any other name does the reverse, so exactly one of the two is visible.
                    _guildNameText.gameObject.SetActive(!string.IsNullOrEmpty(_guildNameText.text));
					_guildNotAffiliatedText.gameObject.SetActive(string.IsNullOrEmpty(_guildNameText.text));
					_personalGroupNode.SetActive(false);
                    _personalCommonGuildIcon.gameObject.SetActive(false);
					break;
			}
		}
	}
}
