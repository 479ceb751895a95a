/*
 * Shows the result popup for a ticket draw. Bind takes a view model, loads the rarity card sprite
 * and builds the result animation, and Open plays the open animation and then the result
 * animation. When the result animation completes, the first click plays a jingle and starts the
 * close flow. That flow either shows a blockade popup or closes back to the transition recorded at
 * open time. After closing, a new character leads to a character transition, and a newly opened
 * episode group leads to a common popup that can open episode reading. Bind must run before Open.
 */
using System.Collections;
using System.Collections.Generic;
using Program.Scripts.Components;
using Program.Scripts.Components.FunctionBlockade;
using Program.Scripts.Domains.Base;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Master;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Common.Popup;
using UI.Scripts.Interfaces.SelectScreen;
using UI.Scripts.Parts;
using UI.Scripts.PageTransitions.Episode;
using UI.Scripts.PageTransitions.Present;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.SubPage.Gacha;
using UI.Scripts.UIEnum;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using CommonPopup = UI.Scripts.Parts.CommonPopup;

namespace UI.Scripts.SubPage.LotteryTicket
{
    /// <summary>
    /// The virtual hooks (SetResult, IsRare and the animation name getters) return defaults here,
    /// so this class on its own always plays the normal result animation.
    /// </summary>
    public class LotteryTicketGetView : Scripts.Parts.Popup
    {
        /// <summary>
        /// Animator state names returned by the default name getters and passed to PlayAsync; they
        /// must match states on _animator.
        /// </summary>
        private const string RESULT_NORMAL_ANIMATION_NAME = "TicketGet_ResultNormal";
        private const string RESULT_RARE_ANIMATION_NAME = "TicketGet_ResultRare";
        private const string WAITING_RESULT_ANIMATION_NAME = "TicketGet_Waiting";
    
        [SerializeField]
        [Header("ポップアップアニメーション")]        
        private Animator _popupAnimation;
        
        [SerializeField]
        [Header("ガチャアニメーション")]
        private Animator _animator;
        
        [SerializeField]
        [Header("背景アニメーション")]
        private Animator _backgroundAnimator;

        /// <summary>
        /// The same ID is passed to GetCommonPopupTransition and to
        /// ObservableCommonPopupSelectButton, so the buttons watched belong to the popup requested
        /// with it.
        /// </summary>
        private const int POPUP_RELEASE_CHARECTER_EPISODE = 308;

        private const string POPUP_ANIMATION_OPEN = "TicketGet_Open";
        private const string POPUP_ANIMATION_CLOSE = "TicketGet_Close";

        /// <summary>
        /// Values for the background animator's "Speed" float: BackgroundRotationBoost sets 45 for
        /// 0.25 seconds, then sets it back to 1.
        /// </summary>
        private const float BACKGROUND_ROTATION_DEFAULT_SPEED = 1f;
        private const float BACKGROUND_ROTATION_BOOST_SPEED = 45f;
        private const float BACKGROUND_ROTATION_BOOST_TIME = .25f;
        
        /// <summary>
        /// Every image here gets the same loaded sprite and is activated together when the result
        /// sequence starts.
        /// </summary>
        [SerializeField] private List<Image> _gachaRarityCardImage;

        [SerializeField] [Tooltip("クリック反応をするためのトリガー")]
        private ObservablePointerClickTrigger _clickTrigger;

        /// <summary>
        /// Bind fills this with keys 1 to 5, each mapped to the matching GachaOpenRare jingle;
        /// nothing in this class reads it.
        /// </summary>
        protected Dictionary<int, JingleType> _resultRare = new Dictionary<int, JingleType>();
        protected JingleType _gachaResultRareJingle;
        private ISelectedTicketResultViewModel _viewModel;
        
        /// <summary>
        /// Holds cold observables built in Bind; nothing plays until PlayAnimationList subscribes
        /// after the open animation.
        /// </summary>
        private List<IObservable<Unit>> _animationList;

        /// <summary>
        /// Captured in Open and used later by ProcessWhenClose as the target to close back to.
        /// </summary>
        private PageTransitions.PopupTransition _closeTargetTransition;
        
        /// <summary>
        /// Call once per instance, before Open. A second call throws from Dictionary.Add on the
        /// repeated keys 1 to 5. Open relies on _animationList and _viewModel being set here.
        /// </summary>
        public void Bind( ISelectedTicketResultViewModel viewModel )
        {
            _viewModel = viewModel;
            
            SetResultRareJingle();
            SetResult( viewModel.GachaResult );
            SetRarityCard( viewModel );
            SetAnimationList( viewModel );
        }

