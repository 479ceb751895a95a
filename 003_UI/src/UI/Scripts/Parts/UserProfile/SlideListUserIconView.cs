/*
 * Fills a container with one UserIconSettingView per view model in a list, cloning a template view
 * under _partsNode and binding each clone. UpdateList clears the earlier clones first, so the list
 * is rebuilt rather than appended to.
 */
using UI.Scripts.Interfaces.UserProfile;
using UnityEngine;
using UtageExtensions;

namespace UI.Scripts.Parts.UserProfile
{
    public class SlideListUserIconView : MonoBehaviour
    {
        [SerializeField]
        [Header("ユーザーアイコンリストのView")]
        UserIconSettingView _userIconListView;
        [SerializeField]
        [Header("表示する場所")]
        GameObject _partsNode;

        public void Bind(ISlideListUserIconViewModel viewModel)
        {
            viewModel.UserImageDataList.ForEach(Initalize);
        }
        void Initalize(IUserIconSettingViewModel viewModel)
        {
            // Passing false keeps the template's local position, rotation and scale relative to
            // _partsNode instead of preserving its world placement.
            var view = Object.Instantiate(_userIconListView, _partsNode.transform, false);
            view.Bind(viewModel);
        }
        public void UpdateList(ISlideListUserIconViewModel listViewModel)
        {
            DeleteThumbnail();
            Bind(listViewModel);
        }

        void DeleteThumbnail()
        {
            _partsNode.transform.DestroyChildren();
        }
    }
}
