/*
 * Picks the title screen background in Awake. While the local clock is inside the configured start
 * and end minutes it uses the limited image ID, otherwise the default ID. The loaded sprite is
 * then assigned to this object's Image.
 */
using System;
using UI.Scripts.Common.AssetBundle;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
public class LimitedTitleBackgroundSetting : MonoBehaviour
{
	[SerializeField]
	[Header("通常の背景画像のID")]
	private string _defaultBackgroundImageId;
	[SerializeField]
	[Header("限定背景画像のID")]
	private string _limitedBackgroundId;
	[SerializeField]
	[Header("表示開始日時")]
	private DatetimeSetting _startDate;
	[SerializeField]
	[Header("表示終了日時")]
	private DatetimeSetting _endDate;
	private void Awake()
	{
		string resourceId = _defaultBackgroundImageId;
		DateTime now = DateTime.Now;
		DateTime start = new DateTime(_startDate.Year, _startDate.Month, _startDate.Day, _startDate.Hour, _startDate.Minute, 0);
		DateTime end = new DateTime(_endDate.Year, _endDate.Month, _endDate.Day, _endDate.Hour, _endDate.Minute, 0);
		// Both bounds are inclusive and seconds are zero, so a window ending at 12:30 stops
		// matching after 12:30:00.
		if (now >= start && now <= end)
		{
			resourceId = _limitedBackgroundId;
		}
		TitlePageBackgroundLoader.LoadImage(resourceId).Subscribe(delegate(Sprite sprite)
		{
			base.gameObject.GetComponent<Image>().sprite = sprite;
		}).AddTo(this);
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
