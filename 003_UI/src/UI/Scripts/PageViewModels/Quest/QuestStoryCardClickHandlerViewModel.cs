/*
 * Builds the click stream for a quest story card as a cold UniRx chain that runs once per
 * subscription: the confirmation popup, the quest episode start notice, story playback, the
 * episode end notice and then a model refresh. The quest travels with the chapter and scenario in
 * a QuestStoryCardClickStreamState, and the notify steps cast the state back to reach it. Both
 * notices are skipped for a quest that is already cleared. Otherwise each runs under a short
 * loading transition and then passes the unchanged state on.
 */
using System;
using Program.Scripts.Components.Quest;
using Program.Scripts.Domains.Episode.Scenario;
using Program.Scripts.Domains.Quest;
using Program.Scripts.Domains.World.Chapter;
using UI.Scripts.PageTransitions.Loading;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UniRx;

namespace UI.Scripts.PageViewModels.Quest
{
    /// <summary>
    /// クエストのストーリーカードのクリックストリームハンドラ
    /// </summary>
    public class QuestStoryCardClickHandlerViewModel: StoryCardClickHandlerViewModel
    {
        #region Constructor

        /// <summary>
        /// Leaves ClickStream unset and both flags false, so a subclass that uses this constructor
        /// must build the stream itself.
        /// </summary>
        protected QuestStoryCardClickHandlerViewModel()
        {
            
        }

        public QuestStoryCardClickHandlerViewModel(
            IChapter chapter,
            global::Program.Scripts.Domains.Quest.Quest quest)
        {
            IsVisible = true;
            IsEnabled = true;
            
            // The scenario is taken from the quest, so the base PlayStory step plays that quest's
            // scenario number.
            var scenario = quest.GetScenario();
            // This resolves to the five-step override below rather than the base two-step chain,
            // so every subscription to ClickStream runs all five steps.
            ClickStream = CreateStoryCardClickStream(new QuestStoryCardClickStreamState
            {
                Chapter = chapter,
                Scenario = scenario,
                Quest = quest
            });
        }

        #endregion

        #region Internal
        
        /// <summary>
        /// Adds the quest so the notify steps can read its ID and its cleared status; the casts
        /// below throw InvalidCastException if a plain ClickStreamState reaches them.
        /// </summary>
        protected class QuestStoryCardClickStreamState: ClickStreamState
        {
            public global::Program.Scripts.Domains.Quest.Quest Quest;
        }
        
        #endregion
        
        #region Protected

        protected override IObservable<Unit> CreateStoryCardClickStream(ClickStreamState state)
        {
            /*
             * 確認ポップアップ表示
             * クエスト開始通知
             * ストーリー再生
             * クエスト終了通知
             * モデル再生成
             */
            return Observable.Return(state)
                .SelectMany(ShowConfirmationPopup)
                .SelectMany(NotifyQuestEpisodeStart)
                .SelectMany(PlayStory)
                .SelectMany(NotifyQuestEpisodeEnd)
                .SelectMany(RefreshModel)
                .AsUnitObservable();
        }
        
        /// <summary>
        /// Runs as the last step; by default it passes the state through unchanged so that
        /// subclasses can hook in here.
        /// </summary>
        protected virtual IObservable<ClickStreamState> RefreshModel(ClickStreamState state)
        {
            // なにもしない
            return Observable.Return(state);
        }
            
        #endregion
        
        #region Private

        /// <summary>
        /// クエスト開始通知 
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        private IObservable<ClickStreamState> NotifyQuestEpisodeStart(ClickStreamState state)
        {
            // The cleared status is read when this step runs, on each subscription, not when the
            // card view model is built.
            var castedState = (QuestStoryCardClickStreamState)state;
            
            // 攻略済みならスルー
            if (castedState.Quest.IsCleared())
            {
                return Observable.Return(state);
            }
            
            // ロード付き 
            return Observable.Return(castedState)
                .DoWithShortLoadingTransition(s =>
                {
                    // 通知
                    return QuestComponent.Instance.StartQuestEpisode(s.Chapter.ID, s.Quest.Id);
                }).Select(_ => state);
        }

        /// <summary>
        /// クエスト終了通知呼び出し 
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        private IObservable<ClickStreamState> NotifyQuestEpisodeEnd(ClickStreamState state)
        {
            // Makes the same cleared check as the start notice, but it is evaluated only after the
            // story has finished playing.
            var castedState = (QuestStoryCardClickStreamState)state;
            
            // 攻略済みならスルー
            if (castedState.Quest.IsCleared())
            {
                return Observable.Return(state);
            }
            
            // ロード付き 
            return Observable.Return(castedState)
                .DoWithShortLoadingTransition(s =>
                {
                    // 通知
                    return QuestComponent.Instance.EndQuestEpisode(s.Chapter.ID, s.Quest.Id);
                }).Select(_ => state);
        }
        
        #endregion
    }
}
