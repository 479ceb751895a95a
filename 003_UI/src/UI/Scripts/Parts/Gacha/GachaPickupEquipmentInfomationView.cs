/*
 * Shows one picked-up equipment at a time from a list view model, and slides the equipment image
 * out and in whenever the selection changes. Bind stores the list view model in a reactive
 * property, and Start subscribes to it so that Initialize wires the selection stream and the
 * previous/next buttons once a non-null model arrives. Each selection change runs
 * UpdetePickUpEquip. It waits for the current image to slide out, then clones a fresh image, loads
 * its sprite and slides it in, and refreshes the icons, texts and information button. Button
 * clicks and swipes only call OnClickPrev/OnClickNext on the view model, so the view changes only
 * through the selection stream. Only one animation runs at a time, because starting one cancels
 * the one before it.
 */
using DG.Tweening;
using System;
using System.Linq;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Gacha;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Gacha
{
	/// <summary>
	/// ガチャ:PickUpされている装備品の情報を表示するView
	/// </summary>
	public class GachaPickupEquipmentInfomationView : MonoBehaviour
	{
		private const string SLIDE_IN_RIGHT_ANIMATION = "FadeImage_SlideInRight";
		private const string SLIDE_IN_LEFT_ANIMATION = "FadeImage_SlideInLeft";
		private const string SLIDE_OUT_RIGHT_ANIMATION = "FadeImage_SlideOutRight";
		private const string SLIDE_OUT_LEFT_ANIMATION = "FadeImage_SlideOutLeft";
		private const string SUB_EFFECT_UPWARD_TEXT_FORMAT = "{0}%";

		/// <summary>
		/// A ReactiveProperty sends its current value to each new subscriber, so a model set by
		/// Bind before Start still reaches Initialize when Start subscribes.
		/// </summary>
		private readonly ReactiveProperty<IGachaPickupEquipmentInformationListViewModel> _viewModel = new ReactiveProperty<IGachaPickupEquipmentInformationListViewModel>();
		/// <summary>
		/// Holds the cloned image now on screen. It is null until the first selection, and
		/// FadeOutIfNeed checks it to decide whether a slide-out is needed.
		/// </summary>
		private Image _currentDisplayEquipmentImage;

		/// <summary>
		///	PickUpアイコン
		/// </summary>
		[SerializeField, Header("PickUpアイコン")]
		private Image _gachaIconImage;

		/// <summary>
		/// スライドボタン：退アイコン
		/// </summary>
		[SerializeField, Header("スライドボタン：退アイコン")]
		private Button _previousImageButton;

		/// <summary>
		/// スライドボタン：進アイコン
		/// </summary>
		[SerializeField, Header("スライドボタン：進アイコン")]
		private Button _nextImageButton;

		/// <summary>
		/// Infomationアイコンのボタン
		/// </summary>
		[SerializeField, Header("インフォメーションアイコン")]
		private Button _infomationButton;

		/// <summary>
		/// 装備品画像Node
		/// </summary>
		[SerializeField, Header("装備品画像Node")]
		private GameObject _pageInnerEquipmentImageNode;

		/// <summary>
		/// 装備品画像
		/// </summary>
		[SerializeField, Header("装備品画像")]
		private Image _pageInnerEquipmentImage;

		/// <summary>
		/// 装備品タイプアイコン
		/// </summary>
		[SerializeField, Header("装備品タイプアイコン")]
		private Image _equipmentTypeImage;

		/// <summary>	
		/// 装備品グレードアイコン
		/// </summary>
		[SerializeField, Header("装備品グレードアイコン")]
		private Image _commonGradeImage;

		/// <summary>
		/// 装備品名
		/// </summary>
		[SerializeField, Header("装備品名")]
		private Text _equipmentNameText;

		/// <summary>
		/// メイン効果テキスト
		/// </summary>
		[SerializeField, Header("メイン効果名テキスト")]
		private Text _mainEffectText;

		/// <summary>
		/// メイン効果値テキスト
		/// </summary>
		[SerializeField, Header("メイン効果上昇値テキスト")]
		private Text _mainEffectUpwardText;

		/// <summary>
		/// サブ効果テキスト
		/// </summary>
		[SerializeField, Header("サブ効果名テキスト")]
		private Text _subEffectText;

		/// <summary>
		/// サブ効果値テキスト
		/// </summary>
		[SerializeField, Header("サブ効果上昇値テキスト")]
		private Text _subEffectUpwardText;

		/// <summary>
		/// スライドするまでの間隔
		/// </summary>
		[SerializeField, Header("時間でスライドさせる間隔(秒)")]
		private float _slideInterval;

		/// <summary>
		/// リソースIDに紐づいた装備品画像、アイコンを破棄する用途
		/// </summary>
		private CompositeDisposable _iconsDisposable;

		/// <summary>
		/// 装備品インフォメーションボタンのイベント
		/// </summary>
		private IDisposable _infomationButtonDisposable;

		/// <summary>
		/// 装備品画像の登場/退場演出キャンセラブル
		/// </summary>
		private IDisposable _fadeOutDisposable;

		/// <summary>
		/// 装備品情報変更イベント
		/// </summary>
		private IDisposable _selectedViewModelDisposable;

		/// <summary>
		/// クリック退イベント
		/// </summary>
		private IDisposable _clickPrevDisposable;

		/// <summary>
		/// クリック進イベント
		/// </summary>
		private IDisposable _clickNextDisposable;

		/// <summary>
		/// アニメーション再生のキャンセラブル
		/// </summary>
		private ICancelable _animationCancelable;

		/// <summary>
		/// ガチャ結果にバインドする
		/// </summary>
		/// <param name="gachaPickupEquipmentInformationListViewModel">ガチャ表示上にPickupされている装備品viewModels</param>
		public void Bind(IGachaPickupEquipmentInformationListViewModel gachaPickupEquipmentInformationListViewModel)
		{
			_viewModel.Value = gachaPickupEquipmentInformationListViewModel;

			// With a single pickup there is nothing to page through, so both navigation buttons
			// are hidden.
			_nextImageButton.gameObject.SetActive(!gachaPickupEquipmentInformationListViewModel.IsSinglePickup);
			_previousImageButton.gameObject.SetActive(!gachaPickupEquipmentInformationListViewModel.IsSinglePickup);
		}

		/// <summary>
		/// ガチャページの動的生成時にバインドしたデータを反映する
		/// </summary>
		/// <param name="viewModel">装備品viewModels</param>
		private void Initialize(IGachaPickupEquipmentInformationListViewModel viewModel)
		{
			// ガチャ結果上のPickUpされている装備品の情報を更新する
			_selectedViewModelDisposable?.Dispose();

			// The previous subscription is disposed first, so binding a new model replaces the
			// handlers instead of stacking them.
			_selectedViewModelDisposable = viewModel.SelectedPickupEquipmentViewModel
				.Where(x => x != null)
				.Subscribe(UpdetePickUpEquip)
				.AddTo(this);

			// 表示アイコンを退ける
			_clickPrevDisposable?.Dispose();

			_clickPrevDisposable = _previousImageButton
				.OnClickAsObservable(30)
				.Subscribe(_ =>
				{
					// The view does not change the page itself; it waits for the view model to
					// push a new selection.
					viewModel.OnClickPrev();
				})
				.AddTo(this);

			// 表示アイコンを進める
			_clickNextDisposable?.Dispose();

			_clickNextDisposable = _nextImageButton
				.OnClickAsObservable(30)
				.Subscribe(_ =>
				{
					viewModel.OnClickNext();
				})
				.AddTo(this);
		}

		/// <summary>
		/// Pickup装備品の表示を更新する
		/// </summary>
		/// <param name="pickUpEquipmentInformationViewModel">Pickup装備品の情報</param>
		private void UpdetePickUpEquip(IPickUpEquipmentInformationViewModel pickUpEquipmentInformationViewModel)
		{
			// Disposing the pending fade-out drops its callback. If selections arrive quickly,
			// only the latest one is applied after the slide-out.
			_fadeOutDisposable?.Dispose();

			// 装備品画像をフェードアウトしてから更新処理を行う
			_fadeOutDisposable = FadeOutIfNeed(pickUpEquipmentInformationViewModel.IsSlideNext).Subscribe(_ =>
			{
				// The image is rebuilt before the texts and icons are updated, all in the same
				// callback, so they change together.
				InitializeEquipImage(pickUpEquipmentInformationViewModel.EquipmentResourceID, pickUpEquipmentInformationViewModel.IsSlideNext);
				SetEquipStatus(pickUpEquipmentInformationViewModel);
				SetInformationButton(pickUpEquipmentInformationViewModel);
			});
		}

		/// <summary>
		/// 装備品画像を初期化する
		/// </summary>
		/// <param name="resourceID">装備品画像リソースID</param>
		/// <param name="isSlideNext">true : 右 , false : 左</param>
		private void InitializeEquipImage(string resourceID, bool isSlideNext)
		{
			// 前の情報であるイメージは削除する
			_pageInnerEquipmentImageNode.transform.DestroyChildren();

			// 装備品画像は複製したものを利用して、インスペクタ上にある情報を書き換えないようにする
			_currentDisplayEquipmentImage = Instantiate(_pageInnerEquipmentImage, _pageInnerEquipmentImageNode.transform, false);
			// The clone stays inactive until its sprite loads. If loading never finishes or fails,
			// FadeOutIfNeed finds it inactive and destroys it without animating.
			_currentDisplayEquipmentImage.gameObject.SetActive(false);

			// The subscription is tied to the clone, so destroying the clone on the next update
			// also cancels a load that is still pending.
			PageInnerEquipmentImageLoader.Load(resourceID)
				.SelectMany(sprite =>
				{
					// Going next slides in with the right animation and going back with the left
					// one; FadeOutIfNeed uses the opposite pairing for the slide-out.
					var stateName = isSlideNext ? SLIDE_IN_RIGHT_ANIMATION : SLIDE_IN_LEFT_ANIMATION;
					_currentDisplayEquipmentImage.sprite = sprite;
					_currentDisplayEquipmentImage.gameObject.SetActive(true);
					_currentDisplayEquipmentImage.enabled = true;

					return PlayAnimationAsObservable(_currentDisplayEquipmentImage, stateName);
				})
				.Subscribe(_ => { },
				ex =>
				{
					Debug.LogError("装備品画像の読み込みでエラーが発生しました resourceID = " + resourceID);
					Debug.LogException(ex);
					// On failure the clone is hidden, so it is treated as not shown on the next
					// update.
					_currentDisplayEquipmentImage.gameObject.SetActive(false);
				})
				.AddTo(_currentDisplayEquipmentImage);
		}

		/// <summary>
		/// 装備品の状態を更新する
		/// </summary>
		/// <param name="pickUpEquipmentInformationViewModel">Pickup装備品の情報</param>
		private void SetEquipStatus(IPickUpEquipmentInformationViewModel pickUpEquipmentInformationViewModel)
		{
			// 前の情報が更新されているイメージなら、もとあったイメージを破棄する
			_iconsDisposable?.Dispose();
			// A fresh composite is created for each update and also added to this, so icon loads
			// stop on the next update or when the view is destroyed.
			_iconsDisposable = new CompositeDisposable().AddTo(this);

			// アイコンを更新する
			GachaIconLoader.LoadPickupIcon()
				.Subscribe(sprite =>
				{
					_gachaIconImage.sprite = sprite;
					// The sprite is always assigned, but the pickup icon is shown only when
					// IsPickUp is true.
					_gachaIconImage.gameObject.SetActive(pickUpEquipmentInformationViewModel.IsPickUp);
				}).AddTo(_iconsDisposable);
			CommonIconLoader.LoadEquipmentTypeIconImage(pickUpEquipmentInformationViewModel.Type).SubscribeToImage(_equipmentTypeImage).AddTo(_iconsDisposable);
			CommonGradeImageLoader.LoadGradeIconWithoutBG(pickUpEquipmentInformationViewModel.Grade).SubscribeToImage(_commonGradeImage).AddTo(_iconsDisposable);

			// フィールドに情報を格納する
			_equipmentNameText.text = pickUpEquipmentInformationViewModel.EquipmentName;
			_mainEffectText.text = pickUpEquipmentInformationViewModel.EquipmentParametersViewModel.MainEffect;
			_mainEffectUpwardText.text = pickUpEquipmentInformationViewModel.EquipmentParametersViewModel.MainEffectCurrentValue;
			_subEffectText.text = pickUpEquipmentInformationViewModel.EquipmentParametersViewModel.SubEffect;
			// For example, a SubEffectValue of 15 displays as "15%".
			_subEffectUpwardText.text = string.Format(SUB_EFFECT_UPWARD_TEXT_FORMAT, pickUpEquipmentInformationViewModel.EquipmentParametersViewModel.SubEffectValue);
		}

		/// <summary>
		/// Infometionボタンの更新する
		/// </summary>
		/// <param name="pickUpEquipmentInformationViewModel">Pickup装備品の情報</param>
		private void SetInformationButton(IPickUpEquipmentInformationViewModel pickUpEquipmentInformationViewModel)
		{
			// The click handler is rebound on each update so that it calls OnClickInfometionButton
			// on the equipment now shown.
			_infomationButtonDisposable?.Dispose();
			_infomationButtonDisposable = _infomationButton
				.OnClickAsObservable(30)
				.Subscribe(_ =>
				{
					pickUpEquipmentInformationViewModel.OnClickInfometionButton();
				})
				.AddTo(this);
		}

		/// <summary>
		/// 装備品の更新と同時に動くフェードアウトアニメーションの切り替え
		/// </summary>
		/// <param name="isSlideNext">装備品の進退判定</param>
		/// <returns>フェードアウトの完了通知</returns>
		public IObservable<Unit> FadeOutIfNeed(bool isSlideNext)
		{
			// 初回ガチャ時には、装備品情報の更新処理のみ
			if (this._currentDisplayEquipmentImage == null)
			{
				// No image has been shown yet, so the update proceeds at once.
				return Observable.ReturnUnit();
			}

			// 表示されていない装備品画像は破棄するのみ
			if (!this._currentDisplayEquipmentImage.gameObject.activeSelf)
			{
				// An inactive clone never finished loading, so it is only destroyed, with no
				// animation.
				Destroy(this._currentDisplayEquipmentImage.gameObject);
				return Observable.ReturnUnit();
			}

			// ガチャの結果画面ではない場合は、フェードイン・フェードアウトは不要
			if (!base.transform.parent.gameObject.activeSelf)
			{
				// When the parent is inactive, the update happens at once without a slide-out.
				return Observable.ReturnUnit();
			}
			// Going next slides the old image out to the left and going back slides it out to the
			// right.
			var stateName = isSlideNext ? SLIDE_OUT_LEFT_ANIMATION : SLIDE_OUT_RIGHT_ANIMATION;

			return PlayAnimationAsObservable(_currentDisplayEquipmentImage, stateName);
		}

		/// <summary>
		/// Imageにアニメーションを再生させる
		/// </summary>
		/// <param name="image">アニメーションさせるImage</param>
		/// <param name="stateName">アニメーション名</param>
		/// <returns>コルーチンの実行</returns>
		private IObservable < Unit > PlayAnimationAsObservable(Image image, string stateName)
		{
			// キャンセルを実施
			_animationCancelable?.Dispose();
			// Disposing the previous BooleanDisposable cancels the token that the earlier
			// animation holds, so two animations never compete on the same view.
			_animationCancelable = new BooleanDisposable();
			var cancel = new CancellationToken(_animationCancelable);

			// The object is activated before its Animator is fetched and played.
			image.gameObject.SetActive(true);
			var animator = image.GetComponent<Animator>();

			// Cancellation comes from the token tied to _animationCancelable, not from the one
			// that FromCoroutine supplies.
			return Observable.FromCoroutine((CancellationToken _) => animator.PlayAsync(stateName, cancel));
		}

		/// <summary>
		/// スワイプ方向に応じて装備品をスライドさせる
		/// </summary>
		/// <param name="swipeDir">スワイプ方向</param>
		public void OnSwipe(Vector2 swipeDir)
		{
			// A positive x (a swipe to the right) goes to the previous item and a negative x goes
			// to the next; an x of zero does nothing. This needs Bind to have set a model.
			if (swipeDir.x > 0)
			{
				_viewModel.Value.OnClickPrev();
			}
			if (swipeDir.x < 0)
			{
				_viewModel.Value.OnClickNext();
			}
		}

		/// <summary>
		/// Where skips the initial null value of the property, so Initialize runs only once a model
		/// exists.
		/// </summary>
		private void Start()
		{
			// ガチャ結果MVVMのViewModel注入タイミング監視
			_viewModel
				.Where(x => x != null)
				.Subscribe(Initialize)
				.AddTo(this);
		}
	}
}
