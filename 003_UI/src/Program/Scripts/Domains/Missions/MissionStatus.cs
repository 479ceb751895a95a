/*
 * Holds one mission's current and target counts and whether its reward was received, and counts it
 * as cleared once the current value reaches or passes the target, for example 5 of 5.
 */
namespace Program.Scripts.Domains.Missions
{
    public class MissionStatus
    {
        public MissionStatus(int currentValue, int targetValue, bool isRecieved)
        {
            CurrentValue = currentValue;
            TargetValue = targetValue;
            IsRecieved = isRecieved;
        }

        public int CurrentValue { get; }
        public int TargetValue { get; }
        public bool IsRecieved { get; }

        public bool IsCleared
        {
            get
            {
                return CurrentValue >= TargetValue;
            }
        }
    }
}
