/*
 * Caches the limited-quest info of one event at a time and pushes updates to watchers through a
 * subject. Watchers get the cached info, fetched first when it is missing, flagged dirty, or
 * belongs to a different event. Marking a notification as viewed replaces the cached info, and
 * using the key unlocks quests and publishes the updated info. FlagAsDirty also marks the event's
 * mission list and its showcase goods list as dirty.
 */
using Program.Scripts.Components.Missions;
using Program.Scripts.Domains.EventLimitedQuest;
using UniRx;
using Program.Scripts.Domains.Event;
using Program.Scripts.Components.Shop;

namespace Program.Scripts.Components.EventLimitedQuest
{
	public partial class EventLimitedQuestComponent
	{
		private static EventLimitedQuestComponent _instance;

		private EventLimitedQuestRepository _repository;

		private ISubject<EventLimitedQuestInfo> _eventLimitedQuestInfoSubject;

		private EventLimitedQuestInfo _eventLimitedQuestInfo;

		public EventLimitedQuestComponent(EventLimitedQuestRepository repository)
		{
			_repository = repository;
			_eventLimitedQuestInfoSubject = new Subject<EventLimitedQuestInfo>();
		}

		public static EventLimitedQuestComponent Instance
		{
			get
			{
				return _instance
					?? (_instance = new EventLimitedQuestComponent(new EventLimitedQuestRepository()));
			}
		}

		public IObservable<EventLimitedQuestInfo> WatchEventLimitedQuestInfo(ID eventID)
		{
			// IsDirty is evaluated when this method is called. If nothing is cached, it returns
			// true and the || stops before EventID is read, so the null cache is never
			// dereferenced.
			return Observable
				.Return(IsDirty())
				.Select(dirty => dirty || _eventLimitedQuestInfo.EventID != eventID)
				.SelectMany(dirty => dirty ? FetchEventLimitedQuestInfo(eventID) : Observable.ReturnUnit())
                .SelectMany(_ => _eventLimitedQuestInfoSubject.StartWith(_eventLimitedQuestInfo));
		}

		public void NotifyQuestUnlockedPopupViewed()
		{
			_eventLimitedQuestInfo = _eventLimitedQuestInfo.NotifyQuestUnlockedNotificationViewed();
		}

		public void NotifyGiftedCurrencyPopupViewed()
		{
			_eventLimitedQuestInfo = _eventLimitedQuestInfo.NotifyGiftedCurrencyNotificationViewed();
		}

		/// <summary>
		/// Spends the event's key to unlock its limited quests. Works on the cached event, so the
		/// info must have been fetched; the updated info is pushed to the watchers.
		/// </summary>
		public IObservable<Unit> UseLimitedQuestKey()
		{
			return _repository.UnlockLimitedQuests(_eventLimitedQuestInfo.EventID)
				.Select(unlockResult => _eventLimitedQuestInfo.UpdateByLimitedQuestUnlockResult(unlockResult))
				.Do(_eventLimitedQuestInfoSubject.OnNext)
				.AsUnitObservable();
		}

		public void FlagAsDirty()
		{
			// With nothing cached there is no event to flag, so the mission and goods lists are
			// left untouched as well.
			if (_eventLimitedQuestInfo == null)
			{
				return;
			}

			_eventLimitedQuestInfo.Dirty = true;
			MissionComponent.Instance.FlagEventMissionListAsDirty(_eventLimitedQuestInfo.EventType, _eventLimitedQuestInfo.EventID);
			GoodsComponent.GetInstance().FlagGoodsListAsDirty(_eventLimitedQuestInfo.ShowCaseID);
		}

		public IObservable<Unit> Refresh()
        {
			FlagAsDirty();
			// Needs cached info for its EventID. First() ends the sequence after the first fetch
			// result, so callers get a single value and then completion.
			return Observable.Return(_eventLimitedQuestInfo)
				.Select(entity => entity.EventID)
                .SelectMany(FetchEventLimitedQuestInfo).First();
		}

		private bool IsDirty()
		{
			if (_eventLimitedQuestInfo == null)
			{
				return true;
			}

			return _eventLimitedQuestInfo.Dirty;
		}

		private EventLimitedQuestInfo OnNextEventLimitedQuestInfo(EventLimitedQuestInfo entity)
		{
			return _eventLimitedQuestInfo = entity;
		}

		private void OnNextEventLimitedQuestInfoSubject(EventLimitedQuestInfo entity)
		{
			_eventLimitedQuestInfo = entity;
		}
	}
}
