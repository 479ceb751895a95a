/*
 * Fills one reward row from a view model: it writes the reward name and count as text, then places
 * a thumbnail under the thumbnail node. The thumbnail is a new instance of the thumbnail prefab,
 * bound to the model's own thumbnail sub-model.
 */
using UI.Scripts.Interfaces.Episode;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class RewardObtainView : MonoBehaviour
    {
        [SerializeField] [Header("報酬サムネイルノード")]
        GameObject _commonThumbnailPartsNode;

        [SerializeField] [Header("アイテムサムネイル")]
        CommonItemThumbnail _itemThumbnailView;

        [SerializeField] [Header("報酬名テキスト")]
        Text _rewardNameText;

        [SerializeField] [Header("報酬獲得数テキスト")]
        Text _rewardNumberText;

        public void Bind(IRewardObtainViewModel viewModel)
        {
            _rewardNameText.text = viewModel.Name;
            _rewardNumberText.text = viewModel.Count.ToString();
            SetReward(viewModel);
        }

        void SetReward(IRewardObtainViewModel viewModel)
        {
            // Every call instantiates a fresh copy. Nothing here removes earlier children, so
            // binding the same view twice leaves two thumbnails under the node.
            var itemCharacterThumbnailView = Instantiate(_itemThumbnailView, _commonThumbnailPartsNode.transform);
            itemCharacterThumbnailView.Bind(viewModel.CommonItemThumbnailViewModel);
        }
    }
}
