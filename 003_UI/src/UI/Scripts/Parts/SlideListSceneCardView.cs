/*
 * Fills a container with scene card thumbnails, one per entry of the view model's list. Event
 * episodes use the limited-quest card prefab and every other episode type uses the normal card
 * prefab. Bind only adds cards, while UpdateList empties the container first and then binds, so it
 * replaces the list.
 */
namespace UI.Scripts.Parts
{
    using UnityEngine;
    using UnityEngine.Assertions;
    using UI.Scripts.Interfaces.Episode;
    using UI.Scripts.UIEnum;
    using UtageExtensions;

    /// <summary> シーンカード 一覧のView </summary>
    public class SlideListSceneCardView : MonoBehaviour
    {
        [SerializeField, Header("シーンカード画像")] SceneCardView _sceneCardNode = default;
        [SerializeField, Header("リミテッドクエスト：シーンカード画像")] SceneCardView _limitedQuestSceneCardNode = default;
        [SerializeField, Header("表示する場所")] GameObject _sceneCardPartsNode = default;

        /// <summary> 初期化イベント </summary>
        /// <param name="viewModel">ViewModel</param>
        public void Bind(ISlideListSceneCardViewModel viewModel)
        {
            // Cards are created in list order, so their sibling order follows the list.
            viewModel.SceneCardViewModelList.ForEach(InitializeThumbnailView);
        }

        void InitializeThumbnailView(ISceneCardViewModel sceneCardViewModel)
        {
            var prefab = _sceneCardNode;
            // For example, an entry whose EpisodeType is Event is built from
            // _limitedQuestSceneCardNode, and any other type keeps the default prefab.
            if (sceneCardViewModel.EpisodeType == EpisodeType.Event)
            {
                prefab = _limitedQuestSceneCardNode;
            }

            var view = Instantiate(prefab, _sceneCardPartsNode.transform, false);
            view.Bind(sceneCardViewModel);
        }

        /// <summary> 一覧更新 </summary>
        /// <param name="sceneCardViewModelList">ViewModel</param>
        public void UpdateList(ISlideListSceneCardViewModel sceneCardViewModelList)
        {
            DeleteThumbnail();
            Bind(sceneCardViewModelList);
        }

        void DeleteThumbnail()
        {
            _sceneCardPartsNode.transform.DestroyChildren();
        }
    }
}
