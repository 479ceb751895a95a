/*
 * Defines the three UI party kinds with display names, and the contract for a party switcher. The
 * selected type and index are reactive properties the view can read and write. Previous and next
 * buttons, UpdateType and UpdateIndex, an init-complete stream and OnInitComplete go with them.
 */
using Program.Scripts.Domains.GameUser;
using UniRx;

namespace UI.Scripts.Interfaces.Character
{
    /// <summary>
    /// This UI PartyType is separate from Program.Scripts.Domains.Party.PartyType, which
    /// IPartyOrganizationCharacterListViewModel spells out in full.
    /// </summary>
    public enum PartyType
    {
        [Program.Scripts.Utils.Display(Name = "クエスト")]
        Quest,
        [Program.Scripts.Utils.Display(Name = "ギルド")]
        Guild,
        [Program.Scripts.Utils.Display(Name = "アリーナ")]
        Arena
    }
    
    public interface IPartyChangeOverPartsAViewModel
    {
        ReactiveProperty<PartyType> Type { get; }
        IntReactiveProperty SelectedPartyIndex { get; }

        IObservable<Unit> InitCompleteObservable { get; }

        ID GameUserID { get; }

        void OnInitComplete();

        int OldPartyIndex { get; }

        void OnClickPreviousButton();

        void OnClickNextButton();

        void UpdateType(PartyType type);
        void UpdateIndex(int index);
    }
}
