// Stand-in for UniRx: CancellationToken, which .NET 3.5 lacks; it reads an ICancelable.
using System;

namespace UniRx
{
    public struct CancellationToken
    {
        private readonly ICancelable _source;

        public static readonly CancellationToken None = new CancellationToken(null);

        public CancellationToken(ICancelable source)
        {
            _source = source;
        }

        public bool IsCancellationRequested
        {
            get { return _source != null && _source.IsDisposed; }
        }

    }
}
