/*
 * Shows the two active skill buttons for one battle character, with its character icon on a plate.
 * Bind gives each skill its view model and loads the icon, hiding the plate if the load fails.
 * Show and Hide are coroutines that reparent and animate the group through an AnimatorController
 * created in Awake, while the remaining methods pass the two buttons' event streams through.
 */
using System;
using System.Collections;
using DG.Tweening;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Battle;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Battle
{
	public class ActiveSkillButtonGroupView : MonoBehaviour
	{
		[SerializeField]
		private Animator _showHideAnimator;
		
		[SerializeField]
        private ActiveSkillButtonView _skill1;

        [SerializeField]
        private ActiveSkillButtonView _skill2;

        [SerializeField]
        private Image _battlePlateImage;

        private AnimatorController _animatorController;

        public void Bind(IActiveSkillButtonGroupViewModel viewModel)
        {
            _skill1.Bind(viewModel.FirstActiveSkill);
            _skill2.Bind(viewModel.SecondActiveSkill);
            
            BattleResourceImageUnitLoader.LoadCharacterIcon(viewModel.ResourceID)
	            .Subscribe(sprite =>
	            {
		            _battlePlateImage.sprite = sprite;
		            _battlePlateImage.gameObject.SetActive(true);
	            }, ex =>
	            {
		            // A failed icon load hides the plate instead of letting the error propagate.
		            _battlePlateImage.gameObject.SetActive(false);
	            })
	            .AddTo(this);
        }

        public IEnumerator Show(GameObject target, bool isBattleStart = false)
        {
	        // Passing false keeps the local position, rotation and scale, so the group is laid out
	        // relative to target.
	        transform.SetParent(target.transform, false);
	        gameObject.SetActive(true);
	        _showHideAnimator.enabled = false;

	        // At battle start the group appears at once, with no join animation.
	        if (isBattleStart)
            {
	            yield break;
            }

	        yield return _animatorController.PlayAsObservable("BattleActiveSkillButtonGroup_SubJoin").StartAsCoroutine();
        }

        public IEnumerator Hide()
        {
	        // The group is deactivated only after the animation has finished.
	        yield return _animatorController.PlayAsObservable("BattleActiveSkillButtonGroup_Dead").StartAsCoroutine();
	        gameObject.SetActive(false);
        }
        
        public IObservable<Unit> OnClickReserveButtonSkill1()
        {
	        return _skill1.OnClickReserveButtonAsObservable();
        }

        public IObservable<Tuple<bool, Sprite>> OnUpdateTooltipViewStateSkill1()
        {
	        return _skill1.OnUpdateTooltipViewStateAsObservable();
        }

        public IObservable<Unit> OnClickReserveButtonSkill2()
        {
	        return _skill2.OnClickReserveButtonAsObservable();
        }
        
	    public IObservable<Tuple<bool, Sprite>> OnUpdateTooltipViewStateSkill2()
        {
	        return _skill2.OnUpdateTooltipViewStateAsObservable();
        }

        private void Awake()
        {
	        // AddTo ties the controller's disposal to this component's lifetime.
	        _animatorController = new AnimatorController(_showHideAnimator).AddTo(this);
        }
	}
}
