/*
 * Pairs a character resource ID with its name and description for the download page. Both values
 * are fixed at construction and exposed through getter methods, and the description object is
 * returned as stored.
 */
namespace Program.Scripts.Domains.Title
{
    public class DownloadPageCharacterModel
    {
        string _characterResourceID;
        DownloadPageCharacterDescription _description;

        public DownloadPageCharacterModel(
            string characterResourceID,
            DownloadPageCharacterDescription description)
        {
            _characterResourceID = characterResourceID;
            _description = description;
        }

        public string GetCharacterResourceID()
        {
            return _characterResourceID;
        }

        public DownloadPageCharacterDescription GetDescription()
        {
            return _description;
        }
    }
}
