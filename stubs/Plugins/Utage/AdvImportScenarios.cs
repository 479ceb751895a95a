// Stand-in for the Utage adventure engine (namespace Utage): the imported scenario data the game
// loads from an asset bundle: chapters, each with its setting sheets and its scenario books.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Utage
{
    public class AdvImportScenarios : ScriptableObject
    {
        [SerializeField]
        private List<AdvChapterData> _chapters = new List<AdvChapterData>();

        public List<AdvChapterData> Chapters
        {
            get { return _chapters; }
        }
    }

    [Serializable]
    public class AdvChapterData
    {
        public string ChapterName;

        [SerializeField]
        private List<StringGrid> _settingList = new List<StringGrid>();

        [SerializeField]
        private List<AdvImportBook> _dataList = new List<AdvImportBook>();

        public List<StringGrid> SettingList
        {
            get { return _settingList; }
        }

        public List<AdvImportBook> DataList
        {
            get { return _dataList; }
        }
    }

    // One scenario book: its sheets of commands.
    [Serializable]
    public class AdvImportBook
    {
        [SerializeField]
        private List<StringGrid> _importGridList = new List<StringGrid>();

        public List<StringGrid> ImportGridList
        {
            get { return _importGridList; }
        }
    }
}
