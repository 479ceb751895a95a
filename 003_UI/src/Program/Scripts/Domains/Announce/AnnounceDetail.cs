/*
 * Holds an announcement ID with its detail URL, both set once by the constructor.
 */
namespace Program.Scripts.Domains.Announce
{
    public class AnnounceDetail
    {
        public AnnounceDetail(int id, string url) {
            AnnounceID = id;
            URL = url;
        }

        public int AnnounceID { get; private set; }
        public string URL { get; private set; }
    }
}
