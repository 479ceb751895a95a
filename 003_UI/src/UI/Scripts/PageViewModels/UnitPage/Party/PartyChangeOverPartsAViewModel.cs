/*
 * Holds the selected slot index among five parties and the shown party type as reactive properties
 * that views observe. The previous and next buttons step the index with wraparound. Each index
 * change first records the prior index, so listeners can tell which area is being left.
 * OnInitComplete only emits a signal on a subject.
 */
using UI.Scripts.Interfaces.Character;
using UniRx;
using UnityEngine;
using Domains = Program.Scripts.Domains;
using PartyType = UI.Scripts.Interfaces.Character.PartyType;

namespace UI.Scripts.PageViewModels.UnitPage.Party
{
    public class PartyChangeOverPartsAViewModel : IPartyChangeOverPartsAViewModel
    {
        private readonly Subject<Unit> _initCompleteObservable = new Subject<Unit>();
        private readonly ReactiveProperty<PartyType> _type = new ReactiveProperty<PartyType>();
        private readonly IntReactiveProperty _selectedPartyIndex = new IntReactiveProperty();
        private int _oldPartyIndex;
        private const int MAX_PARTY = 5;
        
        public PartyChangeOverPartsAViewModel(Domains.GameUser.ID gameUserID)
        {
            GameUserID = gameUserID;
            // Starts equal to the initial selected index, which is 0.
            _oldPartyIndex = _selectedPartyIndex.Value;
        }
        public ReactiveProperty<PartyType> Type => _type;
        public IntReactiveProperty SelectedPartyIndex => _selectedPartyIndex;
        public IObservable<Unit> InitCompleteObservable => _initCompleteObservable.AsObservable();
        public int OldPartyIndex => _oldPartyIndex;//PartyからUIエリアを操作するため
       
        public void OnClickPreviousButton() {
            // Mathf.Repeat wraps the float result into [0, 5) before the int cast. From 0,
            // stepping back gives -1, which becomes 4, and stepping forward from 4 gives 5, which
            // becomes 0.
            var index = (int)Mathf.Repeat(_selectedPartyIndex.Value-1, MAX_PARTY);
            UpdateIndex(index);
        }

        public void OnClickNextButton() {
            var index = (int)Mathf.Repeat(_selectedPartyIndex.Value+1, MAX_PARTY);
            UpdateIndex(index);
        }
        public void OnInitComplete()
        {
            _initCompleteObservable.OnNext(Unit.Default);
        }
        public Domains.GameUser.ID GameUserID { get; private set; }
        public void UpdateIndex(int index) {
            // The old index is saved before the assignment, so subscribers to SelectedPartyIndex
            // already read the previous value from OldPartyIndex. The index passed in is not
            // range-checked here.
            _oldPartyIndex = _selectedPartyIndex.Value;
            _selectedPartyIndex.Value = index;
        }
        public void UpdateType(Interfaces.Character.PartyType type) {
            _type.Value = type;
        }
    }
}
