/*
 * Detail panel for equipment on the select screen. Name, type, level, grade, resource ID and
 * acquisition number come as streams. The main, sub and random effects each arrive as a stream of
 * multi-text view models. An information click handler and a selection stream complete the panel.
 */
using Program.Scripts.Domains.Equipment;
using UI.Scripts.Interfaces.Parts;
using UniRx;

namespace UI.Scripts.Interfaces.SelectScreen
{
    public interface ISelectEquipDetailViewModel
    {
        public IObservable<string> Name { get; }
        public IObservable<EquipType> Type { get; }
        public IObservable<int> Level { get; }
        public IObservable<int> Grade { get; }
        public IObservable<string> ResourceID { get; }
        public IObservable<int> AcquisitionNumber { get; }
        public IObservable<IMultiTextViewModel> MainEffect { get; }
        public IObservable<IMultiTextViewModel> SubEffect { get; }
        public IObservable<IMultiTextViewModel> RandomEffect { get; }
        public void OnClickInformation();
        public IObservable<Unit> OnSelectedAsObservable { get; }
    }
}
