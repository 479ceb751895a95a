/*
 * Popup data for confirming a story proceed: a story image card and a title.
 */
using UI.Scripts.Interfaces.Parts;

namespace UI.Scripts.Interfaces.Popup
{
  public interface IEventConfirmProceedStoryPopupViewModel
  {
    IStoryImageCardViewModel Card { get; }
    string Title { get; }
  }
}
