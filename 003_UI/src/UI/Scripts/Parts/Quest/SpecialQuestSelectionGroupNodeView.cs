/*
 * Builds the special-quest selection screen from a view model. It spawns a chapter header with the
 * last saved difficulty, rebuilds the quest card list each time the view model publishes a
 * non-null list, and routes the back button to the view model. Difficulty changes from the header
 * go to the view model and are written to PlayerPrefs, so the next Bind starts from the stored
 * choice. Each rebuild destroys the previously spawned list or header before instantiating fresh
 * ones.
 */
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Common;
using UI.Scripts.Interfaces.Quest;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using Program.Scripts.Domains.Quest;
using System;

namespace UI.Scripts.Parts.Quest
{
    /// <summary>
    /// スペシャルクエスト一覧シーン
    /// </summary>
    public class SpecialQuestSelectionGroupNodeView : MonoBehaviour
    {
        /// <summary>
        /// 難易度保存キー
        /// </summary>
        private const string DIFFICULITY_KEY = "SP-QUEST-DIFFICULITY";

        [SerializeField] private GameObject _slideListPartsNode;
        [SerializeField] private GameObject _slideListPrefab;
        private GameObject _slideList;

        [SerializeField] private GameObject _chapterInformationHeaderPartsNode;
        [SerializeField] private GameObject _chapterInformationHeaderPrefab;
        private GameObject _header;

        [SerializeField] Button _backToChapterSelectionButton;
        [SerializeField] private GameObject _specialQuestCardPrefab;

        // ModelView
        private ISpecialQuestSelectionGroupViewModel _viewModel;
        // バック(キャンセル)ボタンイベント
        private IDisposable _backButtonDisposable;

        /// <summary>
        /// 要素をセットする
        /// </summary>
        public void Bind(ISpecialQuestSelectionGroupViewModel viewModel)
        {
            _viewModel = viewModel;
            // Clears the list and header left by any earlier Bind so repeated binds do not stack
            // copies under the parent nodes.
            DestoryParts();
            
            // 前回選択難易度
            InitChapterInformationHeader(GetDifficulity());
            // クエストリストをセットする
            viewModel.SelectQuestList.Where(x => x != null).Select(x => SortQuests(x)).Subscribe(x => InitQuestList(x)).AddTo(this);

            // バックボタンの重複登録を防ぐ
            if (_backButtonDisposable != null)
            {
                _backButtonDisposable.Dispose();
            }
            // The new subscription is also tied to this component's lifetime through AddTo.
            _backButtonDisposable = _backToChapterSelectionButton.OnClickAsObservable().Subscribe(_ =>
            {
                viewModel.OnBackButtonClick();
            }).AddTo(this);
        }

        /// <summary>
        /// ソートルール
        /// </summary>
        private List<ISpecialQuestCardViewModel> SortQuests(List<ISpecialQuestCardViewModel> list)
        {
            // Orders open quests ahead of closed ones, then by remaining expiry time for open
            // quests or time until start for closed ones, then by quest ID; the Reverse below then
            // flips the whole order. For example, open A expiring in 10, open B expiring in 5 and
            // closed C sort to B, A, C and are returned as C, A, B.
            var orderList = list.OrderByDescending(item => item.IsOpen.Value)
            .ThenBy(item => item.IsOpen.Value ? item.RemainExpireTime.Value : item.RemainStartTime.Value)
            .ThenBy(item => item.Quest.Id.Value)
            .ToList();

            orderList.Reverse();
            return orderList;
        }
        
        /// <summary>
        /// データを破棄
        /// </summary>
        private void DestoryParts()
        {
            if (_slideList != null)
            {
                Destroy(_slideList);
            }
            if (_header != null)
            {
                Destroy(_header);
            }
        }

        /// <summary>
        /// 保存されている難易度を取得
        /// </summary>
        /// <returns></returns>
        private Difficulity GetDifficulity()
        {
            // Falls back to 0 when nothing is stored, and the stored int is cast to the enum
            // without a range check.
            return (Difficulity)PlayerPrefs.GetInt(DIFFICULITY_KEY, 0);
        }

        /// <summary>
        /// 難易度を保存
        /// </summary>
        /// <param name="value"></param>
        private void SaveDifficulity(Difficulity value)
        {
            PlayerPrefs.SetInt(DIFFICULITY_KEY, (int)value);
        }


        /// <summary>
        /// クエストをリスト表示する
        /// </summary>
        private void InitQuestList(List<ISpecialQuestCardViewModel> questList)
        {
            if (_slideList != null)
            {
                Destroy(_slideList);
            }

            // Instantiated under the list node with worldPositionStays false, so it takes the
            // parent's local layout.
            _slideList = Instantiate(_slideListPrefab, _slideListPartsNode.transform, false);
            var questListView = _slideList.GetComponent<SlideListAView>();
            
            // Cards are added in the order SortQuests returned.
            questList.ForEach(quest => { questListView.AddElement(MakeQuestCard(quest));});
        }
        
        /// <summary>
        /// ビューコンポーネントに必要な情報を詰める
        /// </summary>
        private GameObject MakeQuestCard(ISpecialQuestCardViewModel viewModel)
        {
            var questClone = Instantiate(_specialQuestCardPrefab);
            var questCardView = questClone.GetComponent<SpecialQuestCardView>();
            
            // The card is bound before it is returned, so it is already filled in when AddElement
            // receives it.
            questCardView.Bind(viewModel);

            return questClone;
        }

        /// <summary>
        /// チャプター情報ヘッダー初期化
        /// </summary>
        private void InitChapterInformationHeader(Difficulity difficulity)
        {
            _header = Instantiate(_chapterInformationHeaderPrefab, _chapterInformationHeaderPartsNode.transform, false);
            var view = _header.GetComponent<SpecialQuestChapterInformationView>();
            // The header is bound before the subscription below, so that subscription immediately
            // receives the saved difficulty.
            view.Bind(_viewModel.Chapter, difficulity);

            // 難易度変更を監視
            view.OnDifficulityChanged.Subscribe(x =>
            {
                // The subscription fires at once with the current value, so OnChangeDifficurity is
                // called with the saved difficulty as soon as the header is built, and again on
                // each later change. AddTo(view) ends this when the header is destroyed.
                _viewModel.OnChangeDifficurity(x);
                SaveDifficulity(x);
            }).AddTo(view);
        }
    }
}
