/*
 * Notice visual data: announcement ID, image resource ID and NoticeImageType.
 */
using UI.Scripts.UIEnum;

namespace UI.Scripts.Interfaces.Gacha
{
    public interface IInformationVisualViewModel
    {
        int AnnounceID { get; }
        string ResourceImageID { get; }
        NoticeImageType ImageType { get; }
    }
}
