/*
 * Popup sub page whose Open and Close coroutines play the matching animator state and wait for it
 * to finish. Bind subscribes to the close button, so that a click starts the Close coroutine on
 * this component.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UI.Scripts.Parts;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.PageViewModels.Popup.SubPage
{
    public class CharacterDetailBattleVersionViewModel : Parts.Popup
    {
        [SerializeField] private Button _closeButton;
        [SerializeField] public Animator _subpageOpenCloseAnimation;
        private const string SUBPAGE_POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        private const string SUBPAGE_POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        public IObservable<Unit> OnClickCloseButton()
        {
            return _closeButton.OnClickAsObservable();
        }
        
        public void Bind(int characterResourceID)
        {
            OnClickCloseButton()
                .Subscribe(_ => { StartCoroutine(Close());});
        }

        public override IEnumerator Open()
        {
            yield return _subpageOpenCloseAnimation.PlayAsync(SUBPAGE_POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close()
        {
            yield return _subpageOpenCloseAnimation.PlayAsync(SUBPAGE_POPUP_ANIMATION_CLOSE);
        }
    }
}
