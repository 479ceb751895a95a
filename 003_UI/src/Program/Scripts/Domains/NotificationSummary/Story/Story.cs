/*
 * Wraps the unread character-episode flag and the unread side-story-episode flag in reactive
 * properties. Each is exposed as an observable that emits the current value to new subscribers and
 * any later change.
 */
using System;
using UniRx;

namespace Program.Scripts.Domains.NotificationSummary.Story
{
    public class Story
    {
        public BoolReactiveProperty _existsUnReadCharacterEpisode;
        private BoolReactiveProperty _existsUnReadSideStoryEpisode;

        public Story (bool existsUnReadCharacterEpisode, bool existsUnReadSideStoryEpisode)
        {
            _existsUnReadCharacterEpisode = new BoolReactiveProperty (existsUnReadCharacterEpisode);
            _existsUnReadSideStoryEpisode = new BoolReactiveProperty (existsUnReadSideStoryEpisode);
        }
        public IObservable<bool> OnExistsUnReadCharacterEpisode ()
        {
            return _existsUnReadCharacterEpisode;
        }

        public IObservable<bool> OnExistsUnReadSideStoryEpisode ()
        {
            return _existsUnReadSideStoryEpisode;
        }
    }
}
