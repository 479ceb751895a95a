/*
 * Pairs one guild history entry with its ID for display, and the description is read from the
 * entry's DetailText on each access rather than stored at construction.
 */
using UI.Scripts.Interfaces.Guild;
using Program.Scripts.Domains.Guild.History;

namespace UI.Scripts.PageViewModels.Guild.MyGuild
{
    /// <summary>
    /// ギルド履歴情報
    /// </summary>
    public class GuildHistoryViewModel : IGuildHistoryViewModel
    {
        private GuildHistory _history;
        
        public GuildHistoryViewModel(int ID, GuildHistory history)
        {
            GuildHistoryID = ID; 
            _history = history;
        }

        public int GuildHistoryID { get; }
        public string GuildHistoryDescription { get{ return _history.DetailText; }}
    }
}
