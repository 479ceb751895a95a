// Stand-in for the game's server: one request as the client's ApiClient frames it, and the user it speaks for.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public class ApiContext
    {
        public string Method { get; set; }

        public string Path { get; set; }

        /// <summary>
        /// The parts of the path that stood where the route has "{}", in order.
        /// </summary>
        public List<string> Args { get; set; }

        public Dictionary<string, string> Query { get; set; }

        public Dictionary<string, string> Headers { get; set; }

        /// <summary>
        /// The body's messages; for a GET, the ones ApiClient put in the "protobuf" query value.
        /// </summary>
        public List<object> Messages { get; set; }

        public Store Store { get; set; }

        public UserState User { get; set; }

        public T Find<T>() where T : class
        {
            return Messages.OfType<T>().FirstOrDefault();
        }

        public T Require<T>() where T : class
        {
            var message = Find<T>();
            if (message == null)
            {
                throw ApiError.BadRequest("missing " + typeof(T).Name);
            }
            return message;
        }

        public string Arg(int index)
        {
            return Args[index];
        }

        public int IntArg(int index)
        {
            int value;
            if (!int.TryParse(Args[index], out value))
            {
                throw ApiError.BadRequest("not a number: " + Args[index]);
            }
            return value;
        }
    }
}
