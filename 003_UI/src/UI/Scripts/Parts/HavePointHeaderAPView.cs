/*
 * Shows current and max AP, a recovery countdown and an AP icon in the header. Bind stores the
 * view model in a reactive property, and Start then runs Initialize for each non-null value. Each
 * AP model update rewrites both numbers, decides the countdown's visibility, colour and _isMax,
 * and then redraws the countdown. A separate timer stream redraws only the countdown, using
 * whatever _isMax was last set to.
 */
using System;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Common;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
	public class HavePointHeaderAPView : MonoBehaviour
	{
		/// <summary>
		/// Only the minutes and seconds parts are shown, so 3725 seconds (1:02:05) prints as
		/// "02:05".
		/// </summary>
		private const string RECOVERY_COUNTDOWN_TEXT_FORMAT = "{0:D2}:{1:D2}";

		private const int USER_INFORMATION_ICON_AP = 18;

		private const string CURRENT_AP_FORMAT = "{0}";

		private readonly ReactiveProperty<IHavePointHeaderAPViewModel> _viewModel =
			new ReactiveProperty<IHavePointHeaderAPViewModel>();

		/// <summary>
		/// When false, SetRecoveryTimeApTextDisplay returns early, so visibility, colour and _isMax
		/// keep their last values.
		/// </summary>
		private bool _displayOnRecoveryTimeApTextFlag = true;

		/// <summary>
		/// Starting as true makes the countdown read 00:00 until the first model reports AP below
		/// max.
		/// </summary>
		private bool _isMax = true;

		public void Bind(IHavePointHeaderAPViewModel viewModel)
		{
			_viewModel.Value = viewModel;
		}

		public void DisplayOnTimeRecoveryText()
		{
			_displayOnRecoveryTimeApTextFlag = true;
			_recoveryTimeText.gameObject.SetActive(true);
		}

		public void DisplayOffTimeRecoveryText()
		{
			_displayOnRecoveryTimeApTextFlag = false;
			_recoveryTimeText.gameObject.SetActive(false);
		}

		private void Initialize(IHavePointHeaderAPViewModel viewModel)
		{
			LoadAPIconImage();

			viewModel.ApModelAsObservable.Subscribe(
				(apModel) =>
				{
					UpdateCurrentApText((int)apModel.AP, (int)apModel.MaxAP);
					// This must run before UpdateRecoveryTimeApText, because it sets the _isMax
					// that the countdown reads.
					SetRecoveryTimeApTextDisplay((int)apModel.AP, (int)apModel.MaxAP);
					UpdateRecoveryTimeApText((int)apModel.RecoverySeconds);
				}
			).AddTo(this);

			viewModel.OnUpdateAPRecoveryTimeAsObservale.Subscribe(UpdateRecoveryTimeApText).AddTo(this);
		}

		private void UpdateCurrentApText(int currentAp, int maxAp)
		{
			_apNumberText_Current.text = string.Format(CURRENT_AP_FORMAT, currentAp);
			_apNumberText_Max.text = string.Format(CURRENT_AP_FORMAT, maxAp);
		}

		private void UpdateRecoveryTimeApText(int recoveryTime)
		{
			// At max, any reported time is shown as 00:00. For example, AP 50/50 with 120 seconds
			// still prints "00:00".
			if (_isMax)
			{
				recoveryTime = 0;
			}

			var time = TimeSpan.FromSeconds(recoveryTime);
			_recoveryTimeText.text = string.Format(RECOVERY_COUNTDOWN_TEXT_FORMAT, time.Minutes, time.Seconds);
		}

		private void LoadAPIconImage()
		{
			// The icon is optional; with no Image assigned, the loader is never called.
			if (_userInformationIcon_Up == null)
			{
				return;
			}

			CommonIconLoader.LoadUserInfoIconImage(USER_INFORMATION_ICON_AP)
				.Subscribe(
					sprite =>
					{
						_userInformationIcon_Up.sprite = sprite;
						_userInformationIcon_Up.gameObject.SetActive(true);
					}
				).AddTo(this);
		}

		// APの現在値から回復時間を表示するか判定する
		private void SetRecoveryTimeApTextDisplay(int currentAp, int maxAp)
		{
			if (!_displayOnRecoveryTimeApTextFlag)
			{
				return;
			}

			// 最大値ではない
			if (currentAp < maxAp)
			{
				// This toggles the text's parent, while DisplayOn/OffTimeRecoveryText toggle the
				// text object itself.
				_recoveryTimeText.transform.parent.gameObject.SetActive(true);
				_apNumberText_Current.color = _apNormalTextColor;
				_isMax = false;
			}
			// 最大値
			else
			{
				// At or above max, the parent's active state follows the inspector flag, and the
				// current AP takes the max colour.
				_recoveryTimeText.transform.parent.gameObject.SetActive(_recoveryTimeTextHideWhenMaxFlag);
				_apNumberText_Current.color = _apMaxTextColor;
				_isMax = true;
			}
		}

		private void Start()
		{
			// Initialize runs once per non-null view model, so binding again adds another set of
			// subscriptions.
			_viewModel
				.Where(x => x != null)
				.Subscribe(Initialize)
				.AddTo(this);
		}

#pragma warning disable CS0649
		[SerializeField] [Header("APアイコン")] private Image _userInformationIcon_Up;
		[SerializeField] [Header("現在のAPのNode")] private Text _apNumberText_Current;
		[SerializeField] [Header("現在の最大APのNode")] private Text _apNumberText_Max;
		[SerializeField] [Header("AP回復までの時間のNode")] private Text _recoveryTimeText;
		[SerializeField] [Header("現在のAPが最大の場合に回復までの時間を非表示にするか")] private bool _recoveryTimeTextHideWhenMaxFlag;

		[SerializeField] [Header("現在のAPが最大ではない場合のテキストカラー")]
		private Color _apNormalTextColor = Color.white;

		[SerializeField] [Header("現在のAPが最大の場合のテキストカラー")]
		private Color _apMaxTextColor = Color.white;
#pragma warning restore CS0649
	}
}
