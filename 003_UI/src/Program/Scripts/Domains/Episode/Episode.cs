/*
 * Immutable general episode record holding an ID, index, title, viewed and open flags and a
 * section title; the type is marked obsolete.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Episode
{
    [System.Obsolete("まとめるのはやめる、各々でモデルを作る")]
    public class Episode
    {
        public Episode(ID id, int index, string title, bool hasViewd, bool isOpen, string sectionTitle = "")
        {
            ID = id;
            Index = index;
            Title = title;
            HasViewed = hasViewd;
            IsOpen = isOpen;
            SectionTitle = sectionTitle;
        }

        /// <summary>
        /// This overload takes no flags and sets both HasViewed and IsOpen to true, so such
        /// episodes always read as opened and viewed.
        /// </summary>
        public Episode(ID id, int index, string title, string sectionTitle)
        {
            ID = id;
            Index = index;
            Title = title;
            HasViewed = true;
            IsOpen = true;
            SectionTitle = sectionTitle;
        }

        public ID ID { get; }
        public int Index { get; }
        public string Title { get; }
        public bool HasViewed { get; }
        public bool IsOpen { get; }
        public string SectionTitle { get; }
    }
}
