/*
 * Tracks which effect sets currently seal or deactivate a unit's actions. Seal and Inactive add a
 * clone of the instance ID to their list and return a disposable that removes it, so each state
 * lasts until the caller disposes. The ID properties report the earliest-added entry, or the
 * default value when the list is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Domain.Models.Skill;
using UniRx;

namespace BattleStage.Scripts.Domain.Models.Status
{
    public class SelectActiveSkillState
    {
        readonly List<EffectSetInstanceID> _blockingEffectSets;
        readonly List<EffectSetInstanceID> _inactivityEffectSets; 

        public SelectActiveSkillState()
        {
            _blockingEffectSets = new List<EffectSetInstanceID>();
            _inactivityEffectSets = new List<EffectSetInstanceID>();
        }

        /// <summary>
        /// Only seals count here; inactivity entries do not affect it.
        /// </summary>
        public bool HasNoBlockingEffects { get { return (_blockingEffectSets.Count == 0); } }

        public EffectSetInstanceID BlockingEffectSetID
        {
            get { return _blockingEffectSets.FirstOrDefault(); }
        }

        public EffectSetInstanceID InactivityEffectSetID
        {
            get { return _inactivityEffectSets.FirstOrDefault(); }
        }

        /// <summary>
        /// 行動を封印する
        /// </summary>
        public IDisposable Seal(EffectSetInstanceID instanceId)
        {
            _blockingEffectSets.Add(instanceId.Clone());
            return Disposable.Create(() => _blockingEffectSets.Remove(instanceId));
        }

        /// <summary>
        /// 行動を非アクティブ化する
        /// </summary>
        public IDisposable Inactive(EffectSetInstanceID instanceId)
        {
            _inactivityEffectSets.Add(instanceId.Clone());
            return Disposable.Create(()=>_inactivityEffectSets.Remove(instanceId));
        }
    }
}
