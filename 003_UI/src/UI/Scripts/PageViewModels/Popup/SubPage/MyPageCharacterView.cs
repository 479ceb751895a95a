/*
 * Shows the my-page character and its voice lines. Bind resets the idle timer and replaces any
 * child with a fresh MyPageCharacterNodeView built from the view model's model. It also subscribes
 * clicks so each click plays an animation and a normal talk. Update measures the time since the
 * last ResetWaitingTime call; once it reaches _timeToWaitForClick minutes, it resets the timer and
 * plays the leave talk. Every talk stops the current voice first. The fade animations wait for the
 * character node to exist, so they can be requested before Bind.
 */
using System;
using System.Collections;
using UI.Scripts.Common;
using UI.Scripts.Parts.MyPage;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.Settings.Sound;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using Program.Scripts.Domains;
using Program.Scripts.Utils;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.PageViewModels.Popup.SubPage
{
    /// <summary>
    /// マイページ_キャラVIEW
    /// </summary>
    class MyPageCharacterView : MonoBehaviour
    {
        [SerializeField]
        InputActionEventTrigger _characterInputActionEventTrigger;

        [SerializeField]
        MyPageCharacterNodeView _view;

        /// <summary>
        /// 放置時間
        /// </summary> 
        [SerializeField]
        private float _timeToWaitForClick = 5;
        /// <summary>
        /// Seconds elapsed since _timeClicked, recomputed every Update.
        /// </summary>
        private ReactiveProperty<float> _waitedTime = new ReactiveProperty<float>(0);
        /// <summary>
        /// Time.time at the last ResetWaitingTime call; the base from which _waitedTime is
        /// measured.
        /// </summary>
        private ReactiveProperty<float> _timeClicked = new ReactiveProperty<float>(0);

        private MyPageCharacterViewModel _myPageCharacterViewModel;
        private IDisposable _iDisposableForInputActionEvent;

        /// <summary>
        /// _timeToWaitForClick is in minutes, and this converts it to seconds; for example, the
        /// default 5 becomes 300 seconds.
        /// </summary>
        private const float SECONDS_IN_MINUTE = 60.0f;
        private MyPageCharacterNodeView _characterView;

        /// <summary>
        /// While this is true, Update skips idle counting until ResetWaitingTime is called again
        /// with false.
        /// </summary>
        private bool _isStopCounting;

        /// <summary>
        /// Each click is mapped to false. This is a separate subscription from the one
        /// CharacterInit creates.
        /// </summary>
        public UniRx.IObservable<bool> CharacterInputAsObservable {
            get { return _characterInputActionEventTrigger
                .OnInputActionAsObservable(InputActionType.Click)
                .Select(_=> false); }
        }

        private void Update()
        {
            // No counting happens before Bind has set the view model.
            if (_myPageCharacterViewModel == null || _isStopCounting)
            {
                return;
            }
            _waitedTime.Value = Time.time - _timeClicked.Value;
            // With the default 5, a reset at Time.time 10 triggers the leave voice at 310 or
            // later. The reset inside restarts the count, so the leave voice doesn't fire again on
            // every frame.
            if (_waitedTime.Value >= _timeToWaitForClick * SECONDS_IN_MINUTE)
            {
                ResetWaitingTime();
                OnPlayLeaveVoice(_characterView);
            }
        }

        /// <summary>
        /// 放置時間再設定
        /// </summary>
        public void ResetWaitingTime(bool isStopCounting = false)
        {
            // Passing true pauses idle counting until the next call with the default false.
            _isStopCounting = isStopCounting;
            _waitedTime.Value = 0;
            _timeClicked.Value = Time.time;
        }

        /// <summary>
        /// Can be called again: the old node is destroyed, and CharacterInit replaces the previous
        /// click subscription.
        /// </summary>
        public void Bind(MyPageCharacterViewModel model)
        {
            ResetWaitingTime();
            _myPageCharacterViewModel = model;
            CreateCharacterNode(model.MyPageCharacterModel);

            CharacterInit();
        }

        private void CharacterInit()
        {
            // Disposing the earlier subscription keeps rebinding from stacking click handlers.
            _iDisposableForInputActionEvent?.Dispose();
            _iDisposableForInputActionEvent = _characterInputActionEventTrigger
                .OnInputActionAsObservable(InputActionType.Click)
                .Subscribe(_ =>
                {
                    // Clicks during a running animation are ignored entirely, voice included.
                    if (!_characterView.IsPlayingAnimation)
                    {
                        StartCoroutine(_characterView.MyPageCharacterAnimation());
                        OnPlayVoice();
                    }
                })
                .AddTo(this);
        }


        public void OnPlayVoice(bool isFirstVoice = false)
        {
            if (_characterView == null)
            {
                return;
            }

            VoiceStop();

            // Only the first voice prefers the event talk, falling back to the normal talk when
            // there is none. Later voices always use the normal talk.
            var talk =
                isFirstVoice
                    ? (_characterView.GetEventTalk() != null ? _characterView.GetEventTalk() : _characterView.GetNormalTalk())
                    : _characterView.GetNormalTalk();

            if(talk == null)
            {
                Debug.LogError("NormalTalkが見つかりませんでした");
                return;
            }

            _characterView.UpdateView(talk);
        }

        private void OnPlayLeaveVoice(MyPageCharacterNodeView view)
        {
            VoiceStop();
            StartCoroutine(view.MyPageCharacterAnimation());

            view.UpdateView(view.GetLeaveTalk());
        }

        /// <summary>
        /// キャラノード生成
        /// </summary>
        private void CreateCharacterNode(MyPageCharacterModel myPageCharacterModel)
        {
            // Clearing the children first leaves exactly one character node under this transform.
            transform.DestroyChildren();

            var myPageCharacterNodeView = Instantiate(_view, this.transform, false);
            _characterView = myPageCharacterNodeView.GetComponent<MyPageCharacterNodeView>();

            _characterView.InitView(myPageCharacterModel);
        }

        /// <summary>
        /// ボイス終了
        /// </summary>
        private void VoiceStop()
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.StopVoice();
        }

        public void PlayMyPageCharacterFadeInAnimation()
        {
            Observable.FromCoroutine(DoPlayMyPageCharacterFadeInAnimation)
                .Subscribe();
        }

        private IEnumerator DoPlayMyPageCharacterFadeInAnimation()
        {
            // Waits for CreateCharacterNode to run, so a fade requested before Bind still plays
            // once the node exists.
            yield return new WaitUntil(() => (_characterView != null));
            yield return _characterView.MyPageCharacterFadeInAnimation();
        }

        public void PlayMyPageCharacterFadeOutAnimation()
        {
            Observable.FromCoroutine(DoPlayMyPageCharacterFadeOutAnimation)
                .Subscribe();
        }

        private IEnumerator DoPlayMyPageCharacterFadeOutAnimation()
        {
            yield return new WaitUntil(() => (_characterView != null));
            yield return _characterView.MyPageCharacterFadeOutAnimation();
        }
    }
}
