/*
 * Groups the three effects of one equipment item, main, sub and random, which Equipment reads
 * names and values from.
 */
namespace Program.Scripts.Domains.Equipment
{
    public class Effects
    {
        public Effect Main { get; private set; }
        public Effect Sub { get; private set; }

        public Effect Random { get; private set; }

        public Effects(Effect main, Effect sub, Effect random)
        {
            Main = main;
            Sub = sub;
            Random = random;
        }
    }
}
