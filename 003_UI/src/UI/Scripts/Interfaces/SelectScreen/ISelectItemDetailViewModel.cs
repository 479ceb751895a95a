/*
 * Detail panel for an item on the select screen: name, description, resource ID and acquisition
 * number as streams, plus a selection stream.
 */
using UniRx;

namespace UI.Scripts.Interfaces.SelectScreen
{
    public interface ISelectItemDetailViewModel
    {
        public IObservable<string> Name { get; }
        public IObservable<string> Description { get; }
        public IObservable<string> ResourceID { get; }
        public IObservable<int> AcquisitionNumber { get; }
        public IObservable<Unit> OnSelectedAsObservable { get; }
    }
}
