/*
 * Fills a parent node with one selectable guild icon per entry in the view model's GuildIconList.
 * Bind only appends, so UpdateList destroys the existing icons first. Calling Bind a second time
 * on its own would duplicate every icon.
 */
using Program.Scripts.Domains.MyData;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Parts.Guild
{
    public class SlideListGuildIconSelectView : MonoBehaviour
    {
        [SerializeField, Header("ギルドアイコン")]
        SelectedGuildIconView _guildIconImage = null;

        [SerializeField, Header("表示する場所")]
        GameObject _partsNode = null;

        public void Bind(ISlideListGuildIconSelectViewModel viewModel)
        {
            viewModel.GuildIconList
                     .ForEach(InitializeThumbnailView);
        }

        void InitializeThumbnailView(ISelectedGuildIconViewModel selectedGuildIcon)
        {
            var iconView = Instantiate(_guildIconImage, _partsNode.transform, false);
            iconView.Bind(selectedGuildIcon);
        }

        /// <summary>
        /// The clear-then-bind order is what keeps the icon set equal to the new list.
        /// </summary>
        public void UpdateList(ISlideListGuildIconSelectViewModel listViewModel)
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
