using Program.Scripts.Domains.MyData;

namespace Program.Scripts.Components.Communication.RequestHeaders
{
    /// <summary>
    /// The signed-in game user's ID; empty before the user is known.
    /// </summary>
    public class GameUserId : IRequestHeader
    {
        public string Name
        {
            get { return "X-Game-User-Id"; }
        }

        public string Value
        {
            get { return MyData.GameUser == null ? string.Empty : MyData.GameUser.ID.Value.ToString(); }
        }
    }
}
