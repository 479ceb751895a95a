/*
 * Remembers one first-access flag per SubTutorialPage in a dictionary; callers check HasCache
 * before calling Get.
 */
using System.Collections.Generic;
using UI.Scripts.UIEnum;
using UniRx;

namespace Program.Scripts.Infrastructures.Caches.SubTutorial
{
    public class SubTutorialCache
    {
        private Dictionary<SubTutorialPage, bool> _subTutorialIsFirstAccessCache;

        public SubTutorialCache()
        {
            _subTutorialIsFirstAccessCache = new Dictionary<SubTutorialPage, bool>();
        }

        public bool HasCache(SubTutorialPage page)
        {
            return _subTutorialIsFirstAccessCache.ContainsKey(page);
        }

        public bool Get(SubTutorialPage page)
        {
            // Throws KeyNotFoundException for a page that was never added.
            return _subTutorialIsFirstAccessCache[page];
        }

        public void Add(SubTutorialPage page, bool isFirstAccess)
        {
            // Adding a page a second time overwrites its earlier flag.
            _subTutorialIsFirstAccessCache[page] = isFirstAccess;
        }
    }
}
