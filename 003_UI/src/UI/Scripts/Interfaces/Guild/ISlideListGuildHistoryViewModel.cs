/*
 * Holds the guild activity history entries as a plain list.
 */
using System.Collections.Generic;

namespace UI.Scripts.Interfaces.Guild
{
    public interface ISlideListGuildHistoryViewModel
    {
        List<IGuildHistoryViewModel> GuildHistoryList { get; }
    }
}
