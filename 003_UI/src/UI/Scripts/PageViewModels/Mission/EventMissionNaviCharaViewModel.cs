/*
 * Holds the event mission NaviChara image ID, the voice type used on transition and the event
 * type, all set once in the constructor.
 */
using Program.Scripts.Domains.Event;
using Program.Scripts.Domains.Missions;
using UI.Scripts.Interfaces.Mission;

namespace UI.Scripts.PageViewModels.Mission
{
    public class EventMissionNaviCharaViewModel : IEventMissionNaviCharaViewModel
    {
        public EventMissionNaviCharaViewModel(string naviCharaImageID, OnTransitionVoiceType voiceType, EventType eventType)
        {
            NaviCharaImageID = naviCharaImageID;
            OnTransitionVoiceType = voiceType;
            EventType = eventType;
        }
        public string NaviCharaImageID { get; }
        public OnTransitionVoiceType OnTransitionVoiceType { get; private set; }
        public EventType EventType { get; private set; }
    }
}
