/*
 * Lays out one episode card per entry of a view model's card list under a display node. It picks
 * the limited-quest prefab for Event episodes and the regular prefab for all others. UpdateList
 * destroys the existing cards before binding again, while Bind alone adds to whatever is already
 * there.
 */
using UI.Scripts.Interfaces.Episode;
using UI.Scripts.Utils;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// エピソード情報の一覧表示のView
    /// </summary> 
    public class SlideListEpisodeCardView : MonoBehaviour
    {
        /// <summary>
        /// エピソードカード画像
        /// </summary>
        [SerializeField, Header("エピソードカード画像")]
        private EpisodeCardView _episodeCardNode;

        /// <summary>
        /// エピソードカード画像：リミテッドクエスト
        /// </summary>
        [SerializeField, Header("エピソードカード画像：リミテッドクエスト")]
        private EpisodeCardView _eventEpisodeCardNode;

        /// <summary>
        /// 表示する場所
        /// </summary>
        [SerializeField, Header("表示する場所")] private GameObject _episodeCardPartsNode;

        /// <summary>
        /// エピソードカードを表示する
        /// </summary>
        public void Bind(ISlideListEpisodeCardViewModel viewModel)
        {
            // Cards are created in list order, so child order follows the list.
            viewModel.EpisodeCardViewModelList.ForEach(InitializeThumbnailView);
        }

        private void InitializeThumbnailView(IEpisodeCardViewModel episodeCardViewModel)
        {
            var cardNode = _episodeCardNode;
            // An entry of type Event gets the limited-quest prefab. Every other type keeps the
            // regular one.
            if (episodeCardViewModel.EpisodeType == UIEnum.EpisodeType.Event)
            {
                cardNode = _eventEpisodeCardNode;
            }

            var view = Object.Instantiate(
                cardNode,
                _episodeCardPartsNode.transform,
                false);
            view.Bind(episodeCardViewModel);
        }

        //リスト情報の更新
        public void UpdateList(ISlideListEpisodeCardViewModel episodeCardViewModelList)
        {
            // Clearing first makes the new list replace the old cards instead of being appended.
            DeleteThumbnail();
            Bind(episodeCardViewModelList);
        }

        /// <summary>
        /// 撮影画像とオブジェクト等を削除する
        /// </summary>
        private void DeleteThumbnail()
        {
            // Removes every card under the node, whichever prefab created it.
            _episodeCardPartsNode.transform.DestroyChildren();
        }
    }
}
