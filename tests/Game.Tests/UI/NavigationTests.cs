/*
 * Tests PopupController and PageRouter by stepping their coroutines by hand with Run and Step
 * instead of the engine's frame loop. Three cases are covered: a stack of popups closed back to
 * one, a page transition stopped after its first step, and a second page requested while the first
 * still loads. The "engine loop" collection keeps xUnit from running these tests in parallel with
 * the others in it.
 */
using System.Collections;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Top;
using UI.Scripts.Route;
using UnityEngine;
using Xunit;

namespace Game.Tests.UI
{
    [Collection("engine loop")]
    public class NavigationTests
    {
        [Fact]
        public void ClosingUntilAPopupLeavesThatPopupOnTop()
        {
            var controller = new GameObject("Popups").AddComponent<PopupController>();
            var first = controller.GetCommonPopupTransition(1);
            var second = controller.GetCommonPopupTransition(2);
            var third = controller.GetCommonPopupTransition(3);
            Run(controller.OpenPopup(first));
            Run(controller.OpenPopup(second));
            Run(controller.OpenPopup(third));
            // Each popup's parent is the one opened just before it.
            Assert.Same(second, controller.GetParentTransitionOf(third));

            // The third and second popups are closed without their animations.
            controller.CloseImmediateUntilSelectedPage(first);

            Assert.Same(first, controller.CurrentPopupTransition);
            // The first popup was opened on an empty stack, so it has no parent.
            Assert.Null(controller.GetParentTransitionOf(first));
        }

        [Fact]
        public void StoppedPageTransitionKeepsTheCurrentPage()
        {
            var router = new GameObject("Pages").AddComponent<PageRouter>();
            var top = router.GetTransition<TopTransition>();
            var transition = router.Transition(top);
            // The first step starts the page's load, which waits a frame.
            Assert.True(transition.MoveNext());
            Assert.Same(top, router.NextPageTransition);

            // The stop comes after the first step, while the load is still waiting.
            router.StopTransition();
            Run(transition);

            Assert.Null(router.CurrentPageTransition);
            Assert.Null(router.NextPageTransition);
        }

        [Fact]
        public void PageRequestedWhileAnotherLoadsIsDropped()
        {
            var router = new GameObject("Pages").AddComponent<PageRouter>();
            var top = router.GetTransition<TopTransition>();
            var loading = router.Transition(top);
            Assert.True(loading.MoveNext());

            // The title transition runs to its end while the top page is still loading, and the
            // router drops it.
            Run(router.Transition(router.GetTransition<TitleAppTransition>()));
            Run(loading);

            // The first load, finished afterwards, is what becomes current.
            Assert.Same(top, router.CurrentPageTransition);
        }

        // Steps a coroutine and the coroutines it yields, as the engine's frame loop does.
        private static void Run(IEnumerator routine)
        {
            while (Step(routine))
            {
            }
        }

        private static bool Step(IEnumerator routine)
        {
            // A nested routine yielded as Current runs to its end before the outer one advances. A
            // yielded value that is not an IEnumerator, such as null, is passed over in a single
            // step.
            var nested = routine.Current as IEnumerator;
            return (nested != null && Step(nested)) || routine.MoveNext();
        }
    }
}
