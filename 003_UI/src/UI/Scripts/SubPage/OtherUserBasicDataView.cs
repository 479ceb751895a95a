/*
 * Fills a profile panel for another user with icon, rank, name and a relative last-login label.
 * The icon loads asynchronously and is shown on success, or hidden with a logged error on failure.
 * The label is computed once in Bind by comparing LastLogin with the local clock, and it is not
 * refreshed afterwards.
 */
using System;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Friend.SubPage;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage
{
    public class OtherUserBasicDataView : MonoBehaviour
    {
        /// <summary>
        /// Any gap longer than this many whole days is shown as this number followed by
        /// MANY_DAYS_AGO_STRING, for example 45 days gives 30日以上前.
        /// </summary>
        private const int LAST_LOGIN_DATE_THRESHOLD = 30;
        private const int VISIBLE_DAYS = 1;
        private const int VISIBLE_HOURS = 1;
        private const int VISIBLE_MINUTES = 1;
        private const string MANY_DAYS_AGO_STRING = "日以上前";
        private const string VISIBLE_DAYS_STRING = "日前";
        private const string VISIBLE_HOURS_STRING = "時間前";
        private const string VISIBLE_MINUTES_STRING = "分前";
        private const string NOW_LOGIN_STRING = "ログイン中";

        [SerializeField] private Image _userIcon;
        [SerializeField] private Text _rankNumber;
        [SerializeField] private Text _userName;
        [SerializeField] private Text _lastLoginDate;

        private IOtherUserBasicDataViewModel _viewModel;

        public void Bind(IOtherUserBasicDataViewModel viewModel)
        {
            _viewModel = viewModel;

            LoadUserIconSprite(_viewModel.IconResourceID)
                .Subscribe(sprite =>
                    {
                        _userIcon.sprite = sprite;
                        _userIcon.gameObject.SetActive(true);
                    },
                    ex =>
                    {
                        _userIcon.gameObject.SetActive(false);
                        Debug.unityLogger.LogError("AssetBundle", $"[UserIcon]{ex.Message}");
                    })
                .AddTo(this);

            _rankNumber.text = _viewModel.Rank.ToString();
            _userName.text = _viewModel.Name;
            _lastLoginDate.text = CreateLastLoginTimeText(_viewModel.LastLogin);
        }

        private string CreateLastLoginTimeText(DateTime lastLogin)
        {
            // DateTime.Now is local time. A lastLogin later than now gives negative components,
            // which fail every check below and fall through to NOW_LOGIN_STRING.
            var difDate = DateTime.Now - lastLogin;

            // The checks run from the largest unit down, each reading one TimeSpan component. For
            // example, 3 days 5 hours gives 3日前, 5 hours 20 minutes gives 5時間前, 20 minutes gives
            // 20分前 and 40 seconds gives ログイン中.
            if (LAST_LOGIN_DATE_THRESHOLD < difDate.Days)
            {
                return LAST_LOGIN_DATE_THRESHOLD + MANY_DAYS_AGO_STRING;
            }
            if (VISIBLE_DAYS <= difDate.Days && difDate.Days <= LAST_LOGIN_DATE_THRESHOLD)
            {
                return difDate.Days + VISIBLE_DAYS_STRING;
            }
            if (VISIBLE_HOURS <= difDate.Hours && difDate.Days < 1)
            {
                return difDate.Hours + VISIBLE_HOURS_STRING;
            }
            // Minutes is the minutes component, not total minutes. It is reached only when Days
            // and Hours are both below 1.
            if (1 <= difDate.Minutes)
            {
                return difDate.Minutes + VISIBLE_MINUTES_STRING;
            }
            return NOW_LOGIN_STRING;
        }
        
        public UniRx.IObservable<Sprite> LoadUserIconSprite(string iconID)
        {
            return UserThumbnailCommonLoader.Load(iconID);
        }
    }
}
