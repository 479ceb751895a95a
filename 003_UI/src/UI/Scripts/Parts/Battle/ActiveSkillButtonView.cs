using BattleStage.Scripts.Domain.BattleUnit.Skill;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Battle;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Battle
{
    /// <summary>
    /// One active skill button of a unit: tapping reserves the skill, holding it shows the skill's
    /// tooltip. It shows the skill's reservation order, recast turns, and whether it can be used.
    /// </summary>
    public class ActiveSkillButtonView : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        /// <summary>
        /// The skill's place in the reservation order; None when not reserved.
        /// </summary>
        public enum ReservedNumber
        {
            None = 0,
            First = 1,
            Second = 2,
            Third = 3,
        }

        [SerializeField] private Button _reserveButton;
        [SerializeField] private Image _skillIcon;
        [SerializeField] private Text _recastTurnText;
        [SerializeField] private GameObject _sealedMark;
        // One mark per reservation order, First first.
        [SerializeField] private GameObject[] _reservedNumberMarks;

        private readonly Subject<Tuple<bool, Sprite>> _onUpdateTooltipViewState = new Subject<Tuple<bool, Sprite>>();

        public void Bind(IActiveSkillButtonViewModel viewModel)
        {
            var loadIcon = viewModel.SkillType == SkillSlotIndex.Skill2
                ? BattleResourceImageUnitLoader.LoadSecondSkillIcon(viewModel.ResourceID)
                : BattleResourceImageUnitLoader.LoadFirstSkillIcon(viewModel.ResourceID);
            loadIcon.Subscribe(sprite => _skillIcon.sprite = sprite, ex => Debug.LogException(ex)).AddTo(this);

            viewModel.OnUpdateReservedNumberAsObservable.Subscribe(ShowReservedNumber).AddTo(this);
            viewModel.OnUpdateRecastTurnAsObservable
                .Subscribe(turn =>
                {
                    // The count is shown only while the skill is recasting.
                    _recastTurnText.gameObject.SetActive(turn > 0);
                    _recastTurnText.text = turn.ToString();
                })
                .AddTo(this);
            viewModel.OnUpdateUsableStateAsObservable.Subscribe(usable => _reserveButton.interactable = usable).AddTo(this);
            viewModel.OnUpdateSealedStateAsObservable.Subscribe(sealedState => _sealedMark.SetActive(sealedState)).AddTo(this);
        }

        public IObservable<Unit> OnClickReserveButtonAsObservable()
        {
            return _reserveButton.OnClickAsObservable();
        }

        /// <summary>
        /// True with the skill's icon while the button is held, false when it is let go.
        /// </summary>
        public IObservable<Tuple<bool, Sprite>> OnUpdateTooltipViewStateAsObservable()
        {
            return _onUpdateTooltipViewState;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            _onUpdateTooltipViewState.OnNext(Tuple.Create(true, _skillIcon.sprite));
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            _onUpdateTooltipViewState.OnNext(Tuple.Create(false, _skillIcon.sprite));
        }

        private void ShowReservedNumber(ReservedNumber reservedNumber)
        {
            for (var i = 0; i < _reservedNumberMarks.Length; i++)
            {
                _reservedNumberMarks[i].SetActive(i + 1 == (int)reservedNumber);
            }
        }
    }
}
