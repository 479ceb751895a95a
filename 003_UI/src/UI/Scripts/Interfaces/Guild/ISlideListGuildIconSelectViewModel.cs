/*
 * Icon choices for the icon picker, and a stream that emits whichever icon view model gets
 * selected.
 */
using System.Collections.Generic;
using UniRx;

namespace UI.Scripts.Interfaces.Guild
{
    public interface ISlideListGuildIconSelectViewModel
    {
        List<ISelectedGuildIconViewModel> GuildIconList { get; }
        IObservable<ISelectedGuildIconViewModel> SelectObservable { get; }
    }
}
