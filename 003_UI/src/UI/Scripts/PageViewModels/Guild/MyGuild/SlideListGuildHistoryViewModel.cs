/*
 * Holds the guild history entries for the slide list, keeping the given list by reference behind a
 * getter-only property, so the reference is fixed once constructed.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Guild;

namespace UI.Scripts.PageViewModels.Guild.MyGuild
{
    /// <summary>
    /// ギルド履歴一覧表示
    /// </summary>
    public class SlideListGuildHistoryViewModel : ISlideListGuildHistoryViewModel
    {
        public SlideListGuildHistoryViewModel(List<IGuildHistoryViewModel> guildHistoryList)
        {
            GuildHistoryList = guildHistoryList;
        }
        
        
        public List<IGuildHistoryViewModel> GuildHistoryList { get; }
    }
}
