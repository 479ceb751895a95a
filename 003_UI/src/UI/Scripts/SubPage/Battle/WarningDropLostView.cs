/*
 * Popup view that, once a view model is bound, shows the acquired gold and four drop-crystal
 * counts with their icons and wires its buttons: accept reports to the view model, while close and
 * reject ask PopupController to close the popup. Bind only stores the model in a reactive
 * property, and Start subscribes to it, so Initialize runs whether Bind is called before or after
 * Start. Each icon loads on its own, and its image is hidden if that load fails. Open and Close
 * play named animator states, and Close deactivates the GameObject once its animation ends.
 */
using System;
using System.Collections;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces;
using UI.Scripts.Interfaces.Battle;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.Battle 
{
    public class WarningDropLostView : Parts.Popup 
    {
        private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        [SerializeField, Header("アニメーション")]
        private Animator _popupAnimation;
        
        [SerializeField, Header("閉じるボタン")]
        private Button _closeButton;
        
        [SerializeField, Header("獲得ゴールドテキスト")]
        private Text _goldText;
        
        [SerializeField]
        private Image _goldImage;
        
        [SerializeField, Header("ドロップAテキスト")]
        private Text _dropAText;
        
        [SerializeField]
        private Image _dropAImage;
        
        [SerializeField, Header("ドロップBテキスト")]
        private Text _dropBText;
        
        [SerializeField]
        private Image _dropBImage;
        
        [SerializeField, Header("ドロップCテキスト")]
        private Text _dropCText;
        
        [SerializeField]
        private Image _dropCImage;
        
        [SerializeField, Header("ドロップDテキスト")]
        private Text _dropDText;
        
        [SerializeField]
        private Image _dropDImage;
        
        [SerializeField, Header("はいボタン")]
        private Button _acceptButton;
        
        [SerializeField, Header("いいえボタン")]
        private Button _rejectButton;
        
        /// <summary>
        /// Null until Bind is called. ReactiveProperty replays its current value to a new
        /// subscriber, so a model bound before Start still reaches Initialize. Setting the same
        /// instance again emits nothing, so Initialize does not run twice for it.
        /// </summary>
        private readonly ReactiveProperty<IWarningDropLostViewModel> _viewModel = new ReactiveProperty<IWarningDropLostViewModel>();

        public void Bind(IWarningDropLostViewModel viewModel)
        {
            _viewModel.Value = viewModel;
        }
        
        /// <summary>
        /// Order is icons, then counts, then the accept button. Close and reject are wired in Start
        /// instead, so they work even if no model is ever bound.
        /// </summary>
        private void Initialize(IWarningDropLostViewModel viewModel)
        {
            LoadImages();
            SetItemAmount(viewModel.ItemAmount);
            SubscribeButtons(viewModel);
        }
        
        private void LoadImages()
        {
            // Slots map to rarities in the order A to Rainbow, B to Red, C to Green and D to Blue.
            // Each image is shown only after its sprite arrives, and the error handler hides it,
            // so a failed load leaves that slot without an icon.
            CommonIconLoader.LoadDropCrystalIcon(BattleStage.Scripts.Domain.Item.DropItemRarity.Rainbow)
                .Subscribe(x =>
                    {
                        _dropAImage.sprite = x;
                        _dropAImage.gameObject.SetActive(true);
                    },
                    ex => _dropAImage.gameObject.SetActive(false));
            
            CommonIconLoader.LoadDropCrystalIcon(BattleStage.Scripts.Domain.Item.DropItemRarity.Red)
                .Subscribe(x =>
                    {
                        _dropBImage.sprite = x;
                        _dropBImage.gameObject.SetActive(true);
                    },
                    ex => _dropBImage.gameObject.SetActive(false));
            
            CommonIconLoader.LoadDropCrystalIcon(BattleStage.Scripts.Domain.Item.DropItemRarity.Green)
                .Subscribe(x =>
                    {
                        _dropCImage.sprite = x;
                        _dropCImage.gameObject.SetActive(true);
                    },
                    ex => _dropCImage.gameObject.SetActive(false));
            
            CommonIconLoader.LoadDropCrystalIcon(BattleStage.Scripts.Domain.Item.DropItemRarity.Blue)
                .Subscribe(x =>
                    {
                        _dropDImage.sprite = x;
                        _dropDImage.gameObject.SetActive(true);
                    },
                    ex => _dropDImage.gameObject.SetActive(false));
            
            // The gold icon follows the same pattern: the sprite is assigned and the image shown
            // on success, and the image is hidden on error.
            CommonIconLoader.LoadGoldIcon()
                .Subscribe(x =>
                    {
                        _goldImage.sprite = x;
                        _goldImage.gameObject.SetActive(true);
                    },
                    ex => _goldImage.gameObject.SetActive(false));
        }

        /// <summary>
        /// Counts are written with plain ToString, so 12 shows as "12" with no grouping. The A to D
        /// text slots line up with the icon slots filled in LoadImages.
        /// </summary>
        private void SetItemAmount(IAcquiredItemAmountViewModel viewModel)
        {
            _dropAText.text = viewModel.AcquiredDropA.ToString();
            _dropBText.text = viewModel.AcquiredDropB.ToString();
            _dropCText.text = viewModel.AcquiredDropC.ToString();
            _dropDText.text = viewModel.AcquiredDropD.ToString();
            _goldText.text = viewModel.AcquiredGold.ToString();
        }
        
        /// <summary>
        /// Only the accept button needs the model; its click calls OnClickAcceptButton on the model
        /// captured when Initialize ran.
        /// </summary>
        private void SubscribeButtons(IWarningDropLostViewModel viewModel)
        {
            _acceptButton.OnClickAsObservable().Subscribe(_ => 
            { 
                viewModel.OnClickAcceptButton();
            })
            .AddTo(this);
        }

        public override IEnumerator Open()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
        }
        
        /// <summary>
        /// The GameObject is turned off only after PlayAsync finishes, so the close animation stays
        /// visible while it plays.
        /// </summary>
        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);
            gameObject.SetActive(false);
        }

        private void Start()
        {
            _viewModel.Where(x => !(x is null)).Subscribe(Initialize)
                .AddTo(this);

            // Close and reject share one handler, because both only start closing the popup and
            // send nothing to the view model.
            Observable.Merge(
                    _closeButton.OnClickAsObservable(),
                    _rejectButton.OnClickAsObservable()
                ).Subscribe(_ =>
                {
                    PopupController.Instance.CloseStartAsCoroutine();
                })
                .AddTo(this);
        }
    }
}
