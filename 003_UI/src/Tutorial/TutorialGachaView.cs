/*
 * Reports when the page's entry animation ends and forwards character fades. Bind checks the
 * animator on each animator move and calls NotifyPageAnimationFinished once, the first time layer
 * 0 is in the state named Idle. The fade methods delegate to the character view.
 */
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Parts;
using UnityEngine;
using UniRx;
using UniRx.Triggers;

namespace Tutorial
{
    public class TutorialGachaView : MonoBehaviour
    {
        [SerializeField]
        private Animator _animator;

        [SerializeField]
        private TutorialMypageCharacterView _characterView;

        private ITutorialViewModel _viewModel;

        public void Bind(ITutorialViewModel viewModel)
        {
            _viewModel = viewModel;
            
            _animator
                .OnAnimatorMoveAsObservable()
                .Select(_ => _animator.GetCurrentAnimatorStateInfo(0))
                .Where(info => info.IsName("Idle"))
                .First()
                .Subscribe(_ => { viewModel.NotifyPageAnimationFinished(); })
                .AddTo(this);
        }

        public void CharacterFadeInAnimation()
        {
            _characterView.FadeIn();
        }

        public void CharacterFadeOutAnimation()
        {
            _characterView.FadeOut();
        }
    }
}
