/*
 * Names a SubTutorialPage and is called when a page with a sub tutorial is entered.
 */
using UI.Scripts.UIEnum;

namespace UI.Scripts.Interfaces.SubTutorial
{
    public interface ISubTutorialInvokerViewModel
    {
        public SubTutorialPage SubTutorialPage { get; }
        public void OnEnterPageWithSubTutorial();
    }
}
