using System.Collections.Generic;

namespace TORVATRA.Unity
{
    /// <summary>
    /// A social API answer whose "entry" is a single object; it reads as a one-entry list.
    /// </summary>
    public class RestApiSimplexResult<T>
    {
        public int statusCode;
        public int? totalResults;
        public int? startIndex;
        public int? itemsPerPage;
        public T entry;

        public static implicit operator RestApiResult<T>(RestApiSimplexResult<T> simplex)
        {
            return new RestApiResult<T>
            {
                statusCode = simplex.statusCode,
                totalResults = simplex.totalResults,
                startIndex = simplex.startIndex,
                itemsPerPage = simplex.itemsPerPage,
                entry = simplex.entry == null ? null : new List<T> { simplex.entry }
            };
        }
    }
}
