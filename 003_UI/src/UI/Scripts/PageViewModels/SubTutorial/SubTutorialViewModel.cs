/*
 * Holds the tutorial page sprites and the title for one sub tutorial page, both set once in the
 * constructor.
 */
using System.Collections.Generic;
using Program.Scripts.Components.SubTutorial;
using UI.Scripts.Interfaces.SubTutorial;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.UIEnum;
using UnityEngine;
using UniRx;

namespace UI.Scripts.PageViewModels.SubTutorial
{
    public class SubTutorialViewModel : ISubTutorialViewModel
    {
        public SubTutorialViewModel(
            List<Sprite> pageSprites,
            SubTutorialPage page)
        {
            PageSprites = pageSprites;
            // Only the title looked up for the page is kept; the page value itself is not stored.
            Title = SubTutorialTransition.GetTitle(page);
        }

        public List<Sprite> PageSprites { get; private set; }
        public string Title { get; private set; }
    }
}
