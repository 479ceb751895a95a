/*
 * One bool per achievement star, true where that achievement is completed.
 */
using System.Collections.Generic;

namespace UI.Scripts.Interfaces.Parts
{
    public interface IAchievementStarsViewModel
    {
        List<bool> AchievementsCompletedStatus { get; }
    }
}
