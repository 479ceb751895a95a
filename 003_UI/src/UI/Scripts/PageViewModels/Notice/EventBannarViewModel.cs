/*
 * Holds the resource ID that the event banner view uses and plays the common SpecialSE3 sound when
 * the banner is clicked; the click does nothing else here.
 */
using UI.Scripts.Interfaces.Notice;
using UI.Scripts.Parts;
using UI.Scripts.Sound;

namespace UI.Scripts.PageViewModels.Notice
{
    public class EventBannarViewModel:IEventBannarViewModel
    {
        public string ResourceID { get;}
        
        public EventBannarViewModel(string resourceID)
        {
            ResourceID = resourceID;
        }
        
        public void OnClick()
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(Settings.Sound.CommonSoundType.SpecialSE3);
        }
    }
}
