// Stand-in for UniRx: Pair, the previous and current values that Pairwise emits.
using System;
using System.Collections.Generic;

namespace UniRx
{
    [Serializable]
    public struct Pair<T> : IEquatable<Pair<T>>
    {
        private readonly T _previous;
        private readonly T _current;

        public Pair(T previous, T current)
        {
            _previous = previous;
            _current = current;
        }

        public T Previous
        {
            get { return _previous; }
        }

        public T Current
        {
            get { return _current; }
        }

        public bool Equals(Pair<T> other)
        {
            var comparer = EqualityComparer<T>.Default;
            return comparer.Equals(_previous, other._previous) && comparer.Equals(_current, other._current);
        }

        public override bool Equals(object obj)
        {
            return obj is Pair<T> && Equals((Pair<T>)obj);
        }

        public override int GetHashCode()
        {
            var comparer = EqualityComparer<T>.Default;
            return comparer.GetHashCode(_previous) * 31 + comparer.GetHashCode(_current);
        }

        public override string ToString()
        {
            return "(" + _previous + ", " + _current + ")";
        }
    }
}
