/*
 * Detail panel for a character on the select screen. Every field shown, from name and crown name
 * to mana, unit type, grade, resource ID and acquisition number, comes as a stream.
 * OnClickInformation takes the information button press, and OnSelectedAsObservable emits Unit on
 * selection.
 */
using Program.Scripts.Domains.Character;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.SelectScreen
{
    public interface ISelectCharaDetailViewModel
    {
        public IObservable<string> Name { get; }
        public IObservable<string> CrownName { get; }
        public IObservable<int> Level { get; }
        public IObservable<ManaType> Mana { get; }
        public IObservable<CharacterType> UnitType { get; }
        public IObservable<int> Grade { get; }
        public IObservable<string> ResourceID { get; }
        public IObservable<int> AcquisitionNumber { get; }
        public void OnClickInformation();
        public IObservable<Unit> OnSelectedAsObservable { get; }
    }
}
