/*
 * Wraps a private copy of string tags taken at construction and answers membership queries with
 * ordinal string equality. ToString joins the tags with spaces for the debugger display.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Domain.Models.Skill {
    [DebuggerDisplay("{ToString()}")]
    public class StringTagCollection {
        private readonly List<string> _tags;

        public StringTagCollection(IEnumerable<string> tags) {
            this._tags = tags != null ? new List<string>(tags) : new List<string>();
        }

        public bool IsEmpty => this._tags.IsEmpty();

        public bool Has(string name) {
            // A null or empty name returns false, even if an empty tag is stored.
            if (string.IsNullOrEmpty(name)) {
                return false;
            }

            return this._tags.Any(tag => name.Equals(tag));
        }

        public bool HasAny(IEnumerable<string> names) {
            if (names == null) {
                return false;
            }

            return names.Any(this._tags.Contains);
        }

        public bool HasAll(IEnumerable<string> names) {
            // An empty tag list returns false even for an empty names sequence. Non-empty tags
            // with empty names return true, because All holds over no elements.
            if (names == null || this._tags.IsEmpty()) {
                return false;
            }

            return names.All(this._tags.Contains);
        }

        public IEnumerable<string> GetAll() {
            // Returns the backing list, not a copy.
            return this._tags;
        }

        public override string ToString() {
            return string.Join(" ", this._tags.ToArray());
        }
    }
}
