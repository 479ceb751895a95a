/*
 * Runs the character selection side of the evolution screen. It forwards the enhance, break limit,
 * sort and sort order input to the view model, and shows the owned and maximum character counts,
 * the sort name and the thumbnail list that the view model supplies. All of the wiring happens in
 * Bind. Changing the sort order also scrolls the list back to the top.
 */
using System.Collections.Generic;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Character.Evolution;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Parts;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.Page.Character
{
    /// <summary>
    /// 進化画面のキャラクター選択側View
    /// </summary>
    public class CharacterEvolutionSelectView : MonoBehaviour
    {  
        //強化ボタン
        [SerializeField, Tooltip("強化ボタン")]
        private Button _enhanceButton;
        //限界突破ボタン
        [SerializeField, Tooltip("限界突破ボタン")]
        private Button _breakLimitButton;
        
        //所持キャラクター数
        [SerializeField, Tooltip("現在のキャラクター所持数")] 
        private Text _hasCurrentCharacterCountText;
        //最大でもてるキャラクター数
        [SerializeField, Tooltip("所持出来る最大キャラクター数")] 
        private Text _canHaveMaxCharacterCountText;
        //PlusBtnのノード
        [SerializeField, Tooltip("キャラクタープラスボタン")]
        private NodeFactory _plusButtonCharacterNode;

        //ソート変更ボタン
        [SerializeField, Tooltip("ソートボタン")]
        private Button _sortButton;
        //表示しているソート名
        [SerializeField, Tooltip("ソート名")]
        private Text _sortNameText;
        //昇順or降順のトグル
        [SerializeField, Tooltip("ソート昇降順トグル")] 
        private Toggle _sortOrderToggle;

        //スライドリストのノード
        [SerializeField, Tooltip("スライドリストD Node")]
        private NodeFactory _slideListDNode;

        /// <summary>
        /// Must be called with the selection view model. The subscriptions are added on each call
        /// and are not replaced, so Bind is meant to run once.
        /// </summary>
        public void Bind(ICharacterEvolutionSelectViewModel viewModel)
        {
            #region 強化ボタン・限界突破ボタン
            _enhanceButton
                .OnClickAsObservable()
                .Subscribe(_ =>
                {
                    // Forwards the enhance button click to the view model.
                    viewModel.OnClickEnchanceButton();
                })
                .AddTo(this);
            
            _breakLimitButton
                .OnClickAsObservable()
                .Subscribe(_ =>
                {
                    // Forwards the break limit button click to the view model.
                    viewModel.OnClickBreakLimitButton();
                })
                .AddTo(this);
            #endregion
            
            #region キャラクター所持数表示
            //キャラクター所持数
            viewModel
                .HavingCharacterCount
                .SubscribeToText(_hasCurrentCharacterCountText)
                .AddTo(this);
            
            //キャラクター保持上限
            viewModel
                .MaxCharacterCount
                .SubscribeToText(_canHaveMaxCharacterCountText)
                .AddTo(this);
            
            // The plus button is bound once with the view model's PlusButtonViewModel property,
            // not through a stream, so a later change to that property is not picked up.
            var plusButton = _plusButtonCharacterNode.Instance.GetComponent<PlusButtonView>();
            // Binds the plus button view to that view model.
            plusButton.Bind(viewModel.PlusButtonViewModel);
            #endregion

            #region ソート設定

            //ソート変更
            _sortButton
                .OnClickAsObservable()
                .Subscribe(_ =>
                {
                    // This subscription is disposed along with the sort button's GameObject rather
                    // than with this component.
                    viewModel.OnClickSortButton();
                })
                .AddTo(_sortButton.gameObject);

            //ソート名表示
            viewModel.SortName
                .SubscribeToText(_sortNameText)
                .AddTo(this);

            //ソートした要素を先頭に戻す
            _sortOrderToggle
                .OnValueChangedAsObservable()
                .Select(isOn => 
                    isOn ? SortOrder.Ascending : SortOrder.Descending)
                .Subscribe(sortOrder =>
                {
                    // Toggle on maps to Ascending and off to Descending. The view model is told
                    // about the new order first, and the list is reset to the top afterwards.
                    viewModel.OnClickSortOrderToggle(sortOrder);
                    
                    var slideListView = _slideListDNode.Instance
                        .GetComponent<SlideListDView>();
                    // Moves the scroll back to the start, so the first element of the newly
                    // ordered list is visible.
                    slideListView.ChangeScrollMoveTop();
                })
                .AddTo(this);

            #endregion
            
            // Each emitted list is handed to the slide list through UpdateListNode.
            viewModel
                .CharacterThumbnailList
                .Subscribe(UpdateListNode)
                .AddTo(this);
        }

        /// <summary>
        /// Replaces the contents of SlideListDView with the given thumbnails, looking the component
        /// up on each call.
        /// </summary>
        private void UpdateListNode(
            List<ICommonCharacterThumbnailViewModel> characterList)
        {
            // Passes the new character thumbnails to the slide list.
            _slideListDNode.Instance
                .GetComponent<SlideListDView>()
                .UpdateCharacterList(characterList);
        }
    }
}
