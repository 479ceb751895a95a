/*
 * Holds the image ID of the navigator character on the mission page and, optionally, a voice type
 * for page transitions; both are set only at construction.
 */
using Program.Scripts.Domains.Missions;
using UI.Scripts.Interfaces.Mission;

namespace UI.Scripts.PageViewModels.Mission
{
	public class MissionNaviCharaViewModel : IMissionNaviCharaViewModel
	{
	    /// <summary>
	    /// Leaves OnTransitionVoiceType at its enum default value.
	    /// </summary>
	    public MissionNaviCharaViewModel(string naviCharaImageID)
	    {
	        NaviCharaImageID = naviCharaImageID;
	    }

	    public MissionNaviCharaViewModel(string naviCharaImageID, OnTransitionVoiceType voiceType)
	    {
	        NaviCharaImageID = naviCharaImageID;
	        OnTransitionVoiceType = voiceType;
	    }

		public string NaviCharaImageID { get; }

		public OnTransitionVoiceType OnTransitionVoiceType { get; private set; }
	}
}
