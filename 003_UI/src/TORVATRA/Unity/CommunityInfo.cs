namespace TORVATRA.Unity
{
    /// <summary>
    /// The game's community page, when it has one; the drawer shows its title on the button.
    /// </summary>
    public class CommunityInfo
    {
        public bool available;
        public string title;
    }
}
