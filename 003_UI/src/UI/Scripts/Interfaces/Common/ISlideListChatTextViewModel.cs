/*
 * Declares one chat list row: a ChatUserType held alongside both an opponent and a player chat
 * view model, plus two personal-chat observables typed like the opponent interface's.
 */
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Common
{
    public interface ISlideListChatTextViewModel
    {
        ChatUserType ChatUserType { get; }
        IChatInformationOpponentViewModel ChatInformationOpponentViewModel { get; }
        IChatInformationPlayerViewModel ChatInformationPlayerViewModel { get; }
        IObservable<int> OnClickPersonalChatStartObservable { get; }
        IObservable<string> ChatPersonalNameChangeObservable { get; }
    }
}
