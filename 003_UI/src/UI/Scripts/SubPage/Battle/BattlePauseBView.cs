/*
 * Drives a second battle pause popup that, besides resume, retire and config buttons, shows three
 * achievement conditions with their cleared stars, the drop counts gathered so far and their
 * icons. Bind stores the view model in a reactive property. Start subscribes to it, and each
 * non-null value runs Initialize, which starts the image loads, fills the texts from the model and
 * forwards button and back-filter taps to it. Awake hides the object, so Start, and therefore
 * Initialize, runs only after something activates the object, such as Open. Retire here goes
 * straight to the view model, with no confirm popup in between.
 */
using System;
using System.Collections;
using BattleStage.Scripts.Domain.Item;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Battle;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using UI.Scripts.PageTransitions.Battle;

namespace UI.Scripts.SubPage.Battle
{
    public class BattlePauseBView : Parts.Popup
    {
        /// <summary> サブページ開閉アニメーション状態名 </summary>
        private const string SUBPAGE_POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";

        /// <summary> サブページ開閉アニメーション状態名 </summary>
        private const string SUBPAGE_POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        [SerializeField]
        private Animator _animator;

        [SerializeField]
        private Button _closeButton;

        [SerializeField]
        private Image _manaDiagramImage;

        [SerializeField]
        private Image _achieveClearStar1;

        [SerializeField]
        private Text _achieveConditionText1;

        [SerializeField]
        private Image _achieveClearStar2;

        [SerializeField]
        private Text _achieveConditionText2;

        [SerializeField]
        private Image _achieveClearStar3;

        [SerializeField]
        private Text _achieveConditionText3;

        [SerializeField]
        private Text _dropANumberText;

        [SerializeField]
        private Image _dropAImage;

        [SerializeField]
        private Text _dropBNumberText;

        [SerializeField]
        private Image _dropBImage;

        [SerializeField]
        private Text _dropCNumberText;

        [SerializeField]
        private Image _dropCImage;

        [SerializeField]
        private Text _dropDNumberText;

        [SerializeField]
        private Image _dropDImage;

        [SerializeField]
        private Text _dropGoldNumberText;

        [SerializeField]
        private Image _goldImage;

        [SerializeField]
        private Button _retireButton;

        [SerializeField]
        private Button _keepButton;

        [SerializeField]
        private Button _configButton;

        /// <summary>
        /// Starts null; Start's subscription ignores null, so the popup stays unwired until Bind
        /// gives it a model.
        /// </summary>
        private readonly ReactiveProperty<IBattlePauseBViewModel> _viewModel =
            new ReactiveProperty<IBattlePauseBViewModel>();

        public void Bind(IBattlePauseBViewModel viewModel)
        {
            _viewModel.Value = viewModel;
        }

        /// <summary>
        /// Every call adds a fresh set of button and back-filter subscriptions and restarts all
        /// image loads.
        /// </summary>
        private void Initialize(IBattlePauseBViewModel viewModel)
        {
            LoadImages();

            // Stars toggle only the Image component's enabled flag, while the condition names are
            // always written, so an unmet condition still shows its text.
            _achieveClearStar1.enabled = viewModel.FirstAchievement.IsAchieved;
            _achieveConditionText1.text = viewModel.FirstAchievement.Name;
            _achieveClearStar2.enabled = viewModel.SecondAchievement.IsAchieved;
            _achieveConditionText2.text = viewModel.SecondAchievement.Name;
            _achieveClearStar3.enabled = viewModel.ThirdAchievement.IsAchieved;
            _achieveConditionText3.text = viewModel.ThirdAchievement.Name;

            // The four drop counts map A to D in the same order that LoadImages loads the Rainbow,
            // Red, Green and Blue crystal icons.
            _dropANumberText.text = viewModel.ItemAmountViewModel.AcquiredDropA.ToString();
            _dropBNumberText.text = viewModel.ItemAmountViewModel.AcquiredDropB.ToString();
            _dropCNumberText.text = viewModel.ItemAmountViewModel.AcquiredDropC.ToString();
            _dropDNumberText.text = viewModel.ItemAmountViewModel.AcquiredDropD.ToString();
            _dropGoldNumberText.text = viewModel.ItemAmountViewModel.AcquiredGold.ToString();

            // Retire is forwarded directly; this view opens no confirm popup for it.
            _retireButton.OnClickAsObservable()
                .Subscribe(_ => { viewModel.OnClickRetireButton(); })
                .AddTo(this);

            // Keep and close are merged and share the resume call.
            Observable.Merge(
                    _keepButton.OnClickAsObservable(),
                    _closeButton.OnClickAsObservable()
                )
                .Subscribe(_ => { viewModel.OnClickResumeButton(); })
                .AddTo(this);

            _configButton.OnClickAsObservable()
                .Subscribe(_ => { viewModel.OnClickConfigButton(); })
                .AddTo(this);

            // Only the first back-filter tap made while this screen's transition is current is
            // taken, and it resumes.
            PopupController.Instance
                .OnClickBackFilter
                .Where(x => PopupController.Instance.CurrentPopupTransition is BattlePauseBTransition)
                .First()
                .Subscribe(_ => { viewModel.OnClickResumeButton(); })
                .AddTo(this);
        }

