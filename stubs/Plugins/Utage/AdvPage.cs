// Stand-in for the Utage adventure engine (namespace Utage): the current page; while skipping, timed
// effects take no time.
namespace Utage
{
    public class AdvPage
    {
        public bool IsSkipping { get; set; }

        public float ToSkippedTime(float time)
        {
            return IsSkipping ? 0f : time;
        }
    }
}
