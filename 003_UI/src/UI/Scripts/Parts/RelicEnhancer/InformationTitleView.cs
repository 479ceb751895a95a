/*
 * Displays one row in the notice list, showing the date, the title, a NEW mark that follows the
 * model, and an optional arrow. Bind stores the view model and decides whether the arrow shows. It
 * then fills the texts, subscribes the NEW icon to the model's NewObservable, and starts loading
 * the arrow and NEW sprites from CommonIconLoader. OnInputActionAsObservable exposes the row's
 * input trigger so the owner can react to clicks. OpenDetilePageView moves to the detail page
 * using the bound model's ID, so Bind must run before it.
 */
using System;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.PageTransitions;
using UI.Scripts.Route;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.RelicEnhancer
{
    /// <summary>
    /// お知らせ一覧のViewクラス
    /// </summary>
    public class InformationTitleView : MonoBehaviour
    {
        /// <summary>
        /// Visibility follows the model's NewObservable instead of a fixed setting.
        /// </summary>
        [HeaderAttribute("NEWアイコン")]
        [SerializeField]
        //NEWアイコン
        private GameObject _newIconGameObject = null;

        /// <summary>
        /// This object must carry a Text component, which receives the formatted open date.
        /// </summary>
        [HeaderAttribute("掲載日付テキスト")]
        [SerializeField]
        //掲載日テキスト
        private GameObject _dateTextGameObject = null;

        /// <summary>
        /// This object must carry a Text component, which receives the title text.
        /// </summary>
        [HeaderAttribute("お知らせタイトルテキスト")]
        [SerializeField]
        //タイトルテキスト
        private GameObject _informationTitleTextGameObject = null;

        /// <summary>
        /// Shown only when Bind receives newType as true. Its sprite is replaced once the arrow
        /// icon loads.
        /// </summary>
        [HeaderAttribute("矢印アイコン")]
        [SerializeField]
        //矢印
        private GameObject _arrowIconGameObject = null;
        
        /// <summary>
        /// Raises this row's input actions, which the owner filters for clicks.
        /// </summary>
        [HeaderAttribute("クリックイベント")]
        [SerializeField]
        //クリックイベント
        private InputActionEventTrigger _inputActionEventTrigger = null;
        
        //日付
        private const string TIME_FORMAT = "{0:yyyy/MM/dd}";

        /// <summary>
        /// Set by Bind and read by InitViewText and OpenDetilePageView.
        /// </summary>
        private IInformationTitleViewModel _viewModel;
        
        private Interfaces.Infomation.IPastInformationMainPageViewModel _oldViewModel;
        
        /// <summary>
        /// バインド
        /// </summary>
        /// <param name="viewModel">受け取るviewModelの引数</param>
        /// <param name="newType">NEWだった場合はtrue/NEW以外の場合はfalse (必要がない場合はデフォルトでfalseになる)</param>
        public void Bind(IInformationTitleViewModel viewModel,bool newType=false)
        {
            _viewModel = viewModel;
            // A call that leaves out newType hides the arrow.
            _arrowIconGameObject.SetActive(newType);
            
            // Both steps subscribe with AddTo(this), so each Bind adds subscriptions that last as
            // long as the component.
            InitViewText();
            InitLoadOtherIconImage();
        }
        
        /// <summary>
        /// 各種テキストの初期化
        /// </summary>
        private void InitViewText()
        {
            _viewModel.NewObservable
                .Subscribe(isNew =>
                {
                    // The icon shows or hides on every emission, so a later ChangeNew on the model
                    // can hide it.
                    _newIconGameObject.SetActive(isNew);
                })
                .AddTo(this);
            // Formats the date as year/month/day with a four-digit year and zero-padded month and
            // day. In a .NET format string, "/" is the current culture's date separator.
            _dateTextGameObject.GetComponent<Text>().text = string.Format(TIME_FORMAT,_viewModel.OpenDateTime);
            _informationTitleTextGameObject.GetComponent<Text>().text = _viewModel.TitleText;
        }
        
        /// <summary>
        /// クリックイベント
        /// </summary>
        /// <returns>Observable</returns>
        public IObservable<InputActionType> OnInputActionAsObservable()
        {
            return _inputActionEventTrigger.OnInputActionAsObservable(10);
        }
        
        /// <summary>
        /// 矢印とNEWアイコン画像の初期化
        /// </summary>
        private void InitLoadOtherIconImage()
        {
            //矢印のスプライト画像を初期化
            CommonIconLoader.LoadArrowIconInformationList()
                .Where(x => x!=null)
                .Subscribe(sprite =>
                {
                    // Null sprites are filtered out, so a failed load keeps the arrow sprite from
                    // the prefab.
                    _arrowIconGameObject.GetComponent<Image>().sprite = sprite;
                })
                .AddTo(this);
            //NEWアイコンのスプライト画像を初期化
            CommonIconLoader.LoadNewIconImage()
                .Where(x => x!=null)
                .Subscribe(sprite =>
                {
                    // Null sprites are filtered out here as well, keeping the NEW icon's existing
                    // sprite.
                    _newIconGameObject.GetComponent<Image>().sprite = sprite;
                })
                .AddTo(this);
            
        }

        public void OpenDetilePageView()
        {
            var transition = PopupController.Instance.GetTransition<InformationDetailTransition>();
            // Passes the bound model as well as its ID, so the detail page has the row's data.
            transition.Bind(_viewModel.ID,_viewModel);
            TransitionController.Instance.Transition(transition);
        }
    }
}
