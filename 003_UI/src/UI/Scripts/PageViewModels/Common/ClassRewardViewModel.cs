/*
 * Stores an arena class ID and two reward numbers exactly as passed; no code in the class changes
 * them after construction.
 */
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.PageViewModels.Common
{
    public class ClassRewardViewModel : IClassRewardViewModel
    {
        public ClassRewardViewModel(int arenaClassID, int arenaRewardNumber1, int arenaRewardNumber2)
        {
            ArenaClassID = arenaClassID;
            ArenaRewardNumber1 = arenaRewardNumber1;
            ArenaRewardNumber2 = arenaRewardNumber2;
        }

        public int ArenaClassID { get; private set; }
        public int ArenaRewardNumber1 { get; private set; }
        public int ArenaRewardNumber2 { get; private set; }
    }
}
