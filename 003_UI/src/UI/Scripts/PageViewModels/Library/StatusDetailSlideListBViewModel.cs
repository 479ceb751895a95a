/*
 * Supplies the profile page of a library character: graduate, affiliation, relic and the flavor
 * text of the minimum-grade master. The story can be read only for groups of rarity 3 or higher
 * that the player has acquired. Pressing the story button closes every popup and routes to the
 * episode reader for the group.
 */
using Program.Scripts.Domains.Character.Flavor;
using Program.Scripts.Domains.Character.Flavor.Relic;
using Program.Scripts.Domains.Library.Character;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.PageTransitions.Episode;
using UI.Scripts.Route;

namespace UI.Scripts.PageViewModels.Library
{
    public class StatusDetailSlideListBViewModel : IStatusDetailSlideListBViewModel
    {
        private readonly CharacterLibraryContent _content;
        private readonly bool _isAlreadyAcquiredSameGroup;

        public StatusDetailSlideListBViewModel(CharacterLibraryContent content)
        {
            _content = content;
        }

        public string Graduate => _content.Group.Graduate.Value;
        public string Affiliation => _content.Group.Affiliation.Value;
        public Program.Scripts.Domains.Character.Flavor.Text Flavor => _content.MinCharacterMaster.Text;
        public Relic Relic => _content.Group.Relic;

        public bool CanReadStory => _content.Group.Rarity.Value >= 3 && _content.IsAlreadyAcquired();

        public void OnStoryButton()
        {
            PopupController.Instance.CloseAllStartAsCoroutine();
            // The transition is bound to the group ID before DoTransition runs, so the reader has
            // the group when it opens.
            PageRouter.Instance.GetTransition<EpisodeReadingTransition>()
                .Bind(_content.Group.GroupID);
            PageRouter.Instance.DoTransition<EpisodeReadingTransition>(false);
        }
    }
}
