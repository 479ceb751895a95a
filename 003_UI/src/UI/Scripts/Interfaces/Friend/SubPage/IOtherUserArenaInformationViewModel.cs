
/*
 * Arena data on another user's profile: name, icon ID, rank points, total ranking and a bout tap.
 */
namespace UI.Scripts.Interfaces.Friend.SubPage
{
    public interface IOtherUserArenaInformationViewModel
    {
        string Name { get; }
        int IconID { get; }
        int RankPoint { get; }
        int TotalRanking { get; }

        void OnClickBoutButton();
    }
}
