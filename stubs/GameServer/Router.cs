// Stand-in for the game's server: picks the handler of a method and path; "{}" in a route matches one path part.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public class Router
    {
        private class Route
        {
            public string Method;
            public string[] Parts;
            public bool NeedsUser;
            public Func<ApiContext, IEnumerable<object>> Handler;
        }

        private readonly List<Route> _routes = new List<Route>();

        /// <summary>
        /// A route with the same method and parts replaces none; the first one added wins, so
        /// fixed paths are added before the "{}" ones that would also match them.
        /// </summary>
        public void Add(string method, string path, Func<ApiContext, IEnumerable<object>> handler, bool needsUser = true)
        {
            _routes.Add(new Route
            {
                Method = method,
                Parts = Split(path),
                NeedsUser = needsUser,
                Handler = handler
            });
        }

        public void Get(string path, Func<ApiContext, IEnumerable<object>> handler) { Add("GET", path, handler); }
        public void Post(string path, Func<ApiContext, IEnumerable<object>> handler) { Add("POST", path, handler); }
        public void Put(string path, Func<ApiContext, IEnumerable<object>> handler) { Add("PUT", path, handler); }
        public void Delete(string path, Func<ApiContext, IEnumerable<object>> handler) { Add("DELETE", path, handler); }

        public int Count
        {
            get { return _routes.Count; }
        }

        public List<object> Dispatch(ApiContext context)
        {
            var parts = Split(context.Path);
            var pathKnown = false;
            foreach (var route in _routes)
            {
                var args = Match(route.Parts, parts);
                if (args == null)
                {
                    continue;
                }
                pathKnown = true;
                if (route.Method != context.Method)
                {
                    continue;
                }
                context.Args = args;
                if (route.NeedsUser)
                {
                    context.User = context.Store.Authenticate(context.Headers);
                }
                return (route.Handler(context) ?? Enumerable.Empty<object>()).Where(m => m != null).ToList();
            }
            throw pathKnown ? new ApiError(405, "method not allowed") : ApiError.NotFound("no route " + context.Path);
        }

        private static List<string> Match(string[] pattern, string[] parts)
        {
            if (pattern.Length != parts.Length)
            {
                return null;
            }
            var args = new List<string>();
            for (var i = 0; i < pattern.Length; i++)
            {
                if (pattern[i] == "{}") args.Add(parts[i]);
                else if (pattern[i] != parts[i]) return null;
            }
            return args;
        }

        private static string[] Split(string path)
        {
            return path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
