/*
 * Shows the arena coin count and icon. Bind stores the view model, and Start runs Initialize once
 * a non-null one arrives. Initialize then subscribes the text to the coin stream and starts the
 * icon load.
 */
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Arena;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
	public class HavePointHeaderArenaCoinView : MonoBehaviour
	{
		#pragma warning disable CS0649
			[SerializeField][Tooltip("アリーナ戦貨アイコン")] private Image _arenaCointIconImage;
			[SerializeField][Tooltip("所持ポイントヘッダーアリーナ戦貨テキスト")] private Text _arenaCoinText;
		#pragma warning restore CS0649

		/// <summary>
		/// Start filters out null, so setting this to null leaves the existing subscriptions in
		/// place.
		/// </summary>
		private readonly ReactiveProperty<IHavePointHeaderArenaCoinViewModel> _viewModel = new ReactiveProperty<IHavePointHeaderArenaCoinViewModel>();

		public void Bind(IHavePointHeaderArenaCoinViewModel havePointHeaderArenaCoinViewModel)
		{
			_viewModel.Value = havePointHeaderArenaCoinViewModel;
		}

		private void Initialize(IHavePointHeaderArenaCoinViewModel havePointHeaderArenaCoinViewModel)
		{
			havePointHeaderArenaCoinViewModel.ArenaCoinAsObservable.Subscribe(
				arenaCoin =>
				{
					// The count is printed with plain ToString, with no padding or separators.
					_arenaCoinText.text = arenaCoin.ToString();
				}
			).AddTo(this);
			LoadArenaCoinIconImage();
		}

		private void Start()
		{
			_viewModel
				.Where(x => x != null)
				.Subscribe(Initialize)
				.AddTo(this);
		}

		private void LoadArenaCoinIconImage()
		{
			// The icon subscription is not added to this component, unlike the coin text
			// subscription.
			CommonIconLoader.LoadArenaIconImage().Subscribe(
				sprite =>
				{
					_arenaCointIconImage.sprite = sprite;
					_arenaCointIconImage.gameObject.SetActive(true);
				}
			);
		}
	}
}
