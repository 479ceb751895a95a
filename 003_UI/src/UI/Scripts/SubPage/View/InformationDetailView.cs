/*
 * Shows a notice detail popup: a native WebView loads the notice page, and a copy of the notice
 * title row sits above it. Bind creates the WebView, sends links clicked inside it to a browser,
 * fits the WebView over the detail node's screen rectangle, and builds a title row that cannot be
 * clicked. Start sets a translucent backdrop and wires the close button.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UI.Scripts.Interfaces.Infomation;
using UI.Scripts.Parts;
using UI.Scripts.PageViewModels;
using UI.Scripts.Parts.RelicEnhancer;
using UI.Scripts.Route;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using UtageExtensions;

namespace UI.Scripts.SubPage.View
{  
    public class InformationDetailView : Parts.Popup
    {
        private const string INFORMATION_TITLENAME = "InformationList";
        [SerializeField] Animator _popupAnimation;
        [SerializeField] Button _closeButton;
        [SerializeField, Header("お知らせタイトル")] GameObject _titleViewNode;
        [SerializeField, Header("お知らせ一覧のパーツ")] GameObject _titleListGameObject;
        [SerializeField, Header("お知らせ詳細")] GameObject _detailViewNode;

        IInformationDetailViewModel _viewModel;
        WebViewObject _webViewObject;
        /// <summary>
        /// White at 40% alpha, used as the backdrop filter colour while this popup is open.
        /// </summary>
        private readonly Color _popupColor = new Color(1f, 1f, 1f, 0.4f);
        
        public void Bind(IInformationDetailViewModel viewModel)
        {
            //お知らせ一覧画面
            //①ViewModel設定
            _viewModel = viewModel;

            //お知らせ詳細画面
            //WebViewObjectをAddComponent
            _webViewObject = _detailViewNode.AddComponent<WebViewObject>();

            //お知らせ詳細の画面を読み込む(通常のブラウザでURLを開く)
            _webViewObject.Init(
                url =>
                {
                    // On the Web platform the URL is opened in a new browser tab through
                    // JavaScript. Every other platform hands it to Application.OpenURL.
                    if (ConfigProvider.Platform.GetPlatformType() == PlatformType.Web)
                    {
                        // Backslashes are escaped before quotes so the backslashes added for
                        // quotes are not doubled. For example, a'b becomes a\'b and stays inside
                        // the single-quoted JavaScript string. A null URL becomes an empty string.
                        var escapedUrl = (url ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");
                        Application.ExternalEval($"window.open('{escapedUrl}','_blank')");
                    }
                    else
                    {
                        Application.OpenURL(url);
                    }
                });
            //ローカルキャッシュ無効化
            _webViewObject.AddCustomHeader("Cache-Control", "no-cache");

            //URLからお知らせ詳細を読み込む。
            _webViewObject.LoadURL(_viewModel.OpenUrl);

            // The WebView is a native overlay positioned in screen pixels, so the detail node's
            // rectangle is converted to screen space and then to margins.
            var parentRt = _detailViewNode.GetComponent<RectTransform>();

            //ノードの四隅の座標を取得
            var worldCorners = new Vector3[4];
            // GetWorldCorners fills the corners in the order bottom-left, top-left, top-right,
            // bottom-right, so index 1 is the top-left corner and index 3 is the bottom-right
            // corner.
            parentRt.GetWorldCorners(worldCorners);

            //使用しているカメラを取得
            var uiCamera = GameObject.Find("UiCamera");
            var cameraUI = uiCamera.GetComponent<Camera>();
            //ワールド座標からスクリーン座標に変換
            var leftBottom = RectTransformUtility.WorldToScreenPoint(cameraUI, worldCorners[1]);
            // This needs a scene object named UiCamera that has a Camera component.
            var rightTop = RectTransformUtility.WorldToScreenPoint(cameraUI, worldCorners[3]);

            //各余白(上下左右)を求める
            var margin = new Vector4(leftBottom.x, Screen.height - leftBottom.y, Screen.width - rightTop.x, rightTop.y);
            // The margins are left, top, right and bottom, with screen y measured from the bottom.
            // For example, on a 1920x1080 screen a corner at (100, 980) and another at (1820, 100)
            // give margins of 100 on every side.
            Debug.LogWarning($"margin x:{margin.x} y:{margin.y} z:{margin.z} w:{margin.w}");

            //Webview全体の座標・大きさを設定
            _webViewObject.SetMargins((int) margin.x, (int) margin.y, (int) margin.z, (int) margin.w);
            // The margins are truncated to whole pixels when they are passed to SetMargins.
            _webViewObject.SetVisibility(true);

            //お知らせ一覧パーツを表示
            var titleListObject = GameObject.Instantiate(_titleListGameObject);
            // A new copy of the title list prefab is placed under the title node each time Bind
            // runs.
            _titleViewNode.transform.AddChild(titleListObject);
            // The title view is found by the child name in INFORMATION_TITLENAME, so the prefab
            // must keep a child with that name.
            var informationTitle = titleListObject.transform.Find(INFORMATION_TITLENAME);
            informationTitle.GetComponent<InformationTitleView>().Bind(_viewModel.TitleViewModel, false);
            // The Button is disabled so the title row only displays the notice and does not
            // respond to clicks here.
            informationTitle.GetComponent<UnityEngine.UI.Button>().enabled = false;
        }

        public override IEnumerator Open()
        {
            yield return _popupAnimation.PlayAsync("SubPageIndexAnimation_Open");
        }

        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync("SubPageIndexAnimation_Close");
            gameObject.SetActive(false);
        }

        private IObservable<Unit> OnClickCloseButton()
        {
            return _closeButton.OnClickAsObservable();
        }

        void Start()
        {
            // Unlike the chat popups, this one uses a visible translucent white filter behind it.
            PopupController.Instance.ChangeFilterColor(_popupColor);
            OnClickCloseButton()
                .Subscribe(_ =>
                {
                    PopupController.Instance.CloseStartAsCoroutine();
                })
                .AddTo(this)
                ;

        }
    }
}
