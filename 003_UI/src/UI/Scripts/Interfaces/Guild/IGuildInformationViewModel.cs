/*
 * Read-only guild header with an unsigned member number and a button that opens another guild.
 */
namespace UI.Scripts.Interfaces.Guild
{
    public interface IGuildInformationViewModel
    {
        string IconResourceID { get; }
        string Name { get; }
        string MasterName { get; }
        uint MemberNumber { get; }        
        void OnClickOtherGuildButton();
    }
}
