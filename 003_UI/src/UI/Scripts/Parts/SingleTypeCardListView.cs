/*
 * Shows a list of cards of one view type inside a freshly created slide list. Each Bind destroys
 * the slide list from the previous call and instantiates a new one from the prefab under this
 * object. It then creates a card for each view model through MakeCard and hands it to AddElement,
 * which stacks it.
 */
using System.Linq;
using UnityEngine;
using Vexe.Runtime.Extensions;
using UI.Scripts.Utils;
using UI.Scripts.Interfaces.Parts;
using System.Collections.Generic;

namespace UI.Scripts.Parts
{
	/// <summary>
	/// 一貫UIのうち、用いられている同種のカードに関するビューのクラス
	/// </summary>
    public class SingleTypeCardListView : MonoBehaviour
    {
        /// <summary>Unityのスライダーインスタンス</summary>
        [SerializeField]
        [Header("スライダーのプレハブ")]
        GameObject _slideListPrefab;

        /// <summary>適応するカードのプレファブ</summary>
        [SerializeField]
        [Header("カードのプレファブ")]
        GameObject _cardPrefab;

        /// <summary>
        /// Slide list created by the last Bind; null until the first call.
        /// </summary>
        SlideListAView _slideList;

        /// <summary>
        /// バインド
        /// </summary>
        /// <param name="viewModels">ViewModel</param>
        /// <typeparam name="TViewModel">バインドに使うViewModelの型</typeparam>
        /// <typeparam name="TView">カードViewの型。CardViewを継承する必要がある。</typeparam>
        public void Bind<TViewModel, TView>(List<TViewModel> viewModels) 
		    where TViewModel : ICardViewModel
		    where TView : CardView
        {
            if (this._slideList != null)
            {
                Destroy(this._slideList.gameObject);
            }

            this._slideList = Instantiate(_slideListPrefab, this.gameObject.transform, false).GetComponent<SlideListAView>();
			
			// ToList forces every card to be created before any is added; cards are appended in
			// view-model order, and an empty list leaves an empty slide list.
			viewModels.Select(MakeCard<TViewModel, TView>)
				.ToList().ForEach(_slideList.AddElement);
        }

        /// <summary>
        /// カードViewをViewModelから作ります。
        /// </summary>
        /// <param name="viewModel">ビューモデル</param>
        /// <typeparam name="TViewModel">ViewModelの型</typeparam>
        /// <typeparam name="TView">カードViewの型。CardViewを継承する必要がある。</typeparam>
        private GameObject MakeCard<TViewModel, TView>(TViewModel viewModel)
            where TViewModel : ICardViewModel
            where TView : CardView
        {
            // The card is created without a parent, and AddElement parents it later; the card
            // prefab must carry a TView component for Bind to reach it.
            var cardView = Instantiate(_cardPrefab);
            cardView.GetComponent<TView>().Bind(viewModel);
            return cardView;
        }
    }
}
