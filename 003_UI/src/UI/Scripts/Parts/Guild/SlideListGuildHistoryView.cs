/*
 * Shows guild history entries as instantiated rows under a parent node, capped at
 * MAX_DISPLAY_COUNT. Bind destroys any existing rows, then creates and binds one row per entry in
 * list order. Because of that, Bind and UpdateList both replace the content.
 */
using System.Linq;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.Parts.Guild
{
    public class SlideListGuildHistoryView : MonoBehaviour
    {
        /// <summary>
        /// Caps the number of rows created. Take keeps the first 100 of a 250-entry list; a shorter
        /// list is shown in full.
        /// </summary>
        const int MAX_DISPLAY_COUNT = 100;

        [SerializeField, Header("ギルドヒストリー")]
        GuildHistoryView _guildHistoryNode = null;

        [SerializeField, Header("表示する場所")]
        GameObject _partsNode = null;

        public void Bind(ISlideListGuildHistoryViewModel viewModelList)
        {
            // The clear is skipped when there are no children yet. This is also the case after
            // UpdateList has already cleared the node.
            if (_partsNode.transform.childCount > 0)
            {
                DeleteThumbnail();
            }

            foreach (var guildHistoryViewModel in viewModelList.GuildHistoryList.Take(MAX_DISPLAY_COUNT))
            {
                InitializeThumbnailView(guildHistoryViewModel);
            }
        }

        void InitializeThumbnailView(IGuildHistoryViewModel guildHistoryViewModel)
        {
            var historyView = Instantiate(_guildHistoryNode, _partsNode.transform, false);
            historyView.Bind(guildHistoryViewModel);
        }

        public void UpdateList(ISlideListGuildHistoryViewModel listViewModel)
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
