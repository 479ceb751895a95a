/*
 * Binds the character selection list to its view model. The enhance and evolution buttons, the
 * sort button and the sort-order toggle forward user input to the view model, while the owned and
 * maximum counts, the sort name and the thumbnail list flow back into labels and the
 * SlideListDView. All subscriptions are tied to this component's lifetime through AddTo. The
 * "nothing" text covers both a null list, handled in Bind, and an empty one, handled in
 * UpdateListNode.
 */
using System;
using System.Collections.Generic;
using UI.Scripts.Interfaces.Character.BreakLimit;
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
    public class CharacterBreakLimitSelectView : MonoBehaviour
    {
        [SerializeField, Tooltip("強化ボタン")]
        private Button _enhanceButton;
        
        [SerializeField, Tooltip("進化ボタン")]
        private Button _evolutionButton;
        
        [SerializeField, Tooltip("所持キャラクター数テキスト")]
        private Text _hasCurrentCharacterCountText;
        
        [SerializeField, Tooltip("最大所持可能キャラクター数テキスト")]
        private Text _canHaveMaxCharacterCountText;
        
        [SerializeField, Tooltip("プラスボタン")]
        private NodeFactory _plusButtonCharacterNode;

        [SerializeField, Tooltip("ソートボタン")]
        private Button _sortButton;

        [SerializeField, Tooltip("ソート名テキスト")]
        private Text _sortNameText;

        [SerializeField, Tooltip("昇降順トグル")]
        private Toggle _sortOrderToggle;
        
        [SerializeField, Tooltip("スライドリストD")]
        private NodeFactory _slideListDNode;

        [SerializeField, Tooltip("キャラがいません固定テキスト")]
        private Text _nothingText;

        public void Bind(IBreakLimitSelectCharacterViewModel viewModel)
        {
            _enhanceButton.OnClickAsObservable(30)
                .Subscribe(_ => viewModel.OnClickEnhanceButton())
                .AddTo(this);
            
            _evolutionButton.OnClickAsObservable(30)
                .Subscribe(_ => viewModel.OnClickEvolutionButton())
                .AddTo(this);
            
            viewModel.CurrentCharacterCount
                .SubscribeToText(_hasCurrentCharacterCountText)
                .AddTo(this);

            viewModel.MaxCharacterCount
                .SubscribeToText(_canHaveMaxCharacterCountText)
                .AddTo(this);
            
            // プラスボタンの状態を更新
            var plusButtonView = _plusButtonCharacterNode.Instance.GetComponent<PlusButtonView>();
            // Bound once here rather than through a subscription, so it uses the
            // PlusButtonViewModel instance that exists at Bind time.
            plusButtonView.Bind(viewModel.PlusButtonViewModel);
            
            // ソート
            _sortButton.OnClickAsObservable(30)
                .Subscribe(_ =>
                {
                    viewModel.OnClickSortButton();
                })
                .AddTo(this);

            viewModel.SortName
                .SubscribeToText(_sortNameText)
                .AddTo(this);

            // UniRx emits the toggle's current value when subscribed, so the view model receives
            // an initial sort order during Bind as well as on each change.
            _sortOrderToggle.OnValueChangedAsObservable()
                .Select(isOn => isOn ? SortOrder.Descending : SortOrder.Ascending) // 昇降順を反転させている。コードもトグルのON OFFを反転させる必要がある
                .Subscribe(viewModel.OnClickSortOrderToggle)
                .AddTo(this);

            viewModel.CharacterThumbnailList
                .Subscribe((List<ICommonCharacterThumbnailViewModel> list) =>
                {
                    // キャラが0件の時は、キャラがいません　が表示され、スライドリストが非表示になる
                    _slideListDNode.gameObject.SetActive(list != null);
                    _nothingText.gameObject.SetActive(list == null);
                    if (list != null)
                    {
                        UpdateListNode(list);
                    }
                }).AddTo(this);
        }

        /// <summary>
        /// A null list hides the slide list in Bind. An empty, non-null list keeps the slide list
        /// active, passes it no entries, and also shows the "nothing" text, so both cases display
        /// the message.
        /// </summary>
        private void UpdateListNode(List<ICommonCharacterThumbnailViewModel> characterList)
        {
            var slideListDView = _slideListDNode.Instance.GetComponent<SlideListDView>();
            slideListDView.UpdateCharacterList(characterList);
            if (characterList.Count == 0)
            {
                _nothingText.gameObject.SetActive(true);
            }
            else
            {
                _nothingText.gameObject.SetActive(false);
            }
        }
    }
}
