/*
 * Shows a page's tutorial overlay from an ITutorialViewModel: user name, grey filter, highlight
 * frames, arrow icons and an optional BGM, plus helpers that restyle the battle toggles and
 * disable the oracle assist button. Awake fetches the grey filter and creates the two lists, and
 * Bind then wires them to the view model. Each time the highlight or arrow collection changes its
 * count, the matching redraw discards everything it made before and builds one item per current
 * entry. The toggle helpers find children by path under TutorialBattleController's toggles, and
 * the oracle assist helper waits frame by frame until its button group exists.
 */
using System;
using Program.Scripts.Domains.Character;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Parts.Common;
using UI.Scripts.Parts.Battle;
using UI.Scripts.Sound;
using UI.Scripts.Bgm;
using UI.Scripts.UIEnum;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace Tutorial
{
    public class TutorialView : MonoBehaviour
    {
        public Image BackgroundImage;
        public Text UserNameLabel;
        public GameObject ArrowIconPrefab;
        public Transform MainPageCanvas;

        public Sprite BattleSpeedToggleImage;
        public Sprite BattleAutoToggleImage;
        public Button SkipButton;

        private ITutorialViewModel _viewModel;
        private GreyFilterView _greyFilterView;
        private List<HighlightView> _highlightViews;
        private List<GameObject> _arrowIcons;

        /// <summary>
        /// Bind uses _greyFilterView and both lists; a page's transition binds the view in the frame
        /// the page is made, before its Start, so they are set on Awake.
        /// </summary>
        private void Awake()
        {
            _greyFilterView = gameObject.GetComponent<GreyFilterView>();
            _highlightViews = new List<HighlightView>();
            _arrowIcons = new List<GameObject>();
        }

        public void Bind(ITutorialViewModel viewModel)
        {
            if (MainPageCanvas == null)
            {
                // With no canvas set in the inspector, the first Canvas on this object or its
                // children is used; arrow icons go under it whenever the grey filter is not
                // active.
                MainPageCanvas = gameObject.GetComponentInChildren<Canvas>().gameObject.transform;
            }

            _viewModel = viewModel;
            if (UserNameLabel != null)
            {
                UserNameLabel.text = viewModel.UserName;
            }

            _greyFilterView.Bind(viewModel.GreyFilterViewModel);

            {
                // ハイライト枠の再描画を監視．
                viewModel
                    .HighlightViewModels
                    .ObserveCountChanged()
                    .Subscribe(RedrawHighlights)
                    .AddTo(this);

                // 矢印マークの再描画を監視
                viewModel
                    .ArrowIconViewModels
                    .ObserveCountChanged()
                    .Subscribe(RedrawArrowIcons)
                    .AddTo(this);
            }

            // BGMを再生
            if (viewModel.Bgm != null)
            {
                 // Nothing is played when the view model has no BGM.
                 SingletonMonoBehaviour<SoundPlayer>.Instance.PlayBgm(viewModel.Bgm);
            }

            // オラクルアシストボタンを非活性にする
            if (viewModel.IsOracleAssistButtonDisable)
            {
                // Done in a coroutine because the button group may not exist yet when Bind runs.
                OracleAssistButtonDisable();
            }
        }

        /// <summary>
        /// バトル画面の各トグルボタンテキスト/画像をOFF時の情報に変更する
        /// </summary>
        public void SetBattleTogglesDisabledTexture()
        {
            // バトルスピードのトグルOFF時の画像に変更する
            var battleSpeedToggle = TutorialBattleController.Instance.BattleSpeedToggle;
            SetToggleOffImage(battleSpeedToggle, BattleSpeedToggleImage);
            // Each toggle gets its off sprite and then loses its on-state image; both steps depend
            // on the child names used below.
            HideToggleOnImage(battleSpeedToggle);

            // バトルオートのトグルOFF時の画像に変更する
            var battleAutoToggle = TutorialBattleController.Instance.BattleAutoToggle;
            SetToggleOffImage(battleAutoToggle, BattleAutoToggleImage);
            HideToggleOnImage(battleAutoToggle);
        }

        /// <summary>
        /// The count argument is unused; the whole list is rebuilt from the view model. Only a
        /// change in count triggers this, so replacing an entry in place does not redraw. Restore
        /// is called on every old view before a new HighlightView component is added to this object
        /// for each entry.
        /// </summary>
        private void RedrawHighlights(int a)
        {
            _highlightViews.ForEach(view => view.Restore());
            _highlightViews = _viewModel
                .HighlightViewModels
                .Select(viewModel =>
                {
                    var highlightView = gameObject.AddComponent<HighlightView>();
                    highlightView.Bind(viewModel);
                    return highlightView;
                })
                .ToList();
        }

        private void RedrawArrowIcons(int a)
        {
            // Destroy takes effect at the end of the frame, so the old icons can still be seen
            // during this one.
            _arrowIcons.ForEach(Destroy);
            _arrowIcons = _viewModel
                .ArrowIconViewModels
                .Select(viewModel =>
                {
                    // Chosen per icon: while the grey filter is active, the icon is parented to
                    // the object named "GreyFilterCanvas(Clone)", looked up by name, so it draws
                    // on the filter; otherwise it goes under MainPageCanvas.
                    var displayScope =
                        _viewModel.GreyFilterViewModel.Active ? GameObject.Find("GreyFilterCanvas(Clone)").transform : MainPageCanvas;
                    // Inside the lambda this local hides the component's own gameObject property.
                    var gameObject = Instantiate(ArrowIconPrefab, displayScope);
                    var arrowIconView = gameObject.GetComponent<ArrowIconView>();

                    arrowIconView.Bind(viewModel);
                    return gameObject;
                })
                .ToList();
        }
        
        /// <summary>
        /// トグルOFF時の画像を設定する
        /// </summary>
        /// <param name="toggle">対象となるトグル</param>
        /// <param name="sprite">トグルOFF時の画像</param>
        private void SetToggleOffImage(GameObject toggle, Sprite sprite)
        {
            // Transform.Find takes a path relative to the toggle, so "OffImage" must be a direct
            // child; the lookup below expects OnImage nested under it.
            var offImage = toggle.transform.Find("OffImage").gameObject;
            offImage.GetComponent<Image>().sprite = sprite;
        }
        
        /// <summary>
        /// トグルの表示を無効にする
        /// バトルスピードはビューのスクリプトを国体して非活性
        /// </summary>
        /// <param name="toggle">対象となるトグル</param>
        private void HideToggleOnImage(GameObject toggle)
        {
            var toggleImage = toggle.GetComponent<BattleToggleImage>();
            toggleImage.enabled = false;

            var onImage = toggle.transform.Find("OffImage/OnImage").gameObject;
            onImage.active = false;
        }
        
        /// <summary>
        /// オラクルアシストボタンを非活性化処理を実行する
        /// </summary>
        public void OracleAssistButtonDisable()
        {
            // The coroutine belongs to this component, so it stops if this object is destroyed or
            // deactivated before the button group appears.
            StartCoroutine(CoOracleAssistButtonDisable());
        }

        /// <summary>
        /// オラクルアシストボタンを非活性化処理
        /// </summary>
        private IEnumerator CoOracleAssistButtonDisable()
        {
            // オラクルアシストボタン群が生成されるまで待つ
            while (GameObject.Find("BattleOracleAssistButtonGroup(Clone)") == null)
            {
                // Polls once per frame with a lookup by name and keeps waiting, with no time
                // limit, until "BattleOracleAssistButtonGroup(Clone)" exists.
                yield return null;
            }

            // オラクルアシストボタン群Viewを取得する
            var oracleAssistButtonView = GameObject.Find("BattleOracleAssistButtonGroup(Clone)")
                .GetComponent<OracleAssistButtonGroupView>();
            // オラクルアシストボタンを非活性する
            oracleAssistButtonView.DisableOracleAsssistButton(true);
        }
    }
}
