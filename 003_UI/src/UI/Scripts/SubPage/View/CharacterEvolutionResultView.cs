/*
 * Shows the result of a character's evolution as a popup. After a view model is bound, it loads
 * the full character art and one icon per material slot, lights the grade stars already earned,
 * and remembers which star is the new one. Bind stores the view model in a reactive property, and
 * the subscription made in Start runs Initialize for each new non-null value; Initialize also
 * fetches the Animator that Open and Close rely on. Skip lights and animates the new star and
 * jumps the Animator to Waiting, and an animator-move watcher hides the Skip button once that
 * state is reached.
 */
#pragma warning disable CS0108
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.Utils;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.View
{
    public class CharacterEvolutionResultView : Parts.Popup
    {
        private const string PAGEIN_ANIMATION_NAME = "UnitEvolutionResult_PageIn";
        private const string WAITING_ANIMATION_NAME = "UnitEvolutionResult_Waiting";
        private const string CLOSE_ANIMATION_NAME = "UnitEvolutionResult_Close";
        private const int BASE_LAYER_NUMBER = 0;

        /// <summary>
        /// The star count is the grade minus GRADE_OFFSET, and grades above MAXIMUM_GRADE count as
        /// MAXIMUM_GRADE.
        /// </summary>
        private const int MAXIMUM_GRADE = 7;
        private const int GRADE_OFFSET = 2;
        /// <summary>
        /// Equals the number of stars shown at start, so it points at the first star still hidden,
        /// which OnUpdateGrade lights.
        /// </summary>
        private int _animateGradeIndex;

        [SerializeField]
        [Header("キャラクター立ち絵1")]
        private Image _characterImage0;

        [SerializeField]
        [Header("キャラクター立ち絵2(Buler用)")]
        private Image _characterImage1;

        [SerializeField]
        [Header("グレード星アイコンNodeのリスト")]
        private List<NodeFactory> _gradeStarIconList;

        [SerializeField]
        [Header("素材サムネイルイメージのリスト")]
        private List<Image> _materialThumbnailImageList;

        [SerializeField]
        [Header("OKボタン")]
        private Button _okButton;
        
        [SerializeField]
        [Header("Skipボタン")]
        private Button _skipButton;

        [SerializeField]
        [Header("カスタムシェーダー")]
        private Material _CustomBloomOutline;
        
        private Animator _animator;

        private readonly ReactiveProperty<ICharacterEvolutionResultViewModel> _viewModel =
            new ReactiveProperty<ICharacterEvolutionResultViewModel>();

        public void Bind([NotNull] ICharacterEvolutionResultViewModel viewModel)
        {
            _viewModel.Value = viewModel;
        }

        private void Initialize(ICharacterEvolutionResultViewModel viewModel)
        {
            // _animator is assigned only here, so Open and Close depend on a view model having
            // been bound and processed first.
            _animator = GetComponent<Animator>();
            InitializeEvolutionResultView(viewModel);

            // OK only notifies the view model; this class plays no animation and closes no popups
            // for it.
            _okButton
                .OnClickAsObservable(30)
                .Subscribe(_ =>viewModel.OnClickOkButton())
                .AddTo(this);

            _skipButton
                .OnClickAsObservable(30)
                .Subscribe(_ => OnClickSkipButton())
                .AddTo(this);

            _animator
                .OnAnimatorMoveAsObservable()
                .Where(_ => _animator.GetCurrentAnimatorStateInfo(BASE_LAYER_NUMBER).IsName(WAITING_ANIMATION_NAME))
                .Subscribe(_ => _skipButton.gameObject.SetActive(false))
                .AddTo(this);
        }

        private void InitializeEvolutionResultView(ICharacterEvolutionResultViewModel viewModel)
        {
            LoadImages(viewModel);

            // For grade 5 this gives 3: stars 0 to 2 are shown now, and star 3 is the one animated
            // later.
            _animateGradeIndex = AdjustGradeForIndex(viewModel.EvolutionResultGrade);

            ShowExEvolutionGradeIcon(viewModel.EvolutionResultGrade);
        }

        private void LoadImages(ICharacterEvolutionResultViewModel viewModel)
        {
            MyPageCharacterImageLoader
                .LoadWholeCharacter(viewModel.CharacterResourceID)
                .Subscribe(sprite =>
                {
                        _characterImage0.sprite = sprite.SetMeshType(SpriteMeshType.FullRect);
                        _characterImage0.gameObject.SetActive(true);
                        
                        _characterImage1.sprite = sprite;
                        _characterImage1.gameObject.SetActive(true);
                    }
                )
                .AddTo(this);
            
            // IDs are capped at the slot count and paired with their position, so the i-th ID
            // fills the i-th slot; duplicates are not removed and each takes its own slot.
            foreach (var (id, index) in viewModel.EvolutionMaterialsResourceIDList
                .Take(_materialThumbnailImageList.Count)
                .Select((id, index) => (id, index)))
            {
                LoadMaterialImage(index, id);
            }
        }

        private void LoadMaterialImage(int index, string evolutionMaterialResourceID)
        {
            CommonIconLoader.LoadEvolutionItemIcon(evolutionMaterialResourceID)
                .Subscribe(
                    sprite =>
                    {
                        _materialThumbnailImageList[index].sprite = sprite;
                        // Only the slot's parent is activated; the Image's own GameObject keeps
                        // its current state.
                        _materialThumbnailImageList[index].transform.parent.gameObject.SetActive(true);
                    }
                )
                .AddTo(this);
        }

        private void ShowExEvolutionGradeIcon(int evolutionGrade)
        {
            // Shows the first n star nodes, where n is the adjusted grade; a grade below
            // GRADE_OFFSET gives a negative count, which GetRange rejects with an exception.
            _gradeStarIconList.GetRange(0, AdjustGradeForIndex(evolutionGrade)).ForEach(x =>
            {
                x.SetActive(true);
                x.Instance.gameObject.SetActive(true);
            });
        }

        private int AdjustGradeForIndex(int grade)
        {
            // Grade 4 gives min(2, 5) = 2, and grade 9 gives min(7, 5) = 5.
            return System.Math.Min(grade - GRADE_OFFSET, MAXIMUM_GRADE - GRADE_OFFSET);
        }
        
        private void OnUpdateGrade()
        {
            // For a capped grade the index is 5, so the star list needs at least six entries.
            _gradeStarIconList[_animateGradeIndex].SetActive(true);
            _gradeStarIconList[_animateGradeIndex].Instance.GetComponent<EvolutionResultStarImage>().PlayAnimation();
        }

        private void OnClickSkipButton()
        {
            // The new star is lit before the jump to Waiting, so it is already showing when the
            // wait state starts.
            OnUpdateGrade();
            _animator.Play(WAITING_ANIMATION_NAME);
        }
        
        public void PlayBeforeEvolutionJingle()
        {
            SoundPlayer.Instance.PlayJingle(JingleType.CharaEvolutionBefore);
        }

        public void PlayAddStarJingle()
        {
            SoundPlayer.Instance.PlayJingle(JingleType.CharaEvolutionAfter);
        }

        public override IEnumerator Open()
        {
            // Waits one frame and then plays page-in; _animator must be set by then, which
            // requires a bound view model.
            yield return null;
            _animator.Play(PAGEIN_ANIMATION_NAME);
        }

        public override IEnumerator Close()
        {
            // Only waits for the close state to finish; the GameObject stays active afterwards.
            yield return _animator.PlayAsync(CLOSE_ANIMATION_NAME);
        }

        private void Start()
        {
            _viewModel
                .Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
            
            PopupController.Instance.ChangeFilterColor(new Color(0, 0, 0, 0));

            _characterImage0.material = _CustomBloomOutline;
        }
    }
}
