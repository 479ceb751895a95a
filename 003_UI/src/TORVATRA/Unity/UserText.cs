/*
 * Plain JSON data for a user text: ids, the data text, a nullable status, and nullable ctime and
 * mtime.
 */
using TORVATRA.Unity.Json;

namespace TORVATRA.Unity
{
    public class UserText
    {
        public string textId;
        public string appId;
        public string authorId;
        public string ownerId;
        public string data;
        public int? status;
        public System.DateTime? ctime;
        public System.DateTime? mtime;
    }
}
