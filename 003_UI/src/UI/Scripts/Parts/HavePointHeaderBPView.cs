/*
 * Shows current BP, a countdown to the next BP point and a BP icon. Bind stores the view model,
 * and Start calls Initialize for each non-null value. Each BP model update sets the number,
 * toggles the countdown's parent by comparing BP to max, and redraws the countdown. A separate
 * timer stream updates only the countdown. Unlike the AP view, no max state is kept, so the
 * countdown text is still rewritten at max and only its parent is hidden.
 */
using System;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Arena;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
	public class HavePointHeaderBPView : MonoBehaviour
	{
		#pragma warning disable CS0649
		[SerializeField][Tooltip("BPアイコン")] private Image _bPIconImage;
		[SerializeField][Tooltip("所持ポイントヘッダーBPテキスト")] private Text _currentBpText;
		[SerializeField][Tooltip("BP1回復するまでの残り時間テキスト")] private Text _recoveryTimeBpText;
		#pragma warning restore CS0649

		private const string CURRENT_BP_FORMAT = "{0}";
		/// <summary>
		/// Minutes and seconds only, so 3725 seconds shows "02:05".
		/// </summary>
		private const string RECOVERY_TIME_FORMAT = "{0:D2}:{1:D2}";

		private readonly ReactiveProperty<IHavePointHeaderBPViewModel> _viewModel = new ReactiveProperty<IHavePointHeaderBPViewModel>();
		/// <summary>
		/// When false, the countdown parent's visibility stops following BP changes.
		/// </summary>
		private bool _displayOnRecoveryTimeBpTextFlag = true;

		public void Bind(IHavePointHeaderBPViewModel havePointHeaderBPViewModel)
		{
			_viewModel.Value = havePointHeaderBPViewModel;
		}

		public void DisplayOnTimeRecoveryText()
		{
			_displayOnRecoveryTimeBpTextFlag = true;
			_recoveryTimeBpText.gameObject.SetActive(true);
		}

		public void DisplayOffTimeRecoveryText()
		{
			_displayOnRecoveryTimeBpTextFlag = false;
			_recoveryTimeBpText.gameObject.SetActive(false);
		}

		private void Initialize(IHavePointHeaderBPViewModel havePointHeaderBPViewModel)
		{
			LoadBPIconImage();

			havePointHeaderBPViewModel.BpModelAsObservable
				.Subscribe(
					bpModel =>
					{
						// The max BP is not displayed here; it only feeds the visibility check.
						UpdateCurrentBpText((int) bpModel.BP);
						SetRecoveryTimeBpTextDisplay((int) bpModel.BP, (int) bpModel.MaxBP);
						UpdateRecoveryTimeBpText((int) bpModel.RecoverySeconds);
					}
				).AddTo(this);
			
			// This ticks between model updates, and each tick overwrites the countdown text.
			havePointHeaderBPViewModel.OnUpdateBPRecoveryTimeAsObservale
				.Subscribe(recoveryTime =>
				{
					UpdateRecoveryTimeBpText(recoveryTime);
				}).AddTo(this);
		}

		private void UpdateCurrentBpText(int currentBp)
		{
			_currentBpText.text = string.Format(CURRENT_BP_FORMAT, currentBp);
		}

		private void UpdateRecoveryTimeBpText(int recoveryTime)
		{
			var time = TimeSpan.FromSeconds(recoveryTime);
			_recoveryTimeBpText.text = string.Format(RECOVERY_TIME_FORMAT, time.Minutes, time.Seconds);
		}
		private void SetRecoveryTimeBpTextDisplay(int currentBp,int maxBp)
		{
			if (!_displayOnRecoveryTimeBpTextFlag)
			{
				return;
			}
			// For example, BP 3 of 5 shows the countdown, while 5 of 5 (or more) hides its parent.
			if(currentBp < maxBp)
			{
				_recoveryTimeBpText.transform.parent.gameObject.SetActive(true);
			}
			else
			{
				_recoveryTimeBpText.transform.parent.gameObject.SetActive(false);
			}
		}

		private void Start()
		{
			_viewModel
				.Where(x => x != null)
				.Subscribe(Initialize)
				.AddTo(this);
		}

		private void LoadBPIconImage()
		{
			// This subscription is not added to this component's lifetime.
			CommonIconLoader.LoadUserInfoBPIconImage(
				).Subscribe(
				sprite =>
				{
					_bPIconImage.sprite = sprite;
					_bPIconImage.gameObject.SetActive(true);
				}
			);
		}
	}
}
