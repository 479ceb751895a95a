/*
 * Full chapter detail: master data plus up to three quest collections, one per difficulty.
 * ChapterFactory always builds the easy collection, but normal and hard may be null. Callers pick
 * a collection by difficulty, ask which difficulty to show first, or look up a single quest across
 * all three collections.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Quest;

namespace Program.Scripts.Domains.World.Chapter
{
    public class Chapter : IChapter
    {
        private readonly MasterData _master;

        public Chapter(MasterData master, bool showMaterialPage, string questBgResourceId, QuestCollection easy, QuestCollection normal, QuestCollection hard)
        {
            _master = master;
            ShowMaterialPage = showMaterialPage;
            QuestBgResourceID = questBgResourceId;
            EasyCollection = easy;
            NormalCollection = normal;
            HardCollection = hard;
        }

        public ID ID => _master.ID;
        public string Title => _master.Title; 
        public int Number => _master.Number;
        public string Synopsis => _master.Synapsis;
        public string CardResourceId => _master.ResourceID;
        public bool ShowMaterialPage { get; private set; }
        public string QuestBgResourceID{get; private set;}

        public QuestCollection EasyCollection {get; private set;}
        public QuestCollection NormalCollection {get;private set;}
        public QuestCollection HardCollection {get;private set;}

        /// <summary>
        /// Returns null when the chosen collection is null, or for a difficulty outside the three
        /// handled cases.
        /// </summary>
        public QuestCollection GetGroupByDifficurity(Difficulity difficulity)
        {
            QuestCollection collection = null;
            
            switch(difficulity)
            {
                case Difficulity.Easy:
                    collection = EasyCollection;
                    break;
                case Difficulity.Normal:
                    collection = NormalCollection;
                    break;
                case Difficulity.Hard:
                    collection = HardCollection;
                    break;
                
            }
            return collection;
        }

          /// <summary>
          /// Scans Easy, Normal and Hard in that order and returns the difficulty of the first
          /// non-null collection that still has an uncleared quest. If none has one, it returns
          /// Easy. Example: with Easy fully cleared and one open quest in Normal, the result is
          /// Normal.
          /// </summary>
          public Difficulity GetUnClearDifficulity()
        {
            var difficulityList = new List<QuestCollection>(){EasyCollection, NormalCollection, HardCollection};

            var clearableCollection = difficulityList.FirstOrDefault(questCollection => questCollection != null && questCollection.HasUnclearQuest());

            return clearableCollection == null ? Difficulity.Easy : clearableCollection.Difficulity;
        }

        /// <summary>
        /// Searches Easy, then Normal, then Hard, and returns the first quest whose Id matches.
        /// Returns null when no collection holds it.
        /// </summary>
        public Quest.Quest GetQuestByID(Quest.ID id)
        {
            var quest = EasyCollection.QuestList.FirstOrDefault(quest => quest.Id == id);
            if(quest != null) return quest;

            quest = NormalCollection?.QuestList.FirstOrDefault(quest => quest.Id == id);
             if(quest != null) return quest;

            return HardCollection?.QuestList.FirstOrDefault(quest => quest.Id == id);
        }

    }
}
