// Stand-in for UniRx: ReactiveCollection, a list that publishes its adds, replaces and count
// changes, with its interfaces and event types.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace UniRx
{
    public struct CollectionAddEvent<T>
    {
        public CollectionAddEvent(int index, T value)
            : this()
        {
            Index = index;
            Value = value;
        }

        public int Index { get; private set; }
        public T Value { get; private set; }
    }

    public struct CollectionReplaceEvent<T>
    {
        public CollectionReplaceEvent(int index, T oldValue, T newValue)
            : this()
        {
            Index = index;
            OldValue = oldValue;
            NewValue = newValue;
        }

        public int Index { get; private set; }
        public T OldValue { get; private set; }
        public T NewValue { get; private set; }
    }

    /// <summary>
    /// UniRx's collection interface also declares ObserveRemove, ObserveMove and ObserveReset; this
    /// stub has no remove, move or reset events at all.
    /// </summary>
    public interface IReadOnlyReactiveCollection<T> : IEnumerable<T>
    {
        int Count { get; }

        T this[int index] { get; }

        IObservable<CollectionAddEvent<T>> ObserveAdd();

        IObservable<int> ObserveCountChanged(bool notifyCurrentCount = false);

        IObservable<CollectionReplaceEvent<T>> ObserveReplace();
    }

    public interface IReactiveCollection<T> : IList<T>, IReadOnlyReactiveCollection<T>
    {
        new int Count { get; }

        new T this[int index] { get; set; }
    }

    [Serializable]
    public class ReactiveCollection<T> : Collection<T>, IReactiveCollection<T>
    {
        [NonSerialized]
        private Subject<CollectionAddEvent<T>> _add;

        [NonSerialized]
        private Subject<CollectionReplaceEvent<T>> _replace;

        [NonSerialized]
        private Subject<int> _countChanged;

        public ReactiveCollection()
        {
        }

        public ReactiveCollection(IEnumerable<T> collection)
        {
            foreach (var item in collection)
            {
                Items.Add(item);
            }
        }

        public IObservable<CollectionAddEvent<T>> ObserveAdd()
        {
            return _add ?? (_add = new Subject<CollectionAddEvent<T>>());
        }

        public IObservable<CollectionReplaceEvent<T>> ObserveReplace()
        {
            return _replace ?? (_replace = new Subject<CollectionReplaceEvent<T>>());
        }

        public IObservable<int> ObserveCountChanged(bool notifyCurrentCount = false)
        {
            var subject = _countChanged ?? (_countChanged = new Subject<int>());
            return notifyCurrentCount ? subject.StartWith(() => Count) : subject;
        }

        protected override void ClearItems()
        {
            var beforeCount = Count;
            base.ClearItems();
            if (beforeCount > 0)
            {
                Publish(_countChanged, Count);
            }
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Publish(_add, new CollectionAddEvent<T>(index, item));
            Publish(_countChanged, Count);
        }

        /// <summary>
        /// UniRx also publishes a remove event with the index and the removed item here; this stub
        /// publishes only the new count.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Publish(_countChanged, Count);
        }

        protected override void SetItem(int index, T item)
        {
            var oldItem = this[index];
            base.SetItem(index, item);
            Publish(_replace, new CollectionReplaceEvent<T>(index, oldItem, item));
        }

        private static void Publish<TEvent>(Subject<TEvent> subject, TEvent value)
        {
            if (subject != null)
            {
                subject.OnNext(value);
            }
        }

    }
}
