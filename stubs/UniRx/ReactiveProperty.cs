// Stand-in for UniRx: ReactiveProperty, a value that publishes itself on subscribe and then each
// change, with its interfaces and typed variants.
using System;
using System.Collections.Generic;

namespace UniRx
{
    public interface IReadOnlyReactiveProperty<T> : IObservable<T>
    {
        T Value { get; }

        bool HasValue { get; }
    }

    public interface IReactiveProperty<T> : IReadOnlyReactiveProperty<T>
    {
        new T Value { get; set; }
    }

    [Serializable]
    public class ReactiveProperty<T> : IReactiveProperty<T>, IDisposable
    {
        [UnityEngine.SerializeField]
        private T _value;

        [NonSerialized]
        private Subject<T> _publisher;

        [NonSerialized]
        private bool _isDisposed;

        [NonSerialized]
        private bool _hasValue;

        [NonSerialized]
        private IDisposable _sourceSubscription;

        public ReactiveProperty()
            : this(default(T))
        {
        }

        public ReactiveProperty(T initialValue)
        {
            _value = initialValue;
            _hasValue = true;
        }

        /// <summary>
        /// Follows the source; until its first value the property has none to publish. The
        /// source's completion leaves the property as it is.
        /// </summary>
        public ReactiveProperty(IObservable<T> source)
        {
            _sourceSubscription = source.Subscribe(x => Value = x, OnSourceError, Stubs.Nop);
        }

        public T Value
        {
            get { return _value; }
            set
            {
                if (_hasValue && EqualityComparer<T>.Default.Equals(_value, value))
                {
                    return;
                }
                SetValueAndForceNotify(value);
            }
        }

        public bool HasValue
        {
            get { return _hasValue; }
        }

        /// <summary>
        /// Sets the value and publishes it even when it equals the current one.
        /// </summary>
        public void SetValueAndForceNotify(T value)
        {
            _value = value;
            _hasValue = true;
            if (_isDisposed)
            {
                return;
            }
            if (_publisher != null)
            {
                _publisher.OnNext(value);
            }
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            // A property stopped by its source's error also lands here, so a later subscriber gets
            // OnCompleted, whereas UniRx replays that error with OnError.
            if (_isDisposed)
            {
                observer.OnCompleted();
                return Disposable.Empty;
            }
            if (_publisher == null)
            {
                _publisher = new Subject<T>();
            }
            var subscription = _publisher.Subscribe(observer);
            if (_hasValue)
            {
                observer.OnNext(_value);
            }
            return subscription;
        }

        /// <summary>
        /// Completes every subscriber; the value can still be read.
        /// </summary>
        public void Dispose()
        {
            if (_isDisposed)
            {
                return;
            }
            _isDisposed = true;
            if (_sourceSubscription != null)
            {
                _sourceSubscription.Dispose();
            }
            if (_publisher != null)
            {
                _publisher.OnCompleted();
                _publisher = null;
            }
        }

        public override string ToString()
        {
            return _value == null ? "(null)" : _value.ToString();
        }

        // The source's error ends the property and reaches its current subscribers.
        private void OnSourceError(Exception error)
        {
            if (_isDisposed)
            {
                return;
            }
            _isDisposed = true;
            if (_publisher != null)
            {
                var publisher = _publisher;
                _publisher = null;
                publisher.OnError(error);
            }
        }
    }

    /// <summary>
    /// Follows a source stream and holds its latest value; subscribers get that value (once
    /// there is one) and then each change.
    /// </summary>
    public class ReadOnlyReactiveProperty<T> : IReadOnlyReactiveProperty<T>, IDisposable
    {
        private readonly Subject<T> _publisher = new Subject<T>();
        private readonly IDisposable _sourceSubscription;
        private T _value;
        private bool _hasValue;
        private bool _isStopped;
        private Exception _error;

        public ReadOnlyReactiveProperty(IObservable<T> source)
        {
            _sourceSubscription = source.Subscribe(OnSourceNext, OnSourceError, OnSourceCompleted);
        }

        public T Value
        {
            get { return _value; }
        }

        public bool HasValue
        {
            get { return _hasValue; }
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            if (_isStopped)
            {
                if (_hasValue)
                {
                    observer.OnNext(_value);
                }
                if (_error != null)
                {
                    observer.OnError(_error);
                }
                else
                {
                    observer.OnCompleted();
                }
                return Disposable.Empty;
            }
            var subscription = _publisher.Subscribe(observer);
            if (_hasValue)
            {
                observer.OnNext(_value);
            }
            return subscription;
        }

        public void Dispose()
        {
            if (_sourceSubscription != null)
            {
                _sourceSubscription.Dispose();
            }
            OnSourceCompleted();
        }

        public override string ToString()
        {
            return _value == null ? "(null)" : _value.ToString();
        }

        private void OnSourceNext(T value)
        {
            // Like UniRx, an equal value is not published again.
            if (_hasValue && EqualityComparer<T>.Default.Equals(_value, value))
            {
                return;
            }
            _value = value;
            _hasValue = true;
            _publisher.OnNext(value);
        }

        private void OnSourceError(Exception error)
        {
            if (_isStopped)
            {
                return;
            }
            _isStopped = true;
            _error = error;
            _publisher.OnError(error);
        }

        private void OnSourceCompleted()
        {
            if (_isStopped)
            {
                return;
            }
            _isStopped = true;
            _publisher.OnCompleted();
        }
    }

    [Serializable]
    public class BoolReactiveProperty : ReactiveProperty<bool>
    {
        public BoolReactiveProperty()
        {
        }

        public BoolReactiveProperty(bool initialValue)
            : base(initialValue)
        {
        }
    }

    [Serializable]
    public class IntReactiveProperty : ReactiveProperty<int>
    {
        public IntReactiveProperty()
        {
        }

        public IntReactiveProperty(int initialValue)
            : base(initialValue)
        {
        }
    }

    [Serializable]
    public class LongReactiveProperty : ReactiveProperty<long>
    {
        public LongReactiveProperty()
        {
        }

        public LongReactiveProperty(long initialValue)
            : base(initialValue)
        {
        }
    }

    [Serializable]
    public class FloatReactiveProperty : ReactiveProperty<float>
    {
        public FloatReactiveProperty()
        {
        }

        public FloatReactiveProperty(float initialValue)
            : base(initialValue)
        {
        }
    }

    [Serializable]
    public class StringReactiveProperty : ReactiveProperty<string>
    {
        public StringReactiveProperty()
        {
        }

        public StringReactiveProperty(string initialValue)
            : base(initialValue)
        {
        }
    }

    public static class ReactivePropertyExtensions
    {
        public static ReactiveProperty<T> ToReactiveProperty<T>(this IObservable<T> source)
        {
            return new ReactiveProperty<T>(source);
        }

        /// <summary>
        /// Leaves out the value the property publishes on subscribe; only later changes pass.
        /// </summary>
        public static IObservable<T> SkipLatestValueOnSubscribe<T>(this IReadOnlyReactiveProperty<T> source)
        {
            // HasValue is read at each subscribe here; UniRx reads it once, when this method is
            // called.
            return Observable.Defer(() => source.HasValue ? source.Skip(1) : source);
        }

        public static ReadOnlyReactiveProperty<T> ToReadOnlyReactiveProperty<T>(this IObservable<T> source)
        {
            return new ReadOnlyReactiveProperty<T>(source);
        }

    }
}
