/*
 * Shows a page's sub tutorial the first time the page is entered, then records that access.
 */
using System;
using Program.Scripts.Components.SubTutorial;
using UI.Scripts.Interfaces.SubTutorial;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.UIEnum;
using UnityEngine;
using UniRx;

namespace UI.Scripts.PageViewModels.SubTutorial
{
    /// <summary>
    /// 画面外から起動させるViewModel
    /// </summary>
    public class SubTutorialInvokerViewModel : ISubTutorialInvokerViewModel
    {

        /// <summary>
        /// Without a page argument, SubTutorialPage keeps the enum's default value unless a
        /// subclass sets it.
        /// </summary>
        public SubTutorialInvokerViewModel() { }
        public SubTutorialInvokerViewModel(SubTutorialPage page)
        {
            SubTutorialPage = page;
        }

        #region ISubTutorialInvokerViewModel

        public SubTutorialPage SubTutorialPage { get; protected set; }
        public void OnEnterPageWithSubTutorial()
        {
            // LimitedQuest is skipped entirely, so its tutorial is never shown or recorded here.
            if (SubTutorialPage == SubTutorialPage.LimitedQuest)
            {
                return;
            }
            // Each step runs only after the previous one emits. A false first-access result stops
            // the chain, and access is recorded only after ShowSubPage emits.
            SubTutorialComponent.Instance.IsFirstAccess(SubTutorialPage)
                .Where(isFirstAccess => isFirstAccess)
                .SelectMany(_ => SubTutorialTransition.ShowSubPage(SubTutorialPage))
                .SelectMany(_ => SubTutorialComponent.Instance.NotifyAccess(SubTutorialPage))
                .Subscribe();
        }

        #endregion
    }
}
