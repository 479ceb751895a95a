/*
 * Loads the my page background sprite in Awake and shows it on the configured Image, or hides that
 * Image if loading fails. The start and end fields are converted to local times with minute
 * precision and compared with the current clock.
 */
using System;
using UI.Scripts.Common.AssetBundle;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
namespace UI.Scripts.Settings.Mypage
{
	public class LimitedMypageBackgroundSetting : MonoBehaviour
	{
		private const string DEFAULT_BACKGROUND_RESOURCE_ID = "Mybg0001";
		public DatetimeSetting StartDate;
		public DatetimeSetting EndDate;
		[SerializeField]
		[Header("背景Image")]
		private Image _background;
		private void Awake()
		{
			DateTime now = DateTime.Now;
			// A month, day, hour or minute value outside its valid range makes the DateTime
			// constructor throw, which stops Awake before any load.
			DateTime startTime = new DateTime(StartDate.Year, StartDate.Month, StartDate.Day, StartDate.Hour, StartDate.Minute, 0);
			DateTime endTime = new DateTime(EndDate.Year, EndDate.Month, EndDate.Day, EndDate.Hour, EndDate.Minute, 0);
			string resourceId = DEFAULT_BACKGROUND_RESOURCE_ID;
			if (now >= startTime && now <= endTime)
			{
			}
			MyPageBackgroundLoader.LoadImage(resourceId).Subscribe(delegate(Sprite sprite)
			{
				_background.sprite = sprite;
				_background.gameObject.SetActive(true);
			}, delegate(Exception ex)
			{
				_background.gameObject.SetActive(false);
			});
		}
		[Serializable]
		public class DatetimeSetting
		{
			public int Year;
			public int Month;
			public int Day;
			public int Hour;
			public int Minute;
		}
	}
}
