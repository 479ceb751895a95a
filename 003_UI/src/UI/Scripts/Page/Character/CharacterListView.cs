/*
 * Drives the character list screen. Bind stores the view model in a reactive property. Start
 * subscribes to that property, and once the value is non-null, Initialize connects the count and
 * sort-name texts, the thumbnail list, the sort and upgrade buttons and the order toggle to it.
 * ReactiveProperty replays its current value to new subscribers, so Bind can run before or after
 * Start. The category plate and chat button are set up directly in Bind, and Start also requests
 * the my-page BGM.
 */
using System.Linq;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Common;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Page.Character
{
    public class CharacterListView : MonoBehaviour
    {
        [SerializeField] private Button _enchanceButton;
        [SerializeField] private Button _evolutionButton;
        [SerializeField] private Button _breakLimitButton;

        [SerializeField] private Button _sortButton;

        [SerializeField] private Text _sortTypeText;

        [SerializeField] private Toggle _orderToggle;

        [SerializeField] private NodeFactory _slideListViewNode;

        [SerializeField] private NodeFactory _plusButtonViewNode;

        [SerializeField] private NodeFactory _chatButtonViewNode;

        [SerializeField] private Text _havingCharacterCount;

        [SerializeField] private Text _maxCharacterCount;
        
        [SerializeField] private NodeFactory _categoryPlate;

        /// <summary>
        /// Holds the bound view model. It starts as null, and the Where filter in Start ignores
        /// that value.
        /// </summary>
        private readonly ReactiveProperty<ICharacterListViewModel> _viewModel =
            new ReactiveProperty<ICharacterListViewModel>();

        /// <summary>
        /// Only the category plate and the chat button are set up here. Everything else waits for
        /// Start's subscription to _viewModel to run Initialize.
        /// </summary>
        public void Bind(ICharacterListViewModel viewModel)
        {
            _viewModel.Value = viewModel;
            _categoryPlate.Instance.GetComponent<CategoryPlateView>().Bind(viewModel.CategoryPlateViewModel);
            _chatButtonViewNode.Instance.SetActive(true);
        }

        /// <summary>
        /// Every subscription is tied to this component with AddTo, so it is disposed when the
        /// GameObject is destroyed.
        /// </summary>
        private void Initialize(ICharacterListViewModel viewModel)
        {
            viewModel.MaxCharacterCount.SubscribeToText(_maxCharacterCount).AddTo(this);

            viewModel.HavingCharacterCount.SubscribeToText(_havingCharacterCount).AddTo(this);

            viewModel.SortName.SubscribeToText(_sortTypeText).AddTo(this);

            viewModel.CharacterThumbnailList.Subscribe(characterList =>
            {
                var slideListDView = _slideListViewNode.Instance.GetComponent<SlideListDView>();
                // The whole thumbnail list is handed to the slide list view each time the view
                // model publishes a new one.
                slideListDView.UpdateCharacterList(characterList);
            }).AddTo(this);

            _sortButton.OnClickAsObservable(30)
                .Subscribe(_ => { viewModel.OnClickSortButton(); })
                .AddTo(this);

            _enchanceButton.OnClickAsObservable(30)
                .Subscribe(_ => { viewModel.OnClickEnchanceButton(); })
                .AddTo(this);

            _evolutionButton.OnClickAsObservable(30)
                .Subscribe(_ => { viewModel.OnClickEvolutionButton(); })
                .AddTo(this);

            _breakLimitButton.OnClickAsObservable(30)
                .Subscribe(_ => { viewModel.OnBreakLimitButton(); })
                .AddTo(this);

            // A checked toggle maps to Ascending and an unchecked one to Descending. After the
            // view model is told of the new order, the slide list is scrolled back to its top.
            _orderToggle.OnValueChangedAsObservable()
                .Select(isOn => isOn ? SortOrder.Ascending : SortOrder.Descending)
                .Subscribe(sortOrder =>
                {
                    viewModel.OnClickSortOrderToggle(sortOrder);
                    var slideListDView = _slideListViewNode.Instance.GetComponent<SlideListDView>();
                    slideListDView.ChangeScrollMoveTop();
                }).AddTo(this);

            // The plus button gets the view model's own PlusButtonViewModel, so its behaviour
            // comes from there and not from this view.
            var plusButtonViewNode = _plusButtonViewNode.Instance.GetComponent<PlusButtonView>();
            plusButtonViewNode.Bind(viewModel.PlusButtonViewModel);
        }

        private void Start()
        {
            _viewModel
                .Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);

            BgmSoundLoader
                .LoadMyPage()
                .Subscribe(audioClip =>
                {
                    // A null clip is skipped, so PlayBgm is never called with null.
                    if (audioClip == null)
                    {
                        return;
                    }

                    SoundPlayer.Instance.PlayBgm(audioClip);
                }).AddTo(this);
        }
    }
}
