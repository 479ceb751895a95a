/*
 * Plays a paged conversation on one Animator. For each page it binds the base and character views
 * and raises each layer's Visible bool to open the page. Once every active layer reports Wait, a
 * click lowers the bools to close it. A shared stream scans the Animator's layers whenever it
 * raises OnAnimatorMove and emits a layer's record only when that layer's detected state changes;
 * the Wait bools, the voice and the click gate all read from this stream. Layers that would look
 * the same on the next page are marked inactive, so they stay shown across the page turn and the
 * open, close, wait and idle checks skip them. Bind must come before PlayMessages, and Start must
 * have run first because it builds the stream that PlayMessages listens to.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.MessageWindow;
using UI.Scripts.Parts;
using UI.Scripts.Sound;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UI.Scripts.SubPage.MessageWindow
{
    public class GenericMessageWindowView : Parts.Popup
    {
        [SerializeField]
        [Header("ベース制御用のView")]
        private MessageWindowBaseView _baseView;

        [SerializeField]
        [Header("左キャラクター制御用のView")]
        private MessageWindowCharacterView _leftCharacterView;

        [SerializeField]
        [Header("右キャラクター制御用のView")]
        private MessageWindowCharacterView _rightCharacterView;

        [SerializeField]
        [Header("中央キャラクター制御用のView")]
        private MessageWindowCharacterView _centerCharacterView;

        [SerializeField]
        [Header("ページ送り用クリックトリガー")]
        private ObservablePointerClickTrigger _pageNextClickTrigger;

        [SerializeField]
        [Header("メッセージウィンドーのAnimator")]
        private Animator _animation;

        /// <summary>
        /// Built in Start and shared, so every subscriber sees each layer transition exactly once.
        /// </summary>
        private IObservable<AnimationState> _animationStream;

        private IGenericMessageWindowViewModel _viewModel;
        /// <summary>
        /// The list index doubles as the Animator layer index in CreateAnimationStateStream, so the
        /// order here must match the Animator's layers. Each entry names that layer's Visible and
        /// Wait bool parameters.
        /// </summary>
        private List<AnimationState> _animationStates = new List<AnimationState>
        {
            new AnimationState(Layer.Background, "Background_Visible", "Background_State_Wait"),
            new AnimationState(Layer.CharacterLeft, "CharaImage_Left_Visible", "CharaImage_Left_State_Wait"),
            new AnimationState(Layer.CharacterRight, "CharaImage_Right_Visible", "CharaImage_Right_State_Wait"),
            new AnimationState(Layer.CharacterCenter, "CharaImage_Center_Visible", "CharaImage_Center_State_Wait"),
            new AnimationState(Layer.MessageWindow, "MessageWindow_Visible", "MessageWindow_State_Wait"),
            new AnimationState(Layer.CharacterName, "CharacterNameText_Visible", "CharacterNameText_State_Wait"),
            new AnimationState(Layer.MessageText, "MessageText_Visible", "MessageText_State_Wait"),
            new AnimationState(Layer.NextIcon, "NextMessageIcon_Visible", "NextMessageIcon_State_Wait"),
        };

        /// <summary>
        /// Set to -1 by Bind so that the first PlayNextMessage moves it to 0; it reaches the list
        /// count after the last page.
        /// </summary>
        private int _currentMessageIndex;
        /// <summary>
        /// Null once the index is at or past the end of the page list, which PlayNextMessage and
        /// PlayMessages treat as the end of playback.
        /// </summary>
        private IMessageWindowPageViewModel _currentMessageViewModel => _currentMessageIndex < _viewModel.PageViewModelList.Count ? _viewModel.PageViewModelList[_currentMessageIndex] : null;
        /// <summary>
        /// Null on the last page, which makes CreateIgnoreCloseAnimationStream keep no layer and
        /// close every one.
        /// </summary>
        private IMessageWindowPageViewModel _nextMessageViewModel => _currentMessageIndex + 1 < _viewModel.PageViewModelList.Count ? _viewModel.PageViewModelList[_currentMessageIndex + 1] : null;

        private const string VOICE_LABEL = "message-window-voice";
        /// <summary>
        /// Set when a clip starts and cleared only by StopVoice on close, so the voice stream stops
        /// passing requests until the page closes.
        /// </summary>
        private bool _isVoicePlaying;

        /// <summary>
        /// Member names must match the Animator state names, because detection compares each name
        /// with IsName.
        /// </summary>
        private enum State
        {
            Idle,
            Open,
            Wait,
            Close
        }

        private enum Layer
        {
            Background,
            CharacterLeft,
            CharacterRight,
            CharacterCenter,
            MessageWindow,
            CharacterName,
            MessageText,
            NextIcon
        }

        /// <summary>
        /// Mutable per-layer record, shared by the scanning stream and the open and close logic.
        /// </summary>
        private class AnimationState
        {
            /// <summary>
            /// Null until the layer's current Animator state first matches one of the State names.
            /// </summary>
            public State? State;
            public Layer Layer;
            /// <summary>
            /// When false, the Visible toggles leave this layer alone, and IsAllWaitState and
            /// IsAllIdleState ignore it.
            /// </summary>
            public bool Active;

            public string VisibleLabel { get; private set; }
            public string WaitLabel { get; private set; }

            public AnimationState(Layer layer, string visibleLabel, string waitLabel)
            {
                Active = true;
                Layer = layer;
                VisibleLabel = visibleLabel;
                WaitLabel = waitLabel;
            }
        }

        private void Start()
        {
            _animationStream = CreateAnimationStream();

            // Raises a layer's Wait bool when it enters Wait and lowers it when it enters any
            // other detected state.
            _animationStream.Subscribe(animationState =>
            {
                _animation.SetBool(animationState.WaitLabel, animationState.State == State.Wait);
            }).AddTo(this);

            CreatePlayVoiceStream(_animationStream)
                .Subscribe(PlayVoice)
                .AddTo(this);

            _pageNextClickTrigger.OnPointerClickAsObservable()
                .Where(_ =>
                {
                    // Clicks are ignored until every active layer is in Wait, so a click during
                    // the open animation cannot close the page.
                    return IsAllWaitState();
                })
                .Subscribe(_ =>
                {
                    CloseCurrentMessage();
                })
                .AddTo(this);
        }

        /// <summary>
        /// 毎フレーム呼ばれると、stateを更新する。
        /// </summary>
        private IObservable<AnimationState> CreateAnimationStream()
        {
            // Each OnAnimatorMove rescans all layers. Share matters because the scan writes the
            // detected state back into the records: a second, unshared subscriber would rerun the
            // scan, find no change and miss the transition.
            return _animation.OnAnimatorMoveAsObservable()
                .Select(_ => CreateAnimationLayerStream())
                .SelectMany(x => x)
                .Share();
        }

        private IObservable<AnimationState> CreateAnimationLayerStream()
        {
            // Walks layers 0 to Count-1 in list order and flattens each layer's zero or one
            // emission into one stream.
            return Observable.Range(0, _animationStates.Count)
                .Select(CreateAnimationStateStream)
                .SelectMany(x => x);
        }

        private IObservable<AnimationState> CreateAnimationStateStream(int layer)
        {
            // Tries each State value as a name against the layer's current Animator state; a layer
            // whose current state carries none of these names emits nothing.
            return Observable.Range(0, Enum.GetNames(typeof(State)).Length)
                .Cast<int, State>()
                .Where(state => _animation.GetCurrentAnimatorStateInfo(layer).IsName(state.ToString()))
                .Where(state =>
                {
                    State? currentState = _animationStates[layer].State;
                    // Passes only on a change. For example, a layer seen in Wait on the last
                    // callback and still in Wait is filtered out, while a move from Open to Wait
                    // passes.
                    return currentState != state || currentState == null;
                })
                .Do(state =>
                {
                    // The new state is written here, before downstream subscribers run, so
                    // IsAllWaitState and IsAllIdleState already see it when this emission reaches
                    // them.
                    _animationStates[layer].State = state;
                })
                .Select(_state => _animationStates[layer]);
        }

        private void PlayOpenAnimation()
        {
            // Only Active layers are raised, because layers kept from the previous page are
            // already showing.
            _animationStates
                .Where(animationState => animationState.Active)
                .ToList()
                .ForEach(animationState =>
                {
                    _animation.SetBool(animationState.VisibleLabel, true);
                });
        }

        private void PlayCloseAnimation()
        {
            _animationStates
                .Where(animationState => animationState.Active)
                .ToList()
                .ForEach(animationState =>
                {
                    _animation.SetBool(animationState.VisibleLabel, false);
                });
        }

        private void PlayNextMessage()
        {
            // Advances first, so after Bind the first call shows page 0. Past the last page it
            // binds nothing and starts no animation.
            _currentMessageIndex++;

            if (_currentMessageViewModel == null)
            {
                return;
            }

            _baseView.Bind(_currentMessageViewModel.BaseViewModel);
            _leftCharacterView.Bind(_currentMessageViewModel.LeftCharacterViewModel);
            _rightCharacterView.Bind(_currentMessageViewModel.RightCharacterViewModel);
            _centerCharacterView.Bind(_currentMessageViewModel.CenterCharacterViewModel);

            // Every layer is reactivated first. Then the layers still out of Idle, which are the
            // ones kept shown through the previous close, are deactivated so they are left as they
            // are and do not hold up the wait check.
            _animationStates.ForEach(animationState =>
            {
                animationState.Active = true;
            });

            // LastOrDefault still emits when no layer matches, so the open runs once the scan
            // completes, whatever the scan found.
            CreateIgnoreOpenAnimationStream(_animationStates.ToObservable())
                .Do(animationState =>
                {
                    animationState.Active = false;
                })
                .LastOrDefault()
                .Subscribe(_ =>
                {
                    PlayOpenAnimation();
                });
        }

        private void CloseCurrentMessage()
        {
            // Stopping the voice also clears the flag, which lets the next page's voice start.
            StopVoice();

            _animationStates.ForEach(animationState =>
            {
                animationState.Active = true;
            });

            // Layers chosen by CreateIgnoreCloseAnimationStream stay Visible and become inactive;
            // all other layers are lowered.
            CreateIgnoreCloseAnimationStream(_animationStates.ToObservable())
                .Do(animationState =>
                {
                    animationState.Active = false;
                })
                .LastOrDefault()
                .Subscribe(_ =>
                {
                    PlayCloseAnimation();
                });
        }

        private IObservable<AnimationState> CreateIgnoreOpenAnimationStream(IObservable<AnimationState> stream)
        {
            // A layer in any state other than Idle is still on screen. A null state means the
            // layer was never seen and is treated as closed.
            return stream.Where(animationState => animationState.State != null && animationState.State != State.Idle);
        }

        private IObservable<AnimationState> CreateIgnoreCloseAnimationStream(IObservable<AnimationState> stream)
        {
            // On the last page this stream is empty, so no layer is kept and the whole window
            // closes.
            IObservable<AnimationState> notLastMessageStream = stream
                .Where(_ => _nextMessageViewModel != null);

            // The window frame always stays between pages.
            IObservable<AnimationState> ignoreMessageWindowStream = notLastMessageStream
                .Where(animationState => animationState.Layer == Layer.MessageWindow);

            // A character layer stays when the next page's view model Equals the current one. For
            // example, the same left speaker on pages 1 and 2 stays visible without a close and
            // open cycle.
            IObservable<AnimationState> ignoreEqualsLeftCharacterViewModelStream = notLastMessageStream
                .Where(animationState => animationState.Layer == Layer.CharacterLeft)
                .Where(_ => _currentMessageViewModel.LeftCharacterViewModel.Equals(_nextMessageViewModel.LeftCharacterViewModel));

            IObservable<AnimationState> ignoreEqualsRightCharacterViewModelStream = notLastMessageStream
                .Where(animationState => animationState.Layer == Layer.CharacterRight)
                .Where(_ => _currentMessageViewModel.RightCharacterViewModel.Equals(_nextMessageViewModel.RightCharacterViewModel));

            IObservable<AnimationState> ignoreEqualsCenterCharacterViewModelStream = notLastMessageStream
                .Where(animationState => animationState.Layer == Layer.CharacterCenter)
                .Where(_ => _currentMessageViewModel.CenterCharacterViewModel.Equals(_nextMessageViewModel.CenterCharacterViewModel));

            // The name text stays when both pages have equal CharacterName strings.
            IObservable<AnimationState> ignoreSameCharacterNameStream = notLastMessageStream
                .Where(animationState => animationState.Layer == Layer.CharacterName)
                .Where(_ => _currentMessageViewModel.BaseViewModel.CharacterName == _nextMessageViewModel.BaseViewModel.CharacterName);

            // A layer appears at most once in the merged result, because each branch filters for a
            // different Layer.
            return Observable.Merge(new List<IObservable<AnimationState>>
            {
                ignoreMessageWindowStream,
                ignoreEqualsLeftCharacterViewModelStream,
                ignoreEqualsRightCharacterViewModelStream,
                ignoreEqualsCenterCharacterViewModelStream,
                ignoreSameCharacterNameStream,
            });
        }

        private IObservable<AudioClip> CreatePlayVoiceStream(IObservable<AnimationState> stream)
        {
            // Fires on a transition into Wait only once every active layer is waiting and the
            // current page has a non-empty voice ID. LoadVoice returns an observable that
            // SelectMany flattens, and null clips are dropped.
            return stream
                .Where(_ => !_isVoicePlaying)
                .Where(animationState => animationState.State == State.Wait)
                .Where(_ => IsAllWaitState())
                .Where(_ => _currentMessageViewModel != null)
                .Select(_ => _currentMessageViewModel.BaseViewModel.VoiceResourceId)
                .Where(voiceResourceId => voiceResourceId != null && voiceResourceId != string.Empty)
                .Select(MessageWindowVoiceLoader.LoadVoice)
                .SelectMany(x => x)
                .Where(audioClip => audioClip != null);
        }

        private void PlayVoice(AudioClip voice)
        {
            // Plays under VOICE_LABEL so that StopVoice can stop it by the same label.
            SoundPlayer.Instance.PlayVoice(voice, VOICE_LABEL, false);
            _isVoicePlaying = true;
        }

        private void StopVoice()
        {
            SoundPlayer.Instance.StopVoice(VOICE_LABEL);
            _isVoicePlaying = false;
        }

        private bool IsAllWaitState()
        {
            // Inactive layers count as waiting, but a layer never yet seen (null State) does not.
            return _animationStates.All(animationState =>
            {
                State? currentState = animationState.State;
                return currentState == State.Wait || !animationState.Active;
            });
        }

        private bool IsAllIdleState()
        {
            // Same rule with Idle; PlayMessages uses it to tell that the page has fully closed.
            return _animationStates.All(animationState =>
            {
                State? currentState = animationState.State;
                return currentState == State.Idle || !animationState.Active;
            });
        }

        public void Bind(IGenericMessageWindowViewModel viewModel)
        {
            _viewModel = viewModel;
            // Rewinds playback so that the next PlayMessages starts at page 0.
            _currentMessageIndex = -1;
        }

        public IObservable<Unit> PlayMessages()
        {
            // Shows the first page. With an empty list the index lands on 0, the current page is
            // null and the method completes at once.
            PlayNextMessage();

            if (_currentMessageViewModel == null)
            {
                return Observable.ReturnUnit();
            }

            // Each time a layer reaches Idle while all active layers are Idle, the next page is
            // shown. Take(count) ends after count transitions: with 3 pages, the closes of pages
            // 0, 1 and 2 move the index to 1, 2 and 3, and the last of these binds nothing.
            // LastOrDefault then emits one Unit and completes.
            return _animationStream
                .Where(animationState => animationState.State == State.Idle)
                .Where(_ => IsAllIdleState())
                .Take(_viewModel.PageViewModelList.Count)
                .AsUnitObservable()
                .Do(_ =>
                {
                    PlayNextMessage();
                })
                .LastOrDefault();
        }

        public override IEnumerator Open()
        {
            // Open and Close only wait one frame; showing and hiding run through the Visible bools
            // instead.
            yield return null;
        }

        public override IEnumerator Close()
        {
            yield return null;
        }
    }
}
