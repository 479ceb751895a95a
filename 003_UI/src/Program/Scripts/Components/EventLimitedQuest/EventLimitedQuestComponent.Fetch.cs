using Program.Scripts.Domains.Event;
using UniRx;

namespace Program.Scripts.Components.EventLimitedQuest
{
	public partial class EventLimitedQuestComponent
	{
		/// <summary>
		/// Replaces the cached info with the server's and pushes it to the watchers.
		/// </summary>
		private IObservable<Unit> FetchEventLimitedQuestInfo(ID eventID)
		{
			return _repository.GetEventLimitedQuest(eventID)
				.Select(OnNextEventLimitedQuestInfo)
				.Do(_eventLimitedQuestInfoSubject.OnNext)
				.AsUnitObservable();
		}
	}
}
