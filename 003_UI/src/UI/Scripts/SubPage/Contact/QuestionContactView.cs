/*
 * Drives a general question contact form with a reply toggle group and send and close buttons.
 * Bind stores the view model, and Start subscribes so that Initialize runs once a non-null view
 * model is present, whether Bind came first or not. Initialize sets the account text and routes
 * clicks. Sending reads the label of the chosen reply toggle, passes that text to the view model,
 * then closes all popups and transitions pages.
 */
using System.Collections;
using System.Linq;
using UI.Scripts.Interfaces.Contact;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.Contact
{
    public class QuestionContactView : Parts.Popup
    {
        private const string SUBPAGE_POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        private const string SUBPAGE_POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";
        
        //***** SerializeField ********************************

        [SerializeField]
        [Header("アニメーション")]
        private Animator _popupAnimation;

        [SerializeField]
        [Header("マイページ遷移用")]
        private PageTransition _transition;
        
        [SerializeField]
        [Header("アカウントIDのNODE")]
        private Text _accountIdNode;

        [SerializeField]
        [Header("アプリバージョン用")]
        private GameObject _appVersion;

        [SerializeField]
        [Header("返信トグル")]
        private ToggleGroup _replyToggleGroup;

        [SerializeField]
        [Header("送信ボタン")]
        private Button _sendingButton;

        [SerializeField]
        [Header("閉じるボタン")]
        private Button _closeButton;

        //*****************************************************

        private readonly ReactiveProperty<IQuestionContactViewModel> _viewModel = new ReactiveProperty<IQuestionContactViewModel>();

        /// <summary>
        /// Only stores the view model; setup happens in Initialize.
        /// </summary>
        public void Bind(IQuestionContactViewModel viewModel)
        {
            _viewModel.Value = viewModel;
        }

        private void Initialize(IQuestionContactViewModel viewModel)
        {
            //--- データ設定 ---
            _accountIdNode.text = viewModel.AccountID.ToString();
            
            //--- OnClick処理 ---
            
            _closeButton.OnClickAsObservable(30).Subscribe(_ =>
            {
                viewModel.OnClickCloseButton();
            }).AddTo(this);
            
            _sendingButton.OnClickAsObservable(30).Subscribe(_ =>
            {
                // Takes the first active toggle and its child Text named FixedLabel. This requires
                // at least one active toggle and such a label, since First throws otherwise. The
                // view model receives the label text itself, not an index.
                var selectedText = _replyToggleGroup.ActiveToggles().First().GetComponentsInChildren<Text>().First(t => t.name == "FixedLabel").text;
                viewModel.OnClickSendingButton(selectedText);

                // Runs after the view model call, closing all popups and moving to the transition
                // target.
                PopupController.Instance.CloseAllStartAsCoroutine();
                SingletonMonoBehaviour<TransitionController>.Instance.Transition(_transition);
            }).AddTo(this);
        }
        
        public override IEnumerator Open()
        {
            gameObject.SetActive(true);
            // Active before the opening animation; Close deactivates only after its animation
            // ends.
            yield return _popupAnimation.PlayAsync(SUBPAGE_POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(SUBPAGE_POPUP_ANIMATION_CLOSE);
            gameObject.SetActive(false);

        }
        
        //***********************************
        
        /// <summary>
        /// 初期値処理
        /// </summary>
        private void Start()
        {
            // The filter skips the reactive property's initial null, so Initialize waits for Bind.
            _viewModel.Where(x => x != null).Subscribe(this.Initialize).AddTo(this);
        }
    }
}
