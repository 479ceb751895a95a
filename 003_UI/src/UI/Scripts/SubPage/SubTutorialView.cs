/*
 * Shows a paged tutorial popup of up to three images in a picker scroll view, with previous and
 * next buttons and a current and total page label. Bind must supply the view model before Start
 * runs, because Start reads its sprites and title straight away. Start turns button clicks and
 * scroll selections into separate page-index streams. Button pages also scroll the view to the
 * matching image. The merged stream, seeded with page 0, updates _currentPage, the label and the
 * button visibility. _currentPage is the state every stream shares, both to compute the next index
 * and to ignore a reselection of the current page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Common;
using UI.Scripts.Interfaces.SubTutorial;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Object = System.Object;
using Picker;

namespace UI.Scripts.SubPage
{
    public class SubTutorialView : Parts.Popup
    {
        [SerializeField] private Animator _popupAnimation;
        [SerializeField] private Button _closeButton;

        /// <summary>
        /// ページタイトル
        /// </summary>
        [SerializeField] private Text _title;

        /// <summary>
        /// ページコンテンツ画像
        /// </summary>
        [SerializeField] private Image _image1;
        [SerializeField] private Image _image2;
        [SerializeField] private Image _image3;

        /// <summary>
        /// スクロールビュー
        /// </summary>
        [SerializeField] private PickerScrollRect _scrollView;

        /// <summary>
        /// 次の画像へ
        /// </summary>
        [SerializeField] private Button _nextButton;
        
        /// <summary>
        /// 前の画像へ
        /// </summary>
        [SerializeField] private Button _previousButton;
        
        /// <summary>
        /// 現在のページ数
        /// </summary>
        [SerializeField] private Text _currentPageLabel;
        
        /// <summary>
        /// 最大のページ数
        /// </summary>
        [SerializeField] private Text _maxPageLabel;
        

        private ISubTutorialViewModel _viewModel;

        private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";
        
        /// <summary>
        /// 画像の最大数
        /// </summary>
        private const int MAX_PAGE_COUNT = 3;
        
        /// <summary>
        /// 現在のチュートリアルページの番号
        /// </summary>
        private int _currentPage;
        
        public void Bind(ISubTutorialViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override IEnumerator Open()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);
        }

        private void Start()
        {
            // The order of this list defines the page index: images[i] is page i for every stream
            // below.
            var images = new List<Image>{_image1, _image2, _image3};
            
            // ページ表示に必要なコンポーネントを初期化
            var pageCount = InitializePages(images);
            
            // ページ送りボタンイベントストリーム
            var changePageButtonStream = CreateOnChangePageButtonClickEventStream(pageCount);
            
            // スクロール表示イベントストリーム
            var changePageScrollStream = CreateOnChangePageScrollEventStream(pageCount, images);

            // ページなど合流
            var changePageStream = CreateOnChangePageEventStream(changePageButtonStream, changePageScrollStream);
            
            // The total is the number of pages actually filled, not MAX_PAGE_COUNT; with two
            // sprites it shows "2".
            _maxPageLabel.text = pageCount.ToString();
            _title.text = _viewModel.Title;
            
            // ページ表示
            changePageButtonStream
                .Select(page => images[page].gameObject.GetComponent<PickerItem>())
                .Subscribe(item =>
                {
                    SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.SpecialSE3);
                    // The button stream is subscribed here and again through changePageStream, so
                    // each click both scrolls the view and updates the label and buttons.
                    _scrollView.ScrollTo(item, false);
                }).AddTo(this);

            // ページ変更時
            changePageStream
                .Subscribe(page =>
                {
                    // Storing the page here is what the button and scroll streams read to compute
                    // the next index and to skip reselection of the current page.
                    _currentPage = page;
                    _currentPageLabel.text = (page + 1).ToString();
                    
                    // ボタンの表示・非表示
                    _previousButton.gameObject.SetActive(page > 0);
                    // With pageCount 3, page 2 shows the label "3" with previous visible and next
                    // hidden. With pageCount 1, both buttons stay hidden.
                    _nextButton.gameObject.SetActive(page < (pageCount - 1));
                }).AddTo(this);
            
            // 戻るボタン
            _closeButton.OnClickAsObservable().Subscribe(_ =>
            {
                PopupController.Instance.CloseStartAsCoroutine();
            }).AddTo(this);
        }

        /// <summary>
        /// 各ページのコンポーネントの初期化
        /// </summary>
        private int InitializePages(List<Image> images)
        {
            // Only three Image slots exist, so extra sprites are dropped. With fewer sprites,
            // pageCount shrinks and the trailing slots get no sprite from here.
            var sprites = _viewModel.PageSprites.Take(MAX_PAGE_COUNT).ToList();
            var pageCount = sprites.Count;

            Enumerable.Range(0, pageCount).ToList().ForEach(i =>
            {
                images[i].sprite = sprites[i];
            });
            
            // This hides every slot whose sprite is still null. That covers unused slots past
            // pageCount that have no sprite of their own, and slots that were given a null sprite.
            Enumerable.Range(0, MAX_PAGE_COUNT).Select(i => images[i]).Where(x => x.sprite == null).ToList().ForEach(x =>
            {
                x.gameObject.active = false;
            });

            return pageCount;
        }

        /// <summary>
        /// 前のページ・次のページのボタンのイベントストリーム作成
        /// </summary>
        private IObservable<int> CreateOnChangePageButtonClickEventStream(int pageCount)
        {
            // The page is computed from _currentPage at click time, and Where drops a next click
            // on the last page. Share lets both subscribers in Start get the same computed value
            // from one click.
            var onNextButtonClickStream = _nextButton.OnClickAsObservable()
                .Select(_ => _currentPage + 1)
                .Where(page => page < pageCount)
                .Share();

            // A previous click on page 0 gives -1, which is filtered out, so nothing is emitted.
            var onPreviousButtonClickStream = _previousButton.OnClickAsObservable()
                .Select(_ => _currentPage - 1)
                .Where(page => page >= 0)
                .Share();

            return Observable.Merge(
                onNextButtonClickStream,
                onPreviousButtonClickStream);
        }
        
        /// <summary>
        /// 画像のスクロールによるページ遷移のイベントストリーム作成
        /// </summary>
        private IObservable<int> CreateOnChangePageScrollEventStream(int pageCount, List<Image> images)
        {
            // スクロールで画像を切り替えたとき
            return _scrollView.onSelectItem
                .AsObservable()
                .Select(selectedItem =>
                {
                    // For the selected GameObject, this emits the index of the page image it
                    // belongs to. It emits nothing if the object is not a page image or is already
                    // the current page, so reselection causes no repeated page change.
                    return Observable.Range(0, pageCount)
                        .Where(i => i != _currentPage)
                        .Where(i => images[i].gameObject == selectedItem);
                })
                .SelectMany(x => x);
        }

        /// <summary>
        /// ページ変更のイベントストリーム作成
        /// </summary>
        private IObservable<int> CreateOnChangePageEventStream(IObservable<int> buttonStream, IObservable<int> scrollStream)
        {
            int initPage = 0;

            // StartWith makes subscribers initialise the label and buttons for page 0 before any
            // click or scroll.
            return Observable.Merge(buttonStream, scrollStream)
                .StartWith(initPage);
        }
    }
}
