/*
 * Builds the card for one character: the character name plus one CharacterEpisodeViewModel per
 * normal and per secret episode. Every end-of-reading notification from either list is forwarded
 * into a single stream, so the page listens on one observable instead of on each episode.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Episode.Character;
using UI.Scripts.Interfaces.Episode;
using UI.Scripts.PageViewModels.Common;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageViewModels.Episode
{
    public class CharacterSceneCardViewModel : ICharacterSceneCardViewModel
        {
            private readonly Subject<ICharacterEpisodeViewModel> _showEndEpisodeReadingPopupSubject =
                new Subject<ICharacterEpisodeViewModel>();

            public CharacterSceneCardViewModel(CharacterStory story)
            {
                CharacterName = story.CharacterModel.Name;
                // Normal episodes get GameType.Normal and secret ones GameType.R18. ToList fixes
                // the instances, so the view models exposed in the list are the same ones whose
                // streams are merged below.
                CharacterNormalEpisodeViewModel = story.CharacterNormalEpisodes
                    .Select(information => (ICharacterEpisodeViewModel)new CharacterEpisodeViewModel(information, GameType.Normal)).ToList();
                var characterNormalEpisodetObservableMerge = Observable.Merge(
                    CharacterNormalEpisodeViewModel.Select(x => x.ShowEndEpisodeReadingObservable));
                // Each emission passes on the episode view model that finished reading, so the
                // popup knows which episode and read result to show.
                characterNormalEpisodetObservableMerge.Subscribe(
                    _showEndEpisodeReadingPopupSubject.OnNext);

                CharacterSecretEpisodeViewModel = story.CharacterSecretEpisodes.Select(information =>
                    (ICharacterEpisodeViewModel)new CharacterEpisodeViewModel(information, GameType.R18)).ToList();
                var characterSecretEpisodetObservableMerge = Observable.Merge(
                    CharacterSecretEpisodeViewModel.Select(x => x.ShowEndEpisodeReadingObservable));
                characterSecretEpisodetObservableMerge.Subscribe(
                    _showEndEpisodeReadingPopupSubject.OnNext);
            }

            public string CharacterName { get; private set; }
            public List<ICharacterEpisodeViewModel> CharacterNormalEpisodeViewModel { get; }
            public List<ICharacterEpisodeViewModel> CharacterSecretEpisodeViewModel { get; }
            public IObservable<ICharacterEpisodeViewModel> ShowEndEpisodeReadingPopupObservable =>
                _showEndEpisodeReadingPopupSubject;
        }
    }
