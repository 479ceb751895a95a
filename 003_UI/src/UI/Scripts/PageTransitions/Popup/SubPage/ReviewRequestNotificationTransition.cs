/*
 * Sub-page transition that loads no data and binds no view model.
 */
using System.Collections;
using System.Collections.Generic;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UniRx;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    /// <summary>
    /// レビューリクエスト通知の遷移
    /// </summary>
    public class ReviewRequestNotificationTransition : CommonSubPageTransition
    {
        public ReviewRequestNotificationTransition()
        {

        }

        public override IEnumerator LoadAsync()
        {
            // Ends the coroutine at once, so the page is ready without waiting on any request.
            yield break;
        }

        public override void BindLoadedModels()
        {
        }
    }
}
