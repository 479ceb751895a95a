/*
 * Carries one character resource ID for a download page entry.
 */
using UI.Scripts.Interfaces.Download;

namespace UI.Scripts.PageViewModels.Download
{
  public class DownloadCharaViewModel : IDownloadCharaViewModel
  {
    public DownloadCharaViewModel(string characterResourseID)
    {
      CharacterResourseID = characterResourseID;
    }

    public string CharacterResourseID { get; private set; }
  }
}
