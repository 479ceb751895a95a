/*
 * Read-side entry point for missions. A lazily created shared instance forwards requests for the
 * regular mission list, an event's mission list and an event's reward claim to a mission
 * repository, and returns the repository's observables unchanged.
 */
using System.Collections.Generic;
using UniRx;
using Program.Scripts.Domains.Event;
using Program.Scripts.Domains.Present;
using Program.Scripts.Components.Communication;

namespace Program.Scripts.Domains.Missions
{
    public class MissionDataStore : IMissionDataStore
    {
        /// <summary>
        /// Created on the first GetInstance call with its own MissionRepository on the shared API
        /// client. The private constructor allows no other instances.
        /// </summary>
        private static MissionDataStore _instance;
        private IMissionRepository _repository;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private MissionDataStore(IMissionRepository repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// インスタンス返却関数
        /// </summary>
        public static MissionDataStore GetInstance()
        {
            if (_instance == null)
            {
                _instance = new MissionDataStore(new MissionRepository(ApiClient.GetInstance()));
            }

            return _instance;
        }

        /// <summary>
        /// ミッションリスト取得
        /// </summary>
        public IObservable<List<Mission>> GetMissionList()
        {
            return _repository.GetMissionList();
        }

        /// <summary>
        /// イベントミッションリストのゲット
        /// </summary>
        /// <param name="eventType">イベント内容のenum</param>
        /// <param name="eventID">イベントのID</param>
        public IObservable<List<Mission>> GetEventMissionList(EventType eventType, Event.ID eventID)
        {
            // Both the event type and the event ID are passed through, and this store does no
            // filtering of its own.
            return _repository.GetEventMissionList(eventType, eventID);
        }

        /// <summary>
        /// イベントミッション報酬受け取り
        /// </summary>
        /// <param name="eventType">イベント内容のenum</param>
        /// <param name="eventID">イベントのID</param>
        /// <param name="IDs">報酬を得るミッションのIDのリスト</param>
        public IObservable<ReceivePresentResult> ReceiveEventReward(EventType eventType, Event.ID eventID, List<ID> IDs)
        {
            // IDs lists the missions to claim rewards for, and the repository's result is returned
            // as is.
            return _repository.ReceiveEventReward(eventType, eventID, IDs);
        }
    }
}
