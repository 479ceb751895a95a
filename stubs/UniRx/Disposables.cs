// Stand-in for UniRx: the disposables (Disposable, CompositeDisposable, SerialDisposable,
// SingleAssignmentDisposable, BooleanDisposable).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace UniRx
{
    public static class Disposable
    {
        public static readonly IDisposable Empty = new EmptyDisposable();

        public static IDisposable Create(Action disposeAction)
        {
            return new AnonymousDisposable(disposeAction);
        }

        private sealed class EmptyDisposable : IDisposable
        {
            public void Dispose()
            {
            }
        }

        private sealed class AnonymousDisposable : IDisposable
        {
            private Action _dispose;

            public AnonymousDisposable(Action dispose)
            {
                _dispose = dispose;
            }

            public void Dispose()
            {
                var action = Interlocked.Exchange(ref _dispose, null);
                if (action != null)
                {
                    action();
                }
            }
        }
    }

    public sealed class BooleanDisposable : ICancelable
    {
        public BooleanDisposable()
        {
        }

        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            IsDisposed = true;
        }
    }

    /// <summary>
    /// Takes one disposable; disposes it at once when set after this was disposed.
    /// </summary>
    public sealed class SingleAssignmentDisposable : ICancelable
    {
        private readonly object _gate = new object();
        private IDisposable _current;
        private bool _disposed;

        public bool IsDisposed
        {
            get { lock (_gate) { return _disposed; } }
        }

        public IDisposable Disposable
        {
            get { return _current; }
            set
            {
                bool disposeNow;
                lock (_gate)
                {
                    if (_current != null)
                    {
                        throw new InvalidOperationException("Disposable is already set");
                    }
                    disposeNow = _disposed;
                    if (!disposeNow)
                    {
                        _current = value;
                    }
                }
                if (disposeNow && value != null)
                {
                    value.Dispose();
                }
            }
        }

        public void Dispose()
        {
            IDisposable old;
            lock (_gate)
            {
                if (_disposed)
                {
                    return;
                }
                _disposed = true;
                old = _current;
                _current = null;
            }
            if (old != null)
            {
                old.Dispose();
            }
        }
    }

    /// <summary>
    /// Holds one disposable at a time; setting a new one disposes the old one.
    /// </summary>
    public sealed class SerialDisposable : ICancelable
    {
        private readonly object _gate = new object();
        private IDisposable _current;
        private bool _disposed;

        public bool IsDisposed
        {
            get { lock (_gate) { return _disposed; } }
        }

        public IDisposable Disposable
        {
            get { return _current; }
            set
            {
                IDisposable old = null;
                bool disposeNow;
                lock (_gate)
                {
                    disposeNow = _disposed;
                    if (!disposeNow)
                    {
                        old = _current;
                        _current = value;
                    }
                }
                if (old != null)
                {
                    old.Dispose();
                }
                if (disposeNow && value != null)
                {
                    value.Dispose();
                }
            }
        }

        public void Dispose()
        {
            IDisposable old;
            lock (_gate)
            {
                if (_disposed)
                {
                    return;
                }
                _disposed = true;
                old = _current;
                _current = null;
            }
            if (old != null)
            {
                old.Dispose();
            }
        }
    }

    /// <summary>
    /// A group of disposables disposed together; one added after disposal is disposed at once.
    /// </summary>
    public sealed class CompositeDisposable : ICollection<IDisposable>, ICancelable
    {
        private readonly object _gate = new object();
        private readonly List<IDisposable> _disposables;
        private bool _disposed;

        public CompositeDisposable()
        {
            _disposables = new List<IDisposable>();
        }

        public CompositeDisposable(params IDisposable[] disposables)
        {
            _disposables = new List<IDisposable>(disposables);
        }

        public int Count
        {
            get { lock (_gate) { return _disposables.Count; } }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool IsDisposed
        {
            get { lock (_gate) { return _disposed; } }
        }

        public void Add(IDisposable item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            bool disposeNow;
            lock (_gate)
            {
                disposeNow = _disposed;
                if (!disposeNow)
                {
                    _disposables.Add(item);
                }
            }
            if (disposeNow)
            {
                item.Dispose();
            }
        }

        /// <summary>
        /// A null item is not rejected here, unlike UniRx, which throws ArgumentNullException.
        /// </summary>
        public bool Remove(IDisposable item)
        {
            bool removed;
            lock (_gate)
            {
                removed = !_disposed && _disposables.Remove(item);
            }
            if (removed)
            {
                item.Dispose();
            }
            return removed;
        }

        /// <summary>
        /// Disposes every member and empties the group, which stays usable.
        /// </summary>
        public void Clear()
        {
            IDisposable[] members;
            lock (_gate)
            {
                members = _disposables.ToArray();
                _disposables.Clear();
            }
            foreach (var d in members)
            {
                d.Dispose();
            }
        }

        public void Dispose()
        {
            IDisposable[] members;
            lock (_gate)
            {
                if (_disposed)
                {
                    return;
                }
                _disposed = true;
                members = _disposables.ToArray();
                _disposables.Clear();
            }
            foreach (var d in members)
            {
                d.Dispose();
            }
        }

        /// <summary>
        /// A null item is looked up rather than rejected, unlike UniRx, which throws
        /// ArgumentNullException.
        /// </summary>
        public bool Contains(IDisposable item)
        {
            lock (_gate)
            {
                return _disposables.Contains(item);
            }
        }

        public void CopyTo(IDisposable[] array, int arrayIndex)
        {
            lock (_gate)
            {
                _disposables.CopyTo(array, arrayIndex);
            }
        }

        public IEnumerator<IDisposable> GetEnumerator()
        {
            lock (_gate)
            {
                return new List<IDisposable>(_disposables).GetEnumerator();
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
