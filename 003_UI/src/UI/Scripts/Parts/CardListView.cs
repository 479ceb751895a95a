/*
 * Builds a horizontal slide list of cards from view models. Each Bind destroys the previous list
 * and instantiates a fresh one under this object. For every model, it instantiates the prefab
 * whose index equals the numeric CardType, binds it through the matching static binder and adds it
 * to the list in input order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Interfaces.Parts;
using UI.Scripts.UIEnum;
using UnityEngine;

namespace UI.Scripts.Parts
{
    public class CardListView : MonoBehaviour
    {
        [Header("スライダーのプレハブ")]
        [SerializeField] private GameObject _slideListPrefab;

        [Header("スライダーのプレハブ\n", order = 0)]
        [Header("CardTypeの順番に応じて設定する必要がある：\n", order = 1)]
        [Header("  0: Story\n", order = 2)]
        [Header("  1: Quest", order = 3)]
        [SerializeField] private List<GameObject> _cardPrefabs;

        private SlideListAView _slideList;

        /// <summary>
        /// A CardType that has a prefab but no entry here fails with KeyNotFoundException in
        /// MakeCard.
        /// </summary>
        private static readonly
            Dictionary<CardType, Func<ICardViewModel, GameObject, GameObject>>
            _cardBinders = new Dictionary<CardType, Func<ICardViewModel, GameObject, GameObject>>
            {
                {CardType.Story, BindStoryCard},
                {CardType.Quest, BindQuestCard},
            };

        /// <summary>
        /// カードの配列を描画
        /// </summary>
        /// <param name="viewModels"></param>
        public void Bind(List<ICardViewModel> viewModels)
        {
            if (_slideList != null)
            {
                // Destroy takes effect at the end of the frame, so the old list briefly coexists
                // with the new one.
                Destroy(_slideList.gameObject);
            }

            _slideList = Instantiate(_slideListPrefab, gameObject.transform, false).GetComponent<SlideListAView>();
            viewModels
                .Select(MakeCard)
                .ToList()
                .ForEach(_slideList.AddElement);
        }

        /// <summary>
        /// 1つカードを作る
        /// </summary>
        /// <param name="viewModel"></param>
        /// <returns></returns>
        private GameObject MakeCard(ICardViewModel viewModel)
        {
            // Throws when the enum value has no prefab slot. For example, Quest (1) requires at
            // least 2 prefabs.
            if ((int) viewModel.CardType >= _cardPrefabs.Count)
            {
                throw new Exception(
                    "CardListView: no card prefab set for: " + viewModel.CardType);
            }

            // The card is created without a parent and handed to the slide list through
            // AddElement.
            var cardPrefab = Instantiate(_cardPrefabs[(int) (viewModel.CardType)]);
            return _cardBinders[viewModel.CardType](viewModel, cardPrefab);
        }

        private static GameObject BindStoryCard(ICardViewModel viewModel, GameObject card)
        {
            card.GetComponent<StoryCardView>().Bind(viewModel);
            return card;
        }

        private static GameObject BindQuestCard(ICardViewModel viewModel, GameObject card)
        {
            card.GetComponent<QuestCardView>().Bind(viewModel);
            return card;
        }
    }
}
