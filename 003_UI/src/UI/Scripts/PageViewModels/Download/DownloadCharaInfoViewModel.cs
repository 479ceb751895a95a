/*
 * Wraps one download page character model for the view, set at construction and not replaced
 * afterwards.
 */
using Program.Scripts.Domains.Title;
using UI.Scripts.Interfaces.Download;

namespace UI.Scripts.PageViewModels.Download
{
  public class DownloadCharaInfoViewModel : IDownloadCharaInfoViewModel
  {
    public DownloadCharaInfoViewModel(DownloadPageCharacterModel downloadPageCharacterModel)
    {
      DownloadPageCharacterModel = downloadPageCharacterModel;
    }

    public DownloadPageCharacterModel DownloadPageCharacterModel { get; private set; }
  }
}
