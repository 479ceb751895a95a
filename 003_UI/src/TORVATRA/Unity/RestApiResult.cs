using System.Collections.Generic;

namespace TORVATRA.Unity
{
    /// <summary>
    /// A social API answer whose "entry" is a list, with the paging totals and the HTTP status.
    /// </summary>
    public class RestApiResult<T>
    {
        public int statusCode;
        public int? totalResults;
        public int? startIndex;
        public int? itemsPerPage;
        public List<T> entry;

        public List<T> GetEntry()
        {
            return entry;
        }

        /// <summary>
        /// The first entry, or the default when there is none.
        /// </summary>
        public T GetFirstEntry()
        {
            return entry == null || entry.Count == 0 ? default(T) : entry[0];
        }
    }
}
