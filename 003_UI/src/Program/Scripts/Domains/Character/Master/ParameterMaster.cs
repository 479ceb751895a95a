/*
 * Generic holder for one parameter's minimum and two tiers of maximum; the values cannot be
 * changed after construction.
 */
namespace Program.Scripts.Domains.Character.Master
{
    public class ParameterMaster<T>
    {
        public ParameterMaster(T min, T maxTier1, T maxTier2)
        {
            Min = min;
            MaxTier1 = maxTier1;
            MaxTier2 = maxTier2;
        }

        public T Min { get; private set; }
        public T MaxTier1 { get; private set; }
        public T MaxTier2 { get; private set; }
    }
}
