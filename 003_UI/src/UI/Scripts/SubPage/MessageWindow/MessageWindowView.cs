/*
 * Runs a paged message popup as a state machine that advances once per frame. Each page is taken
 * from a queue, bound to a base view and three character views, and then shown by setting one
 * Animator bool per layer. Several Update subscriptions each fire only at one value of _pageState,
 * so a page moves through these steps in order: initialize, wait for load, play the show
 * animation, play the voice, wait for a click, play the hide animation, then loop back. Per-layer
 * animation states are sampled on each animator move into reactive properties, which push Wait
 * flags back into the Animator and gate the steps that wait for animations. When the queue is
 * empty the message is marked read and the popup is closed.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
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
    /// <summary>
    /// Awake must run before Bind, because Bind subscribes to the per-layer reactive properties
    /// that Awake creates; against an empty dictionary the Bind loop would wire no Wait parameters.
    /// </summary>
    public class MessageWindowView : Parts.Popup
    {
        [SerializeField]
        [Header("ベース制御用のView")]
        private MessageWindowBaseView _baseView = default;
        
        [SerializeField]
        [Header("左キャラクター制御用のView")]
        private MessageWindowCharacterView _leftCharacterView = default;
        
        [SerializeField]
        [Header("右キャラクター制御用のView")]
        private MessageWindowCharacterView _rightCharacterView = default;
        
        [SerializeField]
        [Header("中央キャラクター制御用のView")]
        private MessageWindowCharacterView _centerCharacterView = default;

        [SerializeField]
        [Header("ページ送り用クリックトリガー")]
        private ObservablePointerClickTrigger _pageNextClickTrigger = default;

        [SerializeField]
        [Header("表示パーツAnimator")]
        private Animator _partsAnimator = default;
        
        /// <summary>
        /// Maps each layer to the Animator bool that shows or hides it; a layer missing from this
        /// table makes the indexer throw KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<MessageWindowAnimationLayer, string> PARTS_VISIBLE_PARAMETER_NAME_TABLE =
            new Dictionary<MessageWindowAnimationLayer, string>
            {
                { MessageWindowAnimationLayer.BlackoutFilter, "Background_Visible" },
                { MessageWindowAnimationLayer.LeftCharacter, "CharaImage_Left_Visible" },
                { MessageWindowAnimationLayer.RightCharacter, "CharaImage_Right_Visible" },
                { MessageWindowAnimationLayer.CenterCharacter, "CharaImage_Center_Visible" },
                { MessageWindowAnimationLayer.Window, "MessageWindow_Visible" },
                { MessageWindowAnimationLayer.CharacterName, "CharacterNameText_Visible" },
                { MessageWindowAnimationLayer.MessageBody, "MessageText_Visible" },
                { MessageWindowAnimationLayer.PageNext, "NextMessageIcon_Visible" }
            };

        /// <summary>
        /// Maps each layer to the Animator bool that is set true while that layer's sampled state
        /// is Wait and false otherwise.
        /// </summary>
        private static readonly Dictionary<MessageWindowAnimationLayer, string> PARTS_WAITING_PARAMETER_NAME_TABLE =
            new Dictionary<MessageWindowAnimationLayer, string>
            {
                { MessageWindowAnimationLayer.BlackoutFilter, "Background_State_Wait" },
                { MessageWindowAnimationLayer.LeftCharacter, "CharaImage_Left_State_Wait" },
                { MessageWindowAnimationLayer.RightCharacter, "CharaImage_Right_State_Wait" },
                { MessageWindowAnimationLayer.CenterCharacter, "CharaImage_Center_State_Wait" },
                { MessageWindowAnimationLayer.Window, "MessageWindow_State_Wait" },
                { MessageWindowAnimationLayer.CharacterName, "CharacterNameText_State_Wait" },
                { MessageWindowAnimationLayer.MessageBody, "MessageText_State_Wait" },
                { MessageWindowAnimationLayer.PageNext, "NextMessageIcon_State_Wait" }
            };

        /// <summary>
        /// The same label is passed when playing and when stopping, so StopVoice targets the clip
        /// that PlayVoice started.
        /// </summary>
        private const string VOICE_LABEL = "message-window-voice"; 
        private IMessageWindowViewModel _viewModel;
        /// <summary>
        /// Filled once per Bind from PageViewModelList and drained by one page on each
        /// PageInitialize pass.
        /// </summary>
        private Queue<IMessageWindowPageViewModel> _pageViewModelQueue = default;
        /// <summary>
        /// The page currently on screen; its BaseViewModel supplies the voice id once the show
        /// animation settles.
        /// </summary>
        private IMessageWindowPageViewModel _showingPageViewModel = default;
        /// <summary>
        /// Holds one reactive state per animation layer, created in Awake, written from
        /// OnAnimatorMove and read by IsAnimationChangeCompleted.
        /// </summary>
        private Dictionary<MessageWindowAnimationLayer, ReactiveProperty<MessageWindowAnimationState>> _partsAnimationStateDictionary = new Dictionary<MessageWindowAnimationLayer, ReactiveProperty<MessageWindowAnimationState>>();
        /// <summary>
        /// Starts at PageInitialize so that the first Update after Bind dequeues the first page.
        /// </summary>
        private MessageWindowPageState _pageState = MessageWindowPageState.PageInitialize;
        
        public void Bind(IMessageWindowViewModel viewModel)
        {
            _viewModel = viewModel;
            // The Queue constructor copies the list's elements, so later changes to
            // PageViewModelList are not seen.
            _pageViewModelQueue = new Queue<IMessageWindowPageViewModel>(viewModel.PageViewModelList);

            foreach (var pair in _partsAnimationStateDictionary)
            {
                var layer = pair.Key;
                // A ReactiveProperty emits its current value on subscribe and then only on change,
                // so each Wait flag is set false at once (from Idle) and written again only when
                // the layer enters or leaves Wait.
                _partsAnimationStateDictionary[layer]
                    .Subscribe(state => ApplyAnimationPartsWaiting(layer, state == MessageWindowAnimationState.Wait))
                    .AddTo(this);
            }
            
            // Re-samples every layer each time the Animator moves, so the gates below compare
            // against the latest evaluated states.
            _partsAnimator.OnAnimatorMoveAsObservable()
                .Subscribe(_ =>
                    {
                        // The layer's enum value doubles as the Animator layer index in
                        // GetCurrentAnimationState, so the enum order must match the controller's
                        // layer order.
                        foreach (var layer in System.Enum.GetValues(typeof(MessageWindowAnimationLayer))
                                     .Cast<MessageWindowAnimationLayer>())
                        {
                            _partsAnimationStateDictionary[layer].Value = GetCurrentAnimationState(layer);
                        }
                    }
                )
                .AddTo(this);
            
            this.UpdateAsObservable()
                .Where(_ => _pageState == MessageWindowPageState.PageInitialize)
                .Subscribe(_ =>
                    {
                        // ClosedMessageWindow matches none of the Where filters below, so no later
                        // step fires once the last page is done.
                        if (_pageViewModelQueue.Count <= 0)
                        {
                            Program.Scripts.Components.MessageWindow.MessageWindowComponent.Instance.ReadMessage(_viewModel.Id);
                            UI.Scripts.Route.PopupController.Instance.CloseStartAsCoroutine();
                            _pageState = MessageWindowPageState.ClosedMessageWindow;
                            return;
                        }

                        // All four views are bound before the state changes, so the next filter
                        // can poll the character views' image loading each frame.
                        _showingPageViewModel = _pageViewModelQueue.Dequeue();
                        _baseView.Bind(_showingPageViewModel.BaseViewModel);
                        _leftCharacterView.Bind(_showingPageViewModel.LeftCharacterViewModel);
                        _rightCharacterView.Bind(_showingPageViewModel.RightCharacterViewModel);
                        _centerCharacterView.Bind(_showingPageViewModel.CenterCharacterViewModel);
                        _pageState = MessageWindowPageState.PageLoadCompletedWait;
                    }
                )
                .AddTo(this);
            
            // Polled every frame; the Visible flags go true only after all three character images
            // report that they are loaded.
            this.UpdateAsObservable()
                .Where(_ => _pageState == MessageWindowPageState.PageLoadCompletedWait && IsPageLoadCompleted())
                .Subscribe(_ =>
                    {
                        StartPageShowing();
                        _pageState = MessageWindowPageState.ShowingStarting;
                    }
                )
                .AddTo(this);
            
            // StartPageShowing set every Visible flag true, so this waits until every layer
            // samples as Wait; only then does the voice start and do clicks count.
            this.UpdateAsObservable()
                .Where(_ => _pageState == MessageWindowPageState.ShowingStarting
                    && _partsAnimationStateDictionary.Keys.All(layer => IsAnimationChangeCompleted(layer)))
                .Subscribe(_ =>
                    {
                        PlayVoice(_showingPageViewModel.BaseViewModel.VoiceResourceId);
                        _pageState = MessageWindowPageState.PageNextWait;
                    }
                )
                .AddTo(this);
            
            // Clicks in any other state are dropped, so tapping during an animation or a load does
            // not skip ahead.
            _pageNextClickTrigger
                .OnPointerClickAsObservable()
                .Where(_ => _pageState == MessageWindowPageState.PageNextWait)
                .Subscribe(x =>
                    {
                        FinishPageShowing();
                        StopVoice();
                        _pageState = MessageWindowPageState.ShowingFinishing;
                    }
                )
                .AddTo(this);
            
            // Waits until each layer matches its new Visible flag, which means Idle for hidden
            // layers and Wait for layers FinishPageShowing kept up. It then loops back to load the
            // next page.
            this.UpdateAsObservable()
                .Where(_ => _pageState == MessageWindowPageState.ShowingFinishing
                    && _partsAnimationStateDictionary.Keys.All(layer => IsAnimationChangeCompleted(layer)))
                .Subscribe(_ => _pageState = MessageWindowPageState.PageInitialize)
                .AddTo(this);
        }

        /// <summary>
        /// Open and Close only yield one frame; showing and hiding are driven by the Visible flags,
        /// and the last page calls CloseStartAsCoroutine.
        /// </summary>
        public override IEnumerator Open()
        {
            yield return null;
        }

        public override IEnumerator Close()
        {
            yield return null;
        }

        private bool IsPageLoadCompleted()
        {
            // Only the three character views are checked; the base view's readiness is not waited
            // on.
            if(!_leftCharacterView.IsCharacterImageLoadCompleted()) return false;
            if(!_rightCharacterView.IsCharacterImageLoadCompleted()) return false;
            if(!_centerCharacterView.IsCharacterImageLoadCompleted()) return false;
            return true;
        }

        private void StartPageShowing()
        {
            // When a page is present every one of the eight layers is set visible; when none is
            // present, all are hidden.
            var page = _showingPageViewModel;
            var hasPage = page != null;
            var baseViewModel = hasPage ? page.BaseViewModel : null;
            var leftCharacterViewModel = hasPage ? page.LeftCharacterViewModel : null;
            var rightCharacterViewModel = hasPage ? page.RightCharacterViewModel : null;
            var centerCharacterViewModel = hasPage ? page.CenterCharacterViewModel : null;
            
            ApplyAnimationPartsVisible(MessageWindowAnimationLayer.BlackoutFilter, hasPage);
            ApplyAnimationPartsVisible(MessageWindowAnimationLayer.Window, hasPage);
            ApplyAnimationPartsVisible(MessageWindowAnimationLayer.MessageBody, hasPage);
            ApplyAnimationPartsVisible(MessageWindowAnimationLayer.CharacterName, hasPage);
            ApplyAnimationPartsVisible(MessageWindowAnimationLayer.PageNext, hasPage);
            ApplyAnimationPartsVisible(MessageWindowAnimationLayer.LeftCharacter, hasPage);
            ApplyAnimationPartsVisible(MessageWindowAnimationLayer.RightCharacter, hasPage);
            ApplyAnimationPartsVisible(MessageWindowAnimationLayer.CenterCharacter, hasPage);
        }
        
        private void FinishPageShowing()
        {
            // Peeks rather than dequeues, so the next PageInitialize pass still takes the same
            // page. The blackout and window stay up while a page follows, and the body and
            // page-next icon always hide. The name and each character stay up only when its view
            // says the display does not change for the next page. For example, a character
            // unchanged across both pages stays visible and already samples as Wait, so it does
            // not hold up ShowingFinishing.
            var page = _pageViewModelQueue.Count > 0 ? _pageViewModelQueue.Peek() : null;
            var hasPage = page != null;
            var baseViewModel = hasPage ? page.BaseViewModel : null;
            var leftCharacterViewModel = hasPage ? page.LeftCharacterViewModel : null;
            var rightCharacterViewModel = hasPage ? page.RightCharacterViewModel : null;
            var centerCharacterViewModel = hasPage ? page.CenterCharacterViewModel : null;
            
            ApplyAnimationPartsVisible(MessageWindowAnimationLayer.BlackoutFilter, hasPage);
            ApplyAnimationPartsVisible(MessageWindowAnimationLayer.Window, hasPage);
            ApplyAnimationPartsVisible(MessageWindowAnimationLayer.MessageBody, false);
            // The && short-circuits, so the display-changing checks are never given the null view
            // models set when no page follows.
            ApplyAnimationPartsVisible(MessageWindowAnimationLayer.CharacterName, hasPage && !_baseView.IsCharacterNameDisplayChanging(baseViewModel));
            ApplyAnimationPartsVisible(MessageWindowAnimationLayer.PageNext, false);
            ApplyAnimationPartsVisible(MessageWindowAnimationLayer.LeftCharacter, hasPage && !_leftCharacterView.IsCharacterDisplayChanging(leftCharacterViewModel));
            ApplyAnimationPartsVisible(MessageWindowAnimationLayer.RightCharacter, hasPage && !_rightCharacterView.IsCharacterDisplayChanging(rightCharacterViewModel));
            ApplyAnimationPartsVisible(MessageWindowAnimationLayer.CenterCharacter, hasPage && !_centerCharacterView.IsCharacterDisplayChanging(centerCharacterViewModel));
        }

        private void PlayVoice(string voiceResourceId)
        {
            // Loading is asynchronous and the state has already moved to PageNextWait, so a
            // missing clip is only logged and does not hold the page.
            MessageWindowVoiceLoader.LoadVoice(voiceResourceId)
                .Subscribe(
                    audioClip =>
                    {
                        if (audioClip == null)
                        {
                            Debug.Log($"voiceResourceId : {voiceResourceId}が見つからなかった");
                            return;
                        }
                        SoundPlayer.Instance.PlayVoice(audioClip, VOICE_LABEL);
                    }
                );
        }

        private void StopVoice()
        {
            SoundPlayer.Instance.StopVoice(VOICE_LABEL);
        }

        /// <summary>
        /// Only sets the target flag; the layer's sampled state catches up over later animator
        /// moves.
        /// </summary>
        private void ApplyAnimationPartsVisible(MessageWindowAnimationLayer layer, bool visible)
        {
            _partsAnimator.SetBool(
                PARTS_VISIBLE_PARAMETER_NAME_TABLE[layer],
                visible
            );
        }
        
        private void ApplyAnimationPartsWaiting(MessageWindowAnimationLayer layer, bool waiting)
        {
            _partsAnimator.SetBool(
                PARTS_WAITING_PARAMETER_NAME_TABLE[layer],
                waiting
            );
        }
        
        /// <summary>
        /// A layer counts as done when its sampled state matches its Visible parameter: Wait
        /// for true, Idle for false. An Open or Close state counts as not done.
        /// </summary>
        private bool IsAnimationChangeCompleted(MessageWindowAnimationLayer layer)
        {
            var visibled = _partsAnimator.GetBool(PARTS_VISIBLE_PARAMETER_NAME_TABLE[layer]);
            var selectState = visibled ? MessageWindowAnimationState.Wait : MessageWindowAnimationState.Idle;
            return _partsAnimationStateDictionary[layer].Value == selectState;
        }
        
        private MessageWindowAnimationState GetCurrentAnimationState(MessageWindowAnimationLayer layer)
        {
            // Matches the layer's current state name against each MessageWindowAnimationState name
            // in enum order; for example, a layer sitting in a state named Wait returns Wait.
            var animationClipInfo = _partsAnimator.GetCurrentAnimatorStateInfo((int)layer);
            var allStateList = System.Enum.GetValues(typeof(MessageWindowAnimationState)).Cast<MessageWindowAnimationState>();
            foreach (var state in allStateList)
            {
                if (animationClipInfo.IsName(state.ToString()))
                {
                    return state;
                }
            }
            // A state named after no enum value reads as Idle, which IsAnimationChangeCompleted
            // treats as settled for a hidden layer.
            return MessageWindowAnimationState.Idle;
        }

        private void Awake()
        {
            // Every layer gets a property starting at Idle, so the indexers in Bind and
            // OnAnimatorMove find every key.
            var animationLayerList = System.Enum.GetValues(typeof(MessageWindowAnimationLayer)).Cast<MessageWindowAnimationLayer>();
            foreach (var layer in animationLayerList)
            {
                _partsAnimationStateDictionary[layer] = new ReactiveProperty<MessageWindowAnimationState>(MessageWindowAnimationState.Idle);
            }
        }
    }
}
