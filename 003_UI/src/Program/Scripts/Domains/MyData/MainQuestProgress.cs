/*
 * Tracks whether the arena is unlocked, based on how many chapters of world 1 the quest component
 * lists. The shared instance starts that fetch as soon as it is built, and IsArenaOpen stays false
 * until the fetch emits.
 */
using System.Linq;
using Program.Scripts.Components.Quest;
using Program.Scripts.Domains.MyPage;
using Program.Scripts.Domains.World;
using UniRx;

namespace Program.Scripts.Domains.MyData
{
    public sealed class MainQuestProgress
    {
        static readonly MainQuestProgress _singleInstance = new MainQuestProgress();
        public static MainQuestProgress Instance => _singleInstance;

        readonly ReactiveProperty<bool> _isArenaOpen;
		public IReadOnlyReactiveProperty<bool> IsArenaOpen => _isArenaOpen;

		int FIRST_WORLD_ID = 1;
		int COMPLETED_CHAPTER_TO_OPEN_ARENA = 1;

        public MainQuestProgress()
        {
            _isArenaOpen = new ReactiveProperty<bool>(false);
            RefreshProgress().Subscribe();
        }

		public IObservable<Unit> RefreshProgress()
		{
			return QuestComponent.Instance
				.GetListableChapters(new World.ID(FIRST_WORLD_ID))
				.Do(result => 
				{
					// True only when more than one chapter is listed: 2 chapters gives true, while
					// 1 or 0 gives false.
					_isArenaOpen.Value = result.Count() > COMPLETED_CHAPTER_TO_OPEN_ARENA;
				})
				.AsUnitObservable();
		}
	}
}
