/*
 * Event navigator: adds an EventType and an OnTransitionVoiceType to the base navigator's image
 * ID.
 */
using Program.Scripts.Domains.Event;
using Program.Scripts.Domains.Missions;

namespace UI.Scripts.Interfaces.Mission
{
    public interface IEventMissionNaviCharaViewModel : IMissionNaviCharaViewModel
    {
        OnTransitionVoiceType OnTransitionVoiceType { get; }
        EventType EventType { get; }
    }
}
