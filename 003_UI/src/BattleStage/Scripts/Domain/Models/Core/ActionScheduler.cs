/*
 * Keeps pending PhaseTask items in insertion order, in one list preallocated for MAX_COUNT
 * entries. AddPhase appends, Remove deletes the first equal item, and PeekNext returns the head
 * without removing it.
 */
using System.Collections.Generic;

namespace BattleStage.Scripts.Domain.Models.Core
{
    /// <summary>
    /// 行動の一連の流れの管理クラス
    /// </summary>
    public class ActionScheduler
    {
        // Listは進行するにつれてCapasityを増やしていくので、Capasityを確保しているキャラクタの数より十分に大きな値を最大値として使う
        const int MAX_COUNT = 50;

        readonly List<PhaseTask> _eventList = new List<PhaseTask>(MAX_COUNT);

        public ActionScheduler()
        {
        }

        public void AddPhase(PhaseTask newPhaseTask)
        {
            _eventList.Add(newPhaseTask);
        }

        public bool Remove(PhaseTask removePhaseTask)
        {
            return _eventList.Remove(removePhaseTask);
        }

        public bool IsEmpty => _eventList.Count == 0;

        public PhaseTask PeekNext()
        {
            // The List indexer throws on an empty list, so check IsEmpty before calling.
            return _eventList[0];
        }

        public IEnumerable<PhaseTask> GetAll()
        {
            // Returns the live list, not a copy.
            return _eventList;
        }
    }
}
