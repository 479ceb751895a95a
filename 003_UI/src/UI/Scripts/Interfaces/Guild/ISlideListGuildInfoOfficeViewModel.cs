/*
 * Holds the guild cards shown in the info office list.
 */
using System.Collections.Generic;

namespace UI.Scripts.Interfaces.Guild
{
    public interface ISlideListGuildInfoOfficeViewModel
    {
        List<IGuildInfoOfficeCardViewModel> GuildInfoOfficeCardViewModelList { get; }
    }
}
