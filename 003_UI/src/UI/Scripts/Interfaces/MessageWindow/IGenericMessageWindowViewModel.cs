using System.Collections.Generic;
using UI.Scripts.UIEnum;

namespace UI.Scripts.Interfaces.MessageWindow
{
    /// <summary>
    /// A message window built only from pages, with no ID or publication timing.
    /// </summary>
    public interface IGenericMessageWindowViewModel
    {
        List<IMessageWindowPageViewModel> PageViewModelList { get; }
    }
}