        private void SetResultRareJingle()
        {
            _resultRare.Add( 1, JingleType.GachaOpenRare1 );
            _resultRare.Add( 2, JingleType.GachaOpenRare2 );
            _resultRare.Add( 3, JingleType.GachaOpenRare3 );
            _resultRare.Add( 4, JingleType.GachaOpenRare4 );
            _resultRare.Add( 5, JingleType.GachaOpenRare5 );
        }
        
        /// <summary>
        /// Empty hook that Bind calls with the draw result, so overriding classes can apply
        /// result-specific visuals.
        /// </summary>
        protected virtual void SetResult( GachaResult result )
        {
        
        }

        private void SetRarityCard( ISelectedTicketResultViewModel viewModel )
        {
            // The sprite loads asynchronously, so it may arrive after Open has started. A load
            // error is only logged and the images keep their current sprite. The subscription ends
            // when this component is destroyed.
            GachaRarityCardImageLoader.Load(
                viewModel.GachaResult.RarityCardImageID
            )
            .Subscribe(
                sprite => 
                {
                    _gachaRarityCardImage.ForEach( image => { image.sprite = sprite; } );
                }
                , Debug.LogException
            )
            .AddTo( this );
        }

        private void SetAnimationList( ISelectedTicketResultViewModel viewModel )
        {
            // Holds a single entry. Concat in PlayAnimationList would run any further entries one
            // after another, in list order.
            _animationList = new List<IObservable< Unit> >
                            {
                                PlayResultAnimation( viewModel.GachaResult )
                            };
        }

        private void PlayAnimationList()
        {
            _gachaRarityCardImage.ForEach( image =>
            {
                image.gameObject.SetActive( true );
            });
            // Last waits for the end of the whole chain, and the click subscription is made only
            // on completion, so clicks during the result animation do nothing here.
            _animationList.Concat().Last()
                .Subscribe(
                    _ =>
                    {
                    },
                    () =>
                    {
                        // First takes one click and then completes, so repeated clicks cannot
                        // start the close flow twice.
                        _clickTrigger.OnPointerClickAsObservable()
                            .First()
                            .Subscribe( _ =>
                                {
                                    SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle( JingleType.GachaSceneChange );
                                    ProcessWhenClose( _viewModel );
                                }
                            )
                            .AddTo( this );
                    }
                )
                .AddTo( this );
        }

        /// <summary>
        /// The base version returns false, so PlayResultAnimation picks the normal jingle and
        /// animation unless a subclass overrides this.
        /// </summary>
        protected virtual bool IsRare( GachaResult gachaResult )
        {
            return false;
        }

        protected virtual string GetResultRateAnimationString()
        {
            return RESULT_RARE_ANIMATION_NAME;
        }

        protected virtual string GetResultNormalAnimationString()
        {
            return RESULT_NORMAL_ANIMATION_NAME;
        }
        
        protected virtual string GetResultWaitingAnimationString()
        {
            return WAITING_RESULT_ANIMATION_NAME;
        }
        
        protected virtual string GetPopupOpenAnimationString()
        {
            return POPUP_ANIMATION_OPEN;
        }
        
        protected virtual string GetPopupCloseAnimationString()
        {
            return POPUP_ANIMATION_CLOSE;
        }
        
        /// <summary>
        /// Example: if an override's IsRare returns true, the rare state name is chosen; otherwise
        /// the normal one is. The coroutine starts only when the returned observable is subscribed.
        /// </summary>
        private IObservable<Unit> PlayResultAnimation( GachaResult result )
        {
            var isRate = IsRare( result );
            // Rare results always use the GachaOpenRare5 jingle; other results use
            // _gachaResultRareJingle, which this class never assigns, so subclasses are expected
            // to set it, for example from _resultRare.
            var jingle = isRate ? JingleType.GachaOpenRare5 : _gachaResultRareJingle;
            var resultAnimationString = isRate ? GetResultRateAnimationString() : GetResultNormalAnimationString();

            return Observable.FromCoroutine<Unit>( 
                observer => DoPlayResultAnimation( observer, jingle, resultAnimationString ) 
            );
        }

        /// <summary>
        /// Starts the jingle before the animator plays. Once the animation finishes it emits one
        /// value and completes, and that completion is what PlayAnimationList waits for.
        /// </summary>
        private IEnumerator DoPlayResultAnimation( IObserver<Unit> observer, JingleType jingle, string resultAnimationString )
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle( jingle );
            yield return _animator.PlayAsync( resultAnimationString );
            observer.OnNext( Unit.Default );
            observer.OnCompleted();
        }
        
