/*
 * Holds the name and description text for a character on the download page; both are set once in
 * the constructor and only read through the getters.
 */
namespace Program.Scripts.Domains.Title
{
    public class DownloadPageCharacterDescription
    {
        string _name;
        string _description;

        public DownloadPageCharacterDescription(string name, string description)
        {
            _name = name;
            _description = description;
        }

        public string GetName()
        {
            return _name;
        }

        public string GetDescription()
        {
            return _description;
        }
    }
}
