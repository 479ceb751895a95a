/*
 * Wraps one character episode for the episode list. Most members pass domain values straight
 * through, while the read flow starts an ADV scenario, waits for it to end and, on a first read,
 * reports it before signalling listeners. OnClickCharacterStoryRead subscribes to the controller's
 * end stream. EndEpisode resumes game music and drops that subscription. EndReadingEpisode shows a
 * loader, records the read and publishes this view model with the returned read result.
 */
using System;
using Adventure.Scripts;
using Program.Scripts.Domains.Episode.Character;
using Program.Scripts.Components.Episode;
using UI.Scripts.Interfaces.Episode;
using UI.Scripts.PageTransitions;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Episode
{
    public class CharacterEpisodeViewModel : ICharacterEpisodeViewModel
    {
        private readonly CharacterEpisode _episode;
        private readonly Subject<Unit> _showCharacterPopupSubject = new Subject<Unit>();
        private CharacterEpisodeRead _characterEpisodeRead;
        /// <summary>
        /// Emits this view model once a first read has been recorded, after CharacterEpisodeRead
        /// has been set, so a subscriber can take the result straight from it.
        /// </summary>
        private readonly Subject<ICharacterEpisodeViewModel> _showEndEpisodeReadingSubject = new Subject<ICharacterEpisodeViewModel>();
        /// <summary>
        /// Holds the subscription to AdvController's end stream between starting a scenario and its
        /// end, and is null until the first read.
        /// </summary>
        private IDisposable _endEpisodeDisposable;

        public CharacterEpisodeViewModel(CharacterEpisode episode, GameType gameType)
        {
            _episode = episode;
            GameType = gameType;
        }

        public IObservable<bool> IsReleased => _episode.IsReleased;

        public string EvolutionGroupName => _episode.EvolutionGroupName;
        /// <summary>
        /// The episode kind enum's numeric value, so the order of that enum sets the story number
        /// shown.
        /// </summary>
        public int StoryNumber => (int)_episode.EpisodeKind;
        public string EpisodeName => _episode.EpisodeName;
        public IObservable<bool> IsAlreadyRead => _episode.IsAlreadyRead;
        public string EpisodeImageID => _episode.ResourceID;
        public GameType GameType { get; }
        public string RewardText => _episode.RewardText;
        public int RewardCount => _episode.RewardCount;
        public string CurrencyIconID => _episode.CurrencyIconID;
        public IObservable<Unit> ShowCharacterPopupObservable => _showCharacterPopupSubject;
        public IObservable<ICharacterEpisodeViewModel> ShowEndEpisodeReadingObservable => _showEndEpisodeReadingSubject;

        public CharacterEpisode CharacterEpisode => _episode;
        public CharacterEpisodeRead CharacterEpisodeRead => _characterEpisodeRead;

        public void OnClickEventButton()
        {
            _showCharacterPopupSubject.OnNext(Unit.Default);
        }

        public void OnClickCharacterStoryRead()
        {
            // Dropping any earlier end subscription means repeated taps leave a single handler, so
            // EndEpisode runs once per scenario end. The end subscription is made before the
            // scenario starts so that an early end is not missed.
            _endEpisodeDisposable?.Dispose();
            _endEpisodeDisposable = AdvController.Instance.EndEpisodeObservable.Subscribe(_ =>
            {
                EndEpisode();
            });
            AdvController.Instance.StartPlayCharaScenario(_episode.Character.ResourceID.Value, _episode.EpisodeKind, true).Subscribe(_ =>
            {
                Debug.Log("起動完了");
            }, ex =>
            {
                // A start failure is only logged, and the end subscription made above stays in
                // place.
                Debug.unityLogger.LogError("[ADV]", ex.Message);
            });
        }

        //ADV終わったらする
        private void EndEpisode()
        {
            // Unsubscribing first means later end events from other scenarios no longer reach this
            // episode.
            _endEpisodeDisposable.Dispose();
            SoundPlayer.Instance.ResumeGameBgmFromADV();
            if (_episode.IsAlreadyRead.Value)
            {
                // 既に読んでいた場合は何もしない
                return;
            }

            EndReadingEpisode();
        }

        private void EndReadingEpisode()
        {
            var loadingObject = LoadingShortTransition.StartLoading(true);
            EpisodeReadingComponent.Instance.ReadCharacterEpisode(_episode.EpisodeID, _episode.Character)
                .Subscribe(episode =>
                {
                    LoadingShortTransition.EndLoading(loadingObject);
                    // This runs only on success, so after a failure the episode is still unread
                    // and the next viewing calls ReadCharacterEpisode again.
                    _episode.ReadingCharacterEpisode();
                    _characterEpisodeRead = episode;
                    _showEndEpisodeReadingSubject.OnNext(this);
                }, ex =>
                {
                    // The loader is closed on both paths so that a failed call does not leave it
                    // on screen.
                    LoadingShortTransition.EndLoading(loadingObject);
                    Debug.LogException(ex);
                });
        }
    }
}
