/*
 * Backs the story index page. Each story button binds an EpisodeType on the router's
 * EpisodeReadingTransition and then asks the router to run that transition. The unread flags and
 * the game type are get-only, with no assignment in this class, so they keep their default values.
 */
using UI.Scripts.Interfaces.Episode;
using UI.Scripts.PageTransitions.Episode;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;

namespace UI.Scripts.SubPage.View
{
    public class IndexStoryViewModel: IIndexStoryViewModel
    {

        /// <summary>
        /// With no constructor or initializer, this property and the three flags below always read
        /// as their type's default value.
        /// </summary>
        public GameType GameType { get; }

        public bool HasUnreadNormalStory { get; }

        public bool HasUnreadAdultStory { get; }

        public bool HasUnreadSideStory { get; }
        
        public void OnClickMainStoryButton()
        {
            // The type is bound on the instance returned by GetTransition before DoTransition is
            // requested for the same transition type, so the reading page opens on the main
            // episodes.
            var episodeReadingTransition = PageRouter.Instance.GetTransition<EpisodeReadingTransition>();
            episodeReadingTransition.Bind(EpisodeType.Main);

            // DoTransition is called with false, as in the other three handlers.
            PageRouter.Instance.DoTransition<EpisodeReadingTransition>(false);
        }
        
        public void OnClickCharacterStoryButton()
        {
            var episodeReadingTransition = PageRouter.Instance.GetTransition<EpisodeReadingTransition>();
            episodeReadingTransition.Bind(EpisodeType.Character);
            
            PageRouter.Instance.DoTransition<EpisodeReadingTransition>(false);
        }
        
        public void OnClickSideStoryButton()
        {
            var episodeReadingTransition = PageRouter.Instance.GetTransition<EpisodeReadingTransition>();
            episodeReadingTransition.Bind(EpisodeType.Side);

            PageRouter.Instance.DoTransition<EpisodeReadingTransition>(false);
        }

        public void OnClickEventStoryButton()
        {
            var episodeReadingTransition = PageRouter.Instance.GetTransition<EpisodeReadingTransition>();
            episodeReadingTransition.Bind(EpisodeType.Event);

            PageRouter.Instance.DoTransition<EpisodeReadingTransition>(false);
        }
    }
}
