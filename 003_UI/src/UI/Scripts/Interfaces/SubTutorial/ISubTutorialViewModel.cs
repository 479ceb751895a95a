/*
 * Title and list of page sprites for one sub tutorial.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UI.Scripts.Interfaces.SubTutorial
{
    public interface ISubTutorialViewModel
    {
        public List<Sprite> PageSprites { get; }
        public string Title { get; }
    }
}
