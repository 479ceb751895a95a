using System.Collections;
using System.Collections.Generic;

namespace TORVATRA.Unity
{
    /// <summary>
    /// The query of a social API request: which fields to return, paging and a filter. Values are
    /// kept by their query key; a subclass adds the keys its API knows.
    /// </summary>
    public class QueryParameterBuilder
    {
        // A Hashtable reads a missing key as null, which the subclasses rely on.
        protected readonly Hashtable _parameters = new Hashtable();

        public QueryParameterBuilder()
        {
            _parameters["fields"] = new List<string>();
        }

        protected List<string> fields
        {
            get { return (List<string>) _parameters["fields"]; }
            set { _parameters["fields"] = value ?? new List<string>(); }
        }

        protected int? count
        {
            get { return (int?) _parameters["count"]; }
            set { Set("count", value); }
        }

        protected int? startIndex
        {
            get { return (int?) _parameters["startIndex"]; }
            set { Set("startIndex", value); }
        }

        protected string filterBy
        {
            get { return _parameters["filterBy"] as string; }
            set { Set("filterBy", value); }
        }

        protected string filterOp
        {
            get { return _parameters["filterOp"] as string; }
            set { Set("filterOp", value); }
        }

        protected string filterValue
        {
            get { return _parameters["filterValue"] as string; }
            set { Set("filterValue", value); }
        }

        /// <summary>
        /// The parameters as query pairs; the field list is sent comma separated, and an empty
        /// list is not sent.
        /// </summary>
        internal IEnumerable<KeyValuePair<string, string>> ToQuery()
        {
            foreach (DictionaryEntry pair in _parameters)
            {
                var list = pair.Value as List<string>;
                if (list != null)
                {
                    if (list.Count > 0) yield return new KeyValuePair<string, string>((string) pair.Key, string.Join(",", list.ToArray()));
                    continue;
                }
                yield return new KeyValuePair<string, string>((string) pair.Key, pair.Value.ToString());
            }
        }

        // Null removes the key, so the parameter is not sent.
        private void Set(string key, object value)
        {
            if (value == null) _parameters.Remove(key);
            else _parameters[key] = value;
        }
    }
}
