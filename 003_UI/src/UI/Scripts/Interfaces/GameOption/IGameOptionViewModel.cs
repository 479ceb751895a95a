/*
 * Three taps from the game options screen: close, bulk download and cache clear.
 */
namespace UI.Scripts.Interfaces.GameOption
{
    public interface IGameOptionViewModel
    {
        void OnClickCloseButton();
        void OnClickBulkDownloadButton();
        void OnClickCacheClearButton();
    }
}
