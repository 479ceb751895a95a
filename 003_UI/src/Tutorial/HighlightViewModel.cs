/*
 * Plain data holder for a highlight's GameObjectName, Path, OffsetX and DisableClicks, with no
 * behavior of its own.
 */
using UnityEngine;

namespace Tutorial
{
    public class HighlightViewModel
    {
        public string GameObjectName;
        public string Path;
        public int OffsetX;
        public bool DisableClicks;

        /// <summary>
        /// Leaves Path null, OffsetX at 0 and DisableClicks false.
        /// </summary>
        public HighlightViewModel(string gameObjectName)
        {
            GameObjectName = gameObjectName;
        }

        public HighlightViewModel(string gameObjectName, string path, int offsetX, bool disableClicks = false)
        {
            GameObjectName = gameObjectName;
            Path = path;
            OffsetX = offsetX;
            DisableClicks = disableClicks;
        }
    }
}
