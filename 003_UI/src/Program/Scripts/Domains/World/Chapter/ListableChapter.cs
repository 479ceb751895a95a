/*
 * Chapter summary for list screens: master data plus achievement rates, open-quest and new flags,
 * a location and per-difficulty clear statuses. The per-difficulty cleared properties query the
 * status list on each access instead of storing results.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Quest;

namespace Program.Scripts.Domains.World.Chapter
{
    public class ListableChapter : IChapter
    {
        private readonly MasterData _master;

        public ListableChapter(MasterData master, AchievementRate rate, bool hasQuestOpen, ILocation location, bool isNew, List<ClearStatus> listAllCleared)
        {
            _master = master;
            Rate = rate;
            HasQuestOpen = hasQuestOpen;
            Location = location;
            IsNew = isNew;
            ListAllCleared = listAllCleared;
        }

        public ID ID => _master.ID;
        public string Title => _master.Title; 
        public int Number => _master.Number;
        public string Synopsis => _master.Synapsis;
        public AchievementRate Rate { get; private set; }
        public bool HasQuestOpen { get; private set; }
        public string CardResourceId => _master.ResourceID;
        public bool IsNew { get; private set; }
        public List<ClearStatus> ListAllCleared { get ; private set; }

        /// <summary>
        /// Takes the first status for Easy. First throws InvalidOperationException when the list
        /// has no Easy entry, so the list must hold one for each difficulty that is queried.
        /// </summary>
        public bool IsEasyCleared => ListAllCleared.Where(x => x.Difficulity == Quest.Difficulity.Easy).Select(x => x.IsClear).First();
        
        public bool IsNormalCleared => ListAllCleared.Where(x => x.Difficulity == Quest.Difficulity.Normal).Select(x => x.IsClear).First();
        
        public bool IsHardCleared => ListAllCleared.Where(x => x.Difficulity == Quest.Difficulity.Hard).Select(x => x.IsClear).First();
        
        /// <summary>
        /// True when every status is cleared, and also true for an empty list.
        /// </summary>
        public bool IsAllClear => ListAllCleared.All(x => x.IsClear);
        
        public ILocation Location { get; private set; }
    }
}
