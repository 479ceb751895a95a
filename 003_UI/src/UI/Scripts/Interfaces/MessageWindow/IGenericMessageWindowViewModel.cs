/*
 * A message window made of pages alone, with no ID or publication time.
 */
using System.Collections.Generic;

namespace UI.Scripts.Interfaces.MessageWindow
{
    public interface IGenericMessageWindowViewModel
    {
        List<IMessageWindowPageViewModel> PageViewModelList { get; }
    }
}