        /// <summary>
        /// Starts five separate loads. Each success sets its sprite and shows that object, and each
        /// error hides only that object, so one failed icon leaves the others as they are.
        /// </summary>
        private void LoadImages()
        {
            // The same mana diagram handling as the other pause view: a failed load hides the
            // diagram.
            HelpImageLoader.LoadManaDiagram()
                .Subscribe(sprite =>
                    {
                        _manaDiagramImage.sprite = sprite;
                        _manaDiagramImage.gameObject.SetActive(true);
                    },
                    ex => { _manaDiagramImage.gameObject.SetActive(false); });

            CommonIconLoader.LoadDropCrystalIcon(DropItemRarity.Rainbow)
                .Subscribe(x =>
                    {
                        _dropAImage.sprite = x;
                        _dropAImage.gameObject.SetActive(true);
                    },
                    ex => { _dropAImage.gameObject.SetActive(false); });

            CommonIconLoader.LoadDropCrystalIcon(DropItemRarity.Red)
                .Subscribe(x =>
                    {
                        _dropBImage.sprite = x;
                        _dropBImage.gameObject.SetActive(true);
                    },
                    ex => { _dropBImage.gameObject.SetActive(false); });

            CommonIconLoader.LoadDropCrystalIcon(DropItemRarity.Green)
                .Subscribe(x =>
                    {
                        _dropCImage.sprite = x;
                        _dropCImage.gameObject.SetActive(true);
                    },
                    ex => { _dropCImage.gameObject.SetActive(false); });

            CommonIconLoader.LoadDropCrystalIcon(DropItemRarity.Blue)
                .Subscribe(x =>
                    {
                        _dropDImage.sprite = x;
                        _dropDImage.gameObject.SetActive(true);
                    },
                    ex => { _dropDImage.gameObject.SetActive(false); });

            // Gold uses its own loader rather than a crystal rarity.
            CommonIconLoader.LoadGoldIcon()
                .Subscribe(x =>
                    {
                        _goldImage.sprite = x;
                        _goldImage.gameObject.SetActive(true);
                    },
                    ex => { _goldImage.gameObject.SetActive(false); });
        }

        /// <summary>
        /// Activates the object before playing the open state; this also lets Start run the first
        /// time, which wires up the bound view model.
        /// </summary>
        public override IEnumerator Open()
        {
            gameObject.SetActive(true);
            yield return _animator.PlayAsync(SUBPAGE_POPUP_ANIMATION_OPEN);
        }

        /// <summary>
        /// Hides the object only after the close state's PlayAsync has been yielded, so the
        /// animation is not cut off.
        /// </summary>
        public override IEnumerator Close()
        {
            yield return _animator.PlayAsync(SUBPAGE_POPUP_ANIMATION_CLOSE);
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Hiding here makes the popup start invisible. Because Start waits for the object to be
        /// active, the view model wiring also waits until the popup is first shown.
        /// </summary>
        private void Awake()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Null is filtered out, so the property's initial empty value never reaches Initialize.
        /// </summary>
        private void Start()
        {
            _viewModel
                .Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
        }
    }
}
