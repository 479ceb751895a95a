using System;

namespace Start
{
    /// <summary>
    /// Prints the page and popup changes, looked at after each frame's scripts.
    /// </summary>
    public sealed class Watcher
    {
        private readonly RunResult _result;
        private object _page;
        private object _popup;

        public Watcher(RunResult result)
        {
            _result = result;
        }

        public void Check()
        {
            // Looked up by name on every call. A missing router counts as no page.
            var router = Scripts.Instance("UI.Scripts.Route.PageRouter");
            var page = router == null ? null : Scripts.Get(router, "CurrentPageTransition");
            // Equals compares by reference unless the type overrides it. Going to null records
            // nothing, but the next page is printed even if it is the same one again.
            if (!Equals(page, _page))
            {
                _page = page;
                if (page != null)
                {
                    var name = page.GetType().Name;
                    _result.Pages.Add(name);
                    Console.WriteLine("[start] page: " + name);
                }
            }

            var popups = Scripts.Instance("UI.Scripts.Route.PopupController");
            var popup = popups == null ? null : Scripts.Get(popups, "CurrentPopupTransition");
            if (!Equals(popup, _popup))
            {
                _popup = popup;
                // A closed popup prints "none" but is not added to Popups.
                var name = popup == null ? "none" : popup.GetType().Name;
                if (popup != null)
                {
                    _result.Popups.Add(name);
                }
                Console.WriteLine("[start] popup: " + name);
            }
        }
    }
}
