/*
 * Keeps items sorted by priority as they are added, so enumeration and indexing yield data from
 * lowest to highest priority. PrioritizedItem pairs a priority with its data and compares by
 * priority alone. PrioritizedList stores these pairs and places each new one by checking both ends
 * first, falling back to a binary search. Lookups and removals match on the data, not the
 * priority.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models.Skill
{
    public class PrioritizedItem<T> : IComparable<PrioritizedItem<T>>, IComparable
    {
        public readonly T Data;
        public readonly IComparable Priority;

        public PrioritizedItem(IComparable priority, T data)
        {
            Priority = priority;
            Data = data;
        }


        /// <summary>
        /// Orders by priority only, so two items with equal priority compare as 0 even when their
        /// data differs. A null other sorts before this item.
        /// </summary>
        public int CompareTo(PrioritizedItem<T> other)
        {
            if (ReferenceEquals(this, other)) return 0;
            if (ReferenceEquals(null, other)) return 1;
            return Priority.CompareTo(other.Priority);
        }

        public int CompareTo(object obj)
        {
            if (ReferenceEquals(null, obj)) return 1;
            if (ReferenceEquals(this, obj)) return 0;
            if (!(obj is PrioritizedItem<T>))
            {
                throw new ArgumentException("Object must be of type PrioritySortableItem<T>");
            }
            return CompareTo((PrioritizedItem<T>)obj);
        }
    }

    /// <summary>
    /// U types only the Add argument and the GetPriorityOf cast. Items passed through the
    /// constructor or AddRange may carry any IComparable priority.
    /// </summary>
    public class PrioritizedList<T, U> : IEnumerable<T> where U : IComparable
    {
        [Show]
        readonly List<PrioritizedItem<T>> _list;

        public PrioritizedList()
        {
            _list = new List<PrioritizedItem<T>>();
        }

        public PrioritizedList(IEnumerable<PrioritizedItem<T>> source)
        {
            _list = new List<PrioritizedItem<T>>();
            AddRange(source);
        }

        public void AddRange(IEnumerable<PrioritizedItem<T>> source)
        {
            source.Foreach(InsertInOrder);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Same snapshot approach as the generic enumerator below.
            return _list.Select(x => x.Data).ToList().GetEnumerator();
        }

        public IEnumerator<T> GetEnumerator()
        {
            // Copies the data into a new list first, so the list can be changed while a caller is
            // still enumerating.
            return _list.Select(x => x.Data).ToList().GetEnumerator();
        }

        public void Add(U priority, T data)
        {
            var item = new PrioritizedItem<T>(priority, data);
            InsertInOrder(item);
        }

        void InsertInOrder(PrioritizedItem<T> item)
        {
            if (_list.Count == 0)
            {
                _list.Add(item);
                return;
            }

            // Appending when the last item is not greater keeps equal priorities in insertion
            // order at the tail. For example, priorities [1, 3, 3] plus a new 3 go to the end.
            if (_list[_list.Count - 1].CompareTo(item) <= 0)
            {
                _list.Add(item);
                return;
            }

            // An item at or below the first priority goes to the front, ahead of any equal ones.
            if (_list[0].CompareTo(item) >= 0)
            {
                _list.Insert(0, item);
                return;
            }

            // BinarySearch returns the complement of the insertion point when no equal priority
            // exists. Example: [1, 3, 5] with 4 gives ~2, so 4 is inserted at index 2, giving [1,
            // 3, 4, 5]. When an equal priority is found, the new item goes before that match.
            int index = _list.BinarySearch(item);
            if (index < 0)
                _list.Insert(~index, item);
            else
                _list.Insert(index, item);
        }

        public void Clear()
        {
            _list.Clear();
        }

        public bool Contains(T data)
        {
            return _list.Any(x => x.Data.Equals(data));
        }

        public bool Remove(T data)
        {
            // Removes every item holding equal data, not just the first one.
            return _list.RemoveAll(x => x.Data.Equals(data)) > 0;
        }

        public int RemoveAll(Func<T, bool> predicate)
        {
            return _list.RemoveAll(x => predicate(x.Data));
        }

        public int Count
        {
            get { return _list.Count; }
        }

        public int IndexOf(T data)
        {
            return _list.FindIndex(x => x.Data.Equals(data));
        }

        public U GetPriorityOf(T data)
        {
            // Throws, as First does, when no item holds the data. With duplicates, the
            // lowest-priority match is used.
            return (U)_list.First(x => x.Data.Equals(data)).Priority;
        }

        public T this[int index]
        {
            get { return _list[index].Data; }
        }
    }
}
