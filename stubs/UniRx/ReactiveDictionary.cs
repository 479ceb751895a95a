// Stand-in for UniRx: ReactiveDictionary, a dictionary that publishes its adds and count
// changes.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UniRx
{
    public struct DictionaryAddEvent<TKey, TValue>
    {
        public DictionaryAddEvent(TKey key, TValue value)
            : this()
        {
            Key = key;
            Value = value;
        }

        public TKey Key { get; private set; }
        public TValue Value { get; private set; }
    }

    public class ReactiveDictionary<TKey, TValue> : IDictionary<TKey, TValue>
    {
        private readonly Dictionary<TKey, TValue> _inner = new Dictionary<TKey, TValue>();
        private Subject<DictionaryAddEvent<TKey, TValue>> _add;
        private Subject<int> _countChanged;

        public int Count
        {
            get { return _inner.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public ICollection<TKey> Keys
        {
            get { return _inner.Keys; }
        }

        public ICollection<TValue> Values
        {
            get { return _inner.Values; }
        }

        /// <summary>
        /// Setting a new key counts as an add; setting an existing key replaces its value.
        /// </summary>
        public TValue this[TKey key]
        {
            get { return _inner[key]; }
            set
            {
                // Replacing a key publishes nothing here, unlike UniRx, which publishes the old
                // and new values on ObserveReplace.
                if (_inner.ContainsKey(key))
                {
                    _inner[key] = value;
                    return;
                }
                Add(key, value);
            }
        }

        public IObservable<DictionaryAddEvent<TKey, TValue>> ObserveAdd()
        {
            return _add ?? (_add = new Subject<DictionaryAddEvent<TKey, TValue>>());
        }

        public IObservable<int> ObserveCountChanged(bool notifyCurrentCount = false)
        {
            var subject = _countChanged ?? (_countChanged = new Subject<int>());
            return notifyCurrentCount ? subject.StartWith(() => Count) : subject;
        }

        public void Add(TKey key, TValue value)
        {
            _inner.Add(key, value);
            if (_add != null)
            {
                _add.OnNext(new DictionaryAddEvent<TKey, TValue>(key, value));
            }
            if (_countChanged != null)
            {
                _countChanged.OnNext(Count);
            }
        }

        public void Add(KeyValuePair<TKey, TValue> item)
        {
            Add(item.Key, item.Value);
        }

        /// <summary>
        /// Only the new count is published here; UniRx also publishes the removed pair on
        /// ObserveRemove.
        /// </summary>
        public bool Remove(TKey key)
        {
            if (!_inner.Remove(key))
            {
                return false;
            }
            if (_countChanged != null)
            {
                _countChanged.OnNext(Count);
            }
            return true;
        }

        public bool Remove(KeyValuePair<TKey, TValue> item)
        {
            TValue value;
            if (_inner.TryGetValue(item.Key, out value) && EqualityComparer<TValue>.Default.Equals(value, item.Value))
            {
                return Remove(item.Key);
            }
            return false;
        }

        /// <summary>
        /// Keys go one at a time, so three keys publish the counts 2, 1 and 0; UniRx clears at
        /// once, publishes a reset and then the count 0 once.
        /// </summary>
        public void Clear()
        {
            var keys = new List<TKey>(_inner.Keys);
            foreach (var key in keys)
            {
                Remove(key);
            }
        }

        public bool ContainsKey(TKey key)
        {
            return _inner.ContainsKey(key);
        }

        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            return ((ICollection<KeyValuePair<TKey, TValue>>)_inner).Contains(item);
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            return _inner.TryGetValue(key, out value);
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            ((ICollection<KeyValuePair<TKey, TValue>>)_inner).CopyTo(array, arrayIndex);
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            return _inner.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

    }
}
