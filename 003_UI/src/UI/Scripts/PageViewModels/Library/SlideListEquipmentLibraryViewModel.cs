/*
 * Maps an already sorted sequence of equipment library contents to thumbnail view models for a
 * slide list, keeping input order.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Library.Equipment;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.Interfaces.Library;

namespace UI.Scripts.PageViewModels.Library
{
    public class SlideListEquipmentLibraryViewModel : ISlideListEquipmentLibraryViewModel
    {
        private readonly IEnumerable<EquipmentLibraryContent> _sortedContentList;

        public SlideListEquipmentLibraryViewModel(IEnumerable<EquipmentLibraryContent> sortedContentList)
        {
            _sortedContentList = sortedContentList;
        }

        /// <summary>
        /// Each read enumerates the sequence again and creates new thumbnail objects, so two reads
        /// return different instances.
        /// </summary>
        public List<ICommonEquipmentThumbnailViewModel> EquipmentList
            => _sortedContentList
                .Select(content => new CommonEquipmentThumbnailViewModel(content))
                .Cast<ICommonEquipmentThumbnailViewModel>()
                .ToList();
    }
}
