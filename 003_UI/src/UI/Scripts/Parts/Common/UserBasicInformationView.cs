/*
 * Fills a user summary panel. Name and rank are written once from the view model, and the icon is
 * loaded by its resource ID and applied through SubscribeToImage until this GameObject is
 * destroyed.
 */
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Common;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Common
{
    public class UserBasicInformationView : MonoBehaviour
    {
        /// <summary>
        /// ユーザアイコン
        /// </summary>
        [SerializeField]
        private Image _userIconImageView;

        /// <summary>
        /// ユーザ名
        /// </summary>
        [SerializeField]
        private Text _userNameTextView;

        /// <summary>
        /// ユーザランク
        /// </summary>
        [SerializeField]
        private Text _userRankTextView;

        /// <summary>
        /// 画面にバインドする
        /// </summary>
        /// <param name="viewModel">ユーザ基本情報表示に使用するViewModel</param>
        public void Bind(IUserBasicInformationViewModel viewModel)
        {
            _userNameTextView.text = viewModel.UserName;
            // The rank is shown in its plain ToString form, with no prefix or formatting added.
            _userRankTextView.text = viewModel.UserRank.ToString();

            // ユーザアイコンのロードと生成
            UserThumbnailCommonLoader
                .Load(viewModel.UserIconImageResourceID)
                .SubscribeToImage(_userIconImageView)
                .AddTo(this);
        }
    }
}
