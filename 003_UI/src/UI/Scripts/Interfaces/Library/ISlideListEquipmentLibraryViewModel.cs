/*
 * Equipment thumbnails shown in the equipment library list.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Equipment;

namespace UI.Scripts.Interfaces.Library
{
    public interface ISlideListEquipmentLibraryViewModel
    {
        List<ICommonEquipmentThumbnailViewModel> EquipmentList { get; }
    }
}
