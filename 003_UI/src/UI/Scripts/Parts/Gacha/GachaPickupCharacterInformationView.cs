/*
 * Displays the currently selected pickup character from a list view model and lets the user page
 * through the list. Prev/next buttons and horizontal swipes only notify the list view model. The
 * view model answers by pushing a new selection into SelectedPickupCharacterViewModel. Each new
 * selection first waits for the current character node to slide out, if one is visible. It then
 * replaces the node with a fresh instance, rewires the information button and reloads the status
 * icons and texts. Every subscription is stored and disposed before it is recreated, so rebinding
 * or reselecting replaces handlers instead of stacking them.
 */
using System;
using BattleStage.Scripts.Domain.BattleUnit;
using DG.Tweening;
using Program.Scripts.Extensions;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Gacha;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Gacha
{
    public class GachaPickupCharacterInformationView : MonoBehaviour
    {
        /// <summary>
        /// The character node instance created for the latest selection. FadeOutIfNeed reads it to
        /// decide whether an outgoing animation is needed.
        /// </summary>
        GachaPickupCharacterNodeView _currentCharacterNodeView;
        readonly ReactiveProperty<IGachaPickupCharacterInformationListViewModel> _viewModel = new ReactiveProperty<IGachaPickupCharacterInformationListViewModel>();

        [SerializeField, Header("PickUpアイコン")]
        Image _gachaIconImage;

        [SerializeField, Header("スライドボタン：退アイコン")]
        Button _previousImageButton;
        [SerializeField, Header("スライドボタン：進アイコン")]
        Button _nextImageButton;
        [SerializeField, Header("インフォメーションアイコン")]
        Button _infomationButton;

        [SerializeField, Header("キャラクター画像Node")]
        GameObject _pageInnerCharacterImageNode;
        [SerializeField, Header("キャラクター画像View")]
        GachaPickupCharacterNodeView _characterBaseView;

        [SerializeField, Header("ユニットタイプアイコン")]
        Image _characterTypeImage;
        [SerializeField, Header("キャラクターグレードアイコン")]
        Image _commonGradeImage;
        [SerializeField, Header("キャラクター属性アイコン")]
        Image _characterElementImage;
        [SerializeField, Header("キャラクター属性名")]
        Text _characterElementText;
        [SerializeField, Header("冠名")]
        Text _crownNameText;
        [SerializeField, Header("キャラクター名")]
        Text _charaNameText;

        [SerializeField, Header("時間でスライドさせる間隔(秒)")]
        float _slideInterval;

        CompositeDisposable _iconsDisposable;
        IDisposable _infomationButtonDisposable;
        IDisposable _fadeOutDisposable;
        IDisposable _selectedViewModelDisposable;

        IDisposable _clickPrevDisposable;
        IDisposable _clickNextDisposable;

        /// <summary>
        /// When the list has a single pickup, both paging buttons are hidden. Swipes still call the
        /// view model through OnSwipe.
        /// </summary>
        public void Bind(IGachaPickupCharacterInformationListViewModel gachaPickupCharacterInformationListViewModel)
        {
            _viewModel.Value = gachaPickupCharacterInformationListViewModel;
            //NOTE: 進む戻るボタンの設定
            _nextImageButton.gameObject.SetActive(!gachaPickupCharacterInformationListViewModel.IsSinglePickup);
            _previousImageButton.gameObject.SetActive(!gachaPickupCharacterInformationListViewModel.IsSinglePickup);
        }
        
        /// <summary>
        /// Called from Start's subscription for each non-null view model. The earlier selection and
        /// button subscriptions are disposed first, so only the latest view model drives this view.
        /// </summary>
        void Initialize(IGachaPickupCharacterInformationListViewModel viewModel)
        {
            _selectedViewModelDisposable?.Dispose();
            _selectedViewModelDisposable = viewModel.SelectedPickupCharacterViewModel
                                               .Where(x => x != null)
                                               .Subscribe(UpdetePickUpCharacter)
                                               .AddTo(this);
            
            _clickPrevDisposable?.Dispose();
            _clickPrevDisposable = this._previousImageButton.OnClickAsObservable(30)
                                       .Subscribe(_ => viewModel.OnClickPrev())
                                       .AddTo(this);
            
            _clickNextDisposable?.Dispose();
            _clickNextDisposable = this._nextImageButton.OnClickAsObservable(30)
                                       .Subscribe(_ => viewModel.OnClickNext())
                                       .AddTo(this);
        }

        /// <summary>
        /// Disposing the pending fade first means a newer selection arriving mid-animation cancels
        /// the rebuild for the older one. Only the last selection gets drawn.
        /// </summary>
        void UpdetePickUpCharacter(IPickUpCharacterInformationViewModel pickUpCharacterInformationViewModel)
        {
            _fadeOutDisposable?.Dispose();
            _fadeOutDisposable = FadeOutIfNeed(pickUpCharacterInformationViewModel.IsSlideNext)
                               .Subscribe(_ =>
                                          {
                                              // The rebuild runs only after the fade observable
                                              // emits. Any error in the fade or the rebuild is
                                              // logged, and that selection is left undrawn.
                                              InitializeCharacterImage(pickUpCharacterInformationViewModel);
                                              InitInformationButton(pickUpCharacterInformationViewModel);
                                              SetCharacterStatus(pickUpCharacterInformationViewModel);
                                          },
                                          Debug.LogException)
                               .AddTo(this);
        }

        void InitializeCharacterImage(IPickUpCharacterInformationViewModel viewModel)
        {
            // The node is destroyed here only if it still exists and is active.
            if (_currentCharacterNodeView != null
                && _currentCharacterNodeView.gameObject
                && _currentCharacterNodeView.gameObject.activeSelf)
            {
                Destroy(_currentCharacterNodeView.gameObject);
            }

            _currentCharacterNodeView = null;
            // Clearing every child of the container also removes leftovers that the check above
            // skipped, such as inactive nodes. The container ends up holding only the new
            // instance.
            _pageInnerCharacterImageNode.transform.DestroyChildren();

            _currentCharacterNodeView = Instantiate(_characterBaseView, _pageInnerCharacterImageNode.transform, false);
            // The returned observable is not needed here, because the node subscribes to its own
            // image load internally.
            _currentCharacterNodeView.InitView(viewModel);
        }

        void SetCharacterStatus(IPickUpCharacterInformationViewModel pickUpCharacterInformationViewModel)
        {
            // Disposing the previous icon subscriptions stops a slow load for the earlier
            // character from overwriting the new icons. The new composite is tied to this
            // component's lifetime.
            _iconsDisposable?.Dispose();
            _iconsDisposable = new CompositeDisposable();
            _iconsDisposable.AddTo(this);

            // These icons are hidden before loading starts, so the previous character's icons do
            // not stay on screen during the load.
            _characterTypeImage.gameObject.SetActive(false);
            _commonGradeImage.gameObject.SetActive(false);
            _characterElementImage.gameObject.SetActive(false);

            GachaIconLoader.LoadPickupIcon().Subscribe(sprite =>
                                                       {
                                                           //Note: isPickupがfalseならPICKUPアイコンを非表示
                                                           _gachaIconImage.sprite = sprite;
                                                           // The pickup sprite is loaded on every selection,
                                                           // but it is shown only when IsPickUp is true.
                                                           _gachaIconImage.gameObject.SetActive(pickUpCharacterInformationViewModel.IsPickUp);
                                                       })
                .AddTo(_iconsDisposable);
            CommonIconLoader.LoadUnitTypeIconImage(pickUpCharacterInformationViewModel.Type).SubscribeToImage(_characterTypeImage).AddTo(_iconsDisposable);
            CommonGradeImageLoader.LoadGradeIconWithoutBG(pickUpCharacterInformationViewModel.Grade).SubscribeToImage(_commonGradeImage).AddTo(_iconsDisposable);
            CommonIconLoader.LoadManaIconImage(pickUpCharacterInformationViewModel.Element).SubscribeToImage(_characterElementImage).AddTo(_iconsDisposable);

            _crownNameText.text = pickUpCharacterInformationViewModel.CrownName;
            _charaNameText.text = pickUpCharacterInformationViewModel.CharacterName;

            _characterElementText.text = pickUpCharacterInformationViewModel.Element.ToDisplayName();
            _characterElementText.color = pickUpCharacterInformationViewModel.Element.ToColor();
        }

        /// <summary>
        /// The handler captures this specific character view model. It is replaced on each
        /// selection, so a click always targets the character on screen.
        /// </summary>
        void InitInformationButton(IPickUpCharacterInformationViewModel pickUpCharacterInformationViewModel)
        {
            _infomationButtonDisposable?.Dispose();
            _infomationButtonDisposable = _infomationButton.OnClickAsObservable(30)
                                                .Subscribe(_ => pickUpCharacterInformationViewModel.OnClickInfometionButton())
                                                .AddTo(this);
        }

        /// <summary>
        /// Completes at once, with no animation, when there is no node, the node is inactive, or
        /// this view's parent object is inactive. Otherwise Last() waits for the slide-out
        /// animation to finish and emits once, so the rebuild runs a single time.
        /// </summary>
        public IObservable<Unit> FadeOutIfNeed(bool isSlideNext)
        {
            var currentView = _currentCharacterNodeView;

            if (currentView == null)
            {
                return Observable.ReturnUnit();
            }
            else if (!currentView.gameObject.activeSelf)
            {
                return Observable.ReturnUnit();
            }
            else if (!transform.parent.gameObject.activeSelf)
            {
                return Observable.ReturnUnit();
            }
            else
            {
                return currentView.FadeOutAnimation(isSlideNext).Last();
            }
        }

        /// <summary>
        /// スワイプされた時のUIEdvent
        /// </summary>
        public void OnSwipe(Vector2 swipeDir)
        {
            // A rightward swipe (positive x) goes to the previous character and a leftward one to
            // the next. A purely vertical swipe (x = 0) does nothing.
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
        /// Same ordering as the banner view: a view model bound before Start is replayed to
        /// Initialize.
        /// </summary>
        void Start ()
        {
            _viewModel
                .Where (x => x != null)
                .Subscribe (Initialize)
                .AddTo (this);
        }
    }
    
}
