/*
 * A message window keyed by a uint Id, with a PublicationTime and an ordered list of pages.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.MessageWindow;

namespace UI.Scripts.Interfaces.MessageWindow
{
    public interface IMessageWindowViewModel
    {
        uint Id { get; }
        PublicationTime PubicationTime { get; }
        List<IMessageWindowPageViewModel> PageViewModelList { get; }
    }
}
