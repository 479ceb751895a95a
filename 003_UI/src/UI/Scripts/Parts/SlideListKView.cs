/*
 * Shows arena list cards for an ISlideListKViewModel and scrolls so the player's own entry sits
 * near the middle of the visible area. Bind stores the view model in a ReactiveProperty, and the
 * subscription made in Start rebuilds the cards whenever a non-null value arrives. A
 * ReactiveProperty sends its current value to new subscribers, so a Bind made before Start is
 * still applied. Scrolling is attempted both after the cards are built and directly from Bind.
 */
using System.Linq;
using UI.Scripts.Interfaces.Arena;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class SlideListKView : MonoBehaviour
    {
        [SerializeField] [Header("アリーナリストカードを表示するためのNode")]
        GameObject _arenaListCardPartsNode;

        [SerializeField] [Header("アリーナリストカードのPrefab")]
        GameObject _arenaListCardGameObject;

        const int MIN_CHILDREN = 6;
        const int MIN_RANK_FOR_SCROLL_MIDDLE = 3;

        ReactiveProperty<ISlideListKViewModel> _viewModel = new ReactiveProperty<ISlideListKViewModel>();

        public void Bind(ISlideListKViewModel slideListKViewModel)
        {
            _viewModel.Value = slideListKViewModel;
            MoveToCenter(slideListKViewModel);
        }

        void Initialize(ISlideListKViewModel slideListKViewModel)
        {
            ClearView();
            ShowArenaListCard(slideListKViewModel);
        }

        void ShowArenaListCard(ISlideListKViewModel slideListKViewModel)
        {
            foreach (var arenaListCardViewModel in slideListKViewModel.ArenaListCardViewModelList)
            {
                var arenaListCardGameObject =
                    Instantiate(_arenaListCardGameObject, _arenaListCardPartsNode.transform);
                arenaListCardGameObject.GetComponent<ArenaListCardView>()
                    .Bind(arenaListCardViewModel);
            }

            MoveToCenter(slideListKViewModel);
        }

        public void MoveToCenter(ISlideListKViewModel slideListKViewModel)
        {
            // With fewer than 6 children under the node, the list is left unscrolled.
            if (_arenaListCardPartsNode.transform.childCount < MIN_CHILDREN)
            {
                return;
            }

            var viewModels = slideListKViewModel.ArenaListCardViewModelList.ToList();

            // With no entry flagged IsSelf, nothing moves.
            var self = viewModels.FirstOrDefault(x => x.IsSelf);
            if (self == null)
            {
                return;
            }

            var rank = self.Rank;

            // Ranks 1 to 3 are already near the top, so the position is left as is.
            if (rank <= MIN_RANK_FOR_SCROLL_MIDDLE)
            {
                return;
            }

            var height = _arenaListCardPartsNode.GetComponent<GridLayoutGroup>().cellSize.y +
                         _arenaListCardPartsNode.GetComponent<GridLayoutGroup>().spacing.y;
            var totalCount = viewModels.Count();
            // Half the visible height counted in rows: for example, a 660-high view with 110 per
            // row (100 cell + 10 spacing) gives 3.
            var scrollableCount = GetComponent<RectTransform>().rect.height / height / 2;
            // This reduces to rank minus scrollableCount: with rank 10 and 3 half-rows, position
            // is 7 and the node's y becomes 7 × 110 = 770, with x kept.
            var position = totalCount - (totalCount - rank) - scrollableCount;

            _arenaListCardPartsNode.GetComponent<RectTransform>().anchoredPosition =
                new Vector2(
                    _arenaListCardPartsNode.GetComponent<RectTransform>().anchoredPosition.x, position * height
                );
        }

        void ClearView()
        {
            _arenaListCardPartsNode.transform.DestroyChildren();
        }

        void Start()
        {
            _viewModel.Where(x => x != null)
                .Subscribe(Initialize);
        }
    }
}
