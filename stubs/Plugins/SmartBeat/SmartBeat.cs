// Stand-in for the SmartBeat crash-report SDK (namespace SmartBeat): the singleton the scripts ask
// for and the user id they give it. Nothing is sent; the id is kept.
namespace SmartBeat
{
    public class SmartBeat
    {
        private static SmartBeat _singleton;

        public string UserId { get; private set; }

        public static SmartBeat getSingleton()
        {
            if (_singleton == null)
            {
                _singleton = new SmartBeat();
            }
            return _singleton;
        }

        public void setUserId(string userId)
        {
            UserId = userId;
        }
    }
}
