/*
 * Presents quest and chapter operations from an IQuestContext. The lazily created Instance uses
 * Context.GetInstance(). Calls are forwarded unchanged, except GetChapter, which also refreshes
 * the quest conditions with each chapter it returns. StartQuestEpisode and EndQuestEpisode take
 * the same chapter and quest ID pair.
 */
using System.Collections.Generic;

using UniRx;

using Program.Scripts.Domains.MyData.Quest;
using Program.Scripts.Domains.World;
using Program.Scripts.Domains.World.Chapter;
using Program.Scripts.Domains.Quest;
using Program.Scripts.Domains.Quest.QuestBattle;

namespace Program.Scripts.Components.Quest
{
    public class QuestComponent
    {
        private static QuestComponent _instance;
        private IQuestContext _context;
        public QuestComponent(IQuestContext context)
        {
            this._context = context;
        }

        public static QuestComponent Instance
        {
            get
            {
                // Created on first access and reused afterwards. The public constructor allows
                // another context to be injected.
                return _instance ?? (_instance = new QuestComponent(Context.GetInstance()));
            }
        }

        /// <summary>
        ///ワールドIDを取得する
        /// </summary>
        /// <returns>ワールドIDのリスト</returns>
        public IObservable<List<Domains.World.ID>> GetWorldIDList()
        {
            // Forwards to the context's GetListableWoldID, spelled as it stands.
            return _context.GetListableWoldID();
        }

        /// <summary>
        ///チャプターIDのリストを取得する
        /// </summary>
        /// <returns>チャプターIDのリスト</returns>
        public IObservable<List<ListableChapter>> GetListableChapters(Domains.World.ID worldId)
        {
            return _context.GetListableChaptersObservable(worldId);
        }

        /// <summary>
        ///チャプターを取得する
        /// </summary>
        /// <returns>チャプター</returns>
        public IObservable<Chapter> GetChapter(Domains.World.Chapter.ID id)
        {
            // Do runs the condition refresh for each chapter before the subscriber receives it.
            // The refresh only happens if the observable is subscribed to.
            return _context.GetChapterObservable(id).Do(x => Domains.MyData.QuestCondition.Instance.ReflesheQuestConditions(x));
        }

        /// <summary>
        ///チャレンジクエストの開始
        /// </summary>
        public IObservable<Unit> StartQuestEpisode(Domains.World.Chapter.ID chapterId, Domains.Quest.ID questId)
        {
            // Pairs with EndQuestEpisode, which takes the same chapter ID and quest ID.
            return _context.StartQuestEpisode(chapterId, questId);
        }

        /// <summary>
        ///チャレンジクエストの終了
        /// </summary>
        public IObservable<Unit> EndQuestEpisode(Domains.World.Chapter.ID chapterId, Domains.Quest.ID questId)
        {
            return _context.EndQuestEpisode(chapterId, questId);
        }

        /// <summary>
        ///クエストの開放
        /// </summary>
        /// <returns>完了ステータス</returns>
        public IObservable<Unit> OpenQuestByKey(QuestGroupID questGroupId)
        {
            // Forwards to OpenQuestGroupByKey, so the ID passed in names a quest group rather than
            // a single quest.
            return _context.OpenQuestGroupByKey(questGroupId);
        }
    }
}
