/*
 * Carries the data for one image shown on an information title: the announce ID it belongs to, the
 * image resource ID and the image type.
 */
using UI.Scripts.Interfaces.Gacha;
using UI.Scripts.UIEnum;

namespace UI.Scripts.PageViewModels.Information
{
    /// <summary>
    /// お知らせタイトルに表示する画像ViewModel
    /// </summary>
    public class InformationVisualViewModel : IInformationVisualViewModel
    {
        /// <summary>
        /// All three values are set once here; the private setters are written nowhere else in this
        /// class.
        /// </summary>
        public InformationVisualViewModel(int announceID, string resourceImageID, NoticeImageType type)
        {
            AnnounceID = announceID;
            ResourceImageID = resourceImageID;
            ImageType = type;
        }

        /// <summary>
        /// お知らせID
        /// </summary>
        public int AnnounceID { get; private set; }
        
        /// <summary>
        /// 画像のリソースID
        /// </summary>
        public string ResourceImageID { get; private set; }
        
        /// <summary>
        /// 画像の種類
        /// </summary>
        public NoticeImageType ImageType { get; private set; }
    }
}
