/*
 * Base click handler for story cards. It exposes a cold ClickStream that, on each subscription,
 * shows an optional confirmation popup and then plays the chapter's story through AdvController,
 * emitting once the episode ends. Subclasses add steps by overriding CreateStoryCardClickStream
 * and the separate step methods, which each take and return the same ClickStreamState.
 */
using Adventure.Scripts;
using Program.Scripts.Domains.Episode.Scenario;
using Program.Scripts.Domains.World.Chapter;
using UI.Scripts.Interfaces.Parts;
using UniRx;

namespace UI.Scripts.PageViewModels.Quest
{
    /// <summary>
    /// ストーリーカードのクリックストリームハンドラ
    /// </summary>
    public class StoryCardClickHandlerViewModel: IButtonViewModel
    {
        #region Constructor

        /// <summary>
        /// Leaves ClickStream null and both flags false, for subclasses that set them themselves.
        /// </summary>
        public StoryCardClickHandlerViewModel()
        {
        }

        public StoryCardClickHandlerViewModel(
            IChapter chapter, 
            Scenario scenario)
        {
            IsVisible = true;
            IsEnabled = true;
            
            // This virtual call is made from the constructor, so a subclass override runs before
            // that subclass's own constructor body.
            ClickStream = CreateStoryCardClickStream(new ClickStreamState
            {
                Chapter = chapter,
                Scenario = scenario
            });
        }

        #endregion
        
        #region Internal

        protected class ClickStreamState
        {
            public IChapter Chapter;
            public Scenario Scenario;
        }
        
        #endregion
        
        #region Properties

        public IObservable<Unit> ClickStream { get; protected set; }
        public bool IsVisible { get; protected set; }
        public bool IsEnabled { get; protected set; }

        #endregion
        #region Protected

        /// <summary>
        /// Builds the ID from the chapter ID zero-padded to four digits; for example, chapter 12
        /// gives "Cpt0012".
        /// </summary>
        protected virtual string CreateAdventureResourceID(ClickStreamState state)
        {
            // Advの表示部分とクリア条件部分のインスタンスがとれるまで特殊な処理する
            return $"Cpt{state.Chapter.ID.Value:D4}";
        }

        /// <summary>
        /// 確認ポップアップ表示
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        protected virtual IObservable<ClickStreamState> ShowConfirmationPopup(ClickStreamState state)
        {
            // なにもしない
            return Observable.Return(state);
        }
        
        protected virtual IObservable<Unit> CreateStoryCardClickStream(ClickStreamState state)
        {
            /*
             * 確認ポップアップ表示
             * ストーリー再生
             */
            return Observable.Return(state)
                .SelectMany(ShowConfirmationPopup)
                .SelectMany(PlayStory)
                .AsUnitObservable();
        }

        /// <summary>
        /// ストーリーを再生する
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        protected virtual IObservable<ClickStreamState> PlayStory(ClickStreamState state)
        {
            // クエストストーリーはAdvのシーナリオをつかわない特別仕様
            var advResourceId = CreateAdventureResourceID(state);

            // After playback starts, the step waits until EndEpisodeObservable emits and then
            // passes the original state on.
            return AdvController.Instance.StartPlayMainScenario(advResourceId, state.Scenario.Number, true)
                .SelectMany(_ => AdvController.Instance.EndEpisodeObservable)
                .Select(_ => state);// 再生が終わったら次へ
        }

        #endregion
    }
}
