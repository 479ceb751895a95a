/*
 * Declares one episode card: type, chapter number and title, image ID, read flag and its
 * EpisodeInfomation list, with selection exposed as an observable next to the OnClickEvent and
 * DeselectThumbnail methods.
 */
using UniRx;
using Program.Scripts.Domains.Episode;
using UI.Scripts.UIEnum;
using System.Collections.Generic;

namespace UI.Scripts.Interfaces.Episode
{
    public interface IEpisodeCardViewModel
    {
        EpisodeType EpisodeType { get; }
        int ChapterNumber { get; }
        string ChapterTitle { get; }
        string EpisodeImageID { get; }
        bool IsRead { get; }
        List<EpisodeInfomation> EpisodeInfomationList { get; }
        IObservable<bool> IsSelected { get; }
        
        void OnClickEvent();
        void DeselectThumbnail();
    }
}