        /// <summary>
        /// Fetches the blockade list again on each close attempt and acts when the result arrives.
        /// </summary>
        private void ProcessWhenClose( ISelectedTicketResultViewModel viewModel )
        {
            GetFunctionBlockadeComponent.Instance
                .GetFunctionBlockadeList()
                .Subscribe( info =>
                {
                    // When tickets are blocked, only the blockade popup opens and this popup stays
                    // where it is.
                    if ( info.IsBlockTicket() )
                    {
                        BlockadeFunctionPopup.OpenFunctionBlockadePopupA( BlockadePopupType.Ticket );
                        return;
                    }

                    // The checks below run only after the quick close finishes, so each follow-up
                    // starts from the transition captured in Open. A single result can trigger
                    // both follow-ups.
                    Observable.FromCoroutine( () => PopupController.Instance.CloseToSelectedPageQuickly( _closeTargetTransition, false ) )
                        .Subscribe(
                            _ =>
                            {
                                // もしキャラクター新規獲得演出があるのなら
                                if ( viewModel.GachaResult.NewCharacterAcquired != null )
                                {
                                    var transition = PopupController.Instance.GetTransition<SubPageFirstAvailableCharaTransition>();
                                    transition.SetNewCharacters(
                                        new List<NewCharacterAcquired>
                                        {
                                            viewModel.GachaResult.NewCharacterAcquired
                                        } 
                                    );

                                    SingletonMonoBehaviour<TransitionController>.Instance
                                        .Transition( transition );
                                }
                                //新規エピソード解放
                                if ( viewModel.GachaResult.NewOpenEpisodeCharacterGroupID != null )
                                {
                                    // The returned transition is not kept; SetEpisodePopupButton
                                    // then listens for button presses under the same ID.
                                    PopupController.Instance.GetCommonPopupTransition( POPUP_RELEASE_CHARECTER_EPISODE );

                                    SetEpisodePopupButton( viewModel.GachaResult.NewOpenEpisodeCharacterGroupID );
                                }
                            }
                        );
                } );
        }
        
        private void SetEpisodePopupButton( GroupID groupId )
        {
            PopupController.Instance.ObservableCommonPopupSelectButton( POPUP_RELEASE_CHARECTER_EPISODE )
                .Subscribe( ( CommonPopup.SelectType selectType ) =>
                {
                    // Button2 opens episode reading for the group and closes every popup; any
                    // other button closes only the top popup.
                    if ( selectType == CommonPopup.SelectType.Button2 )
                    {
                        OnClickEpisode( groupId );
                        PopupController.Instance.CloseAllStartAsCoroutine();
                        return;
                    }

                    PopupController.Instance.CloseStartAsCoroutine();
                }
            ).AddTo( this );
        }
 
        /// <summary>
        /// Binds the group ID onto the episode reading transition from PageRouter before handing it
        /// to TransitionController.
        /// </summary>
        public void OnClickEpisode( GroupID groupId )
        {
            var transition = SingletonMonoBehaviour<PageRouter>.Instance.GetTransition<EpisodeReadingTransition>();
            transition.Bind( groupId );
            SingletonMonoBehaviour<TransitionController>.Instance.Transition( transition );
        }

        /// <summary>
        /// The coroutine runs on this component, so if its GameObject is deactivated or it is
        /// destroyed mid-boost, the speed stays at 45.
        /// </summary>
        public void PlayBackgroundRotationBoost()
        {
            StartCoroutine( BackgroundRotationBoost() );
        }
        
        private IEnumerator BackgroundRotationBoost()
        {
            _backgroundAnimator.SetFloat( "Speed", BACKGROUND_ROTATION_BOOST_SPEED );
            // WaitForSeconds counts scaled time, so the boost lasts 0.25 seconds of game time.
            yield return new WaitForSeconds( BACKGROUND_ROTATION_BOOST_TIME );
            _backgroundAnimator.SetFloat( "Speed", BACKGROUND_ROTATION_DEFAULT_SPEED );
        }

        public override IEnumerator Open()
        {
            // Read before the open animation, so it reflects the popup stack when this popup opens
            // rather than when it closes.
            _closeTargetTransition = PopupController.Instance.GetParentTransitionOf( PopupController.Instance.GetTopTransition() );
            
            // The open animation runs on _animator, the same animator as the result animation, and
            // the result sequence starts only after it finishes.
            yield return _animator.PlayAsync( GetPopupOpenAnimationString() );
            PlayAnimationList();
        }

        public override IEnumerator Close()
        {
            // Completes when the close animation named by the virtual getter finishes playing on
            // _animator.
            yield return _animator.PlayAsync( GetPopupCloseAnimationString() );
        }
    }
}
