/*
 * An item thumbnail with an AcquitionNumber and a stream of its selected state.
 */
using UI.Scripts.Interfaces.Common;
using UniRx;

namespace UI.Scripts.Interfaces.SelectScreen
{
    public interface ISelectItemSubjectViewModel : ICommonItemThumbnailViewModel
    {
        public int AcquitionNumber { get; }
        public IObservable<bool> IsSelected { get; }
    }
}
