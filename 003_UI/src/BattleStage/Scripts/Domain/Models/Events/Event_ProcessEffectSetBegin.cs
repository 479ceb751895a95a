/*
 * Holds the ISkillProcessData in a WeakReference wrapper and hands it out through GetTarget on
 * each SkillProcessData read; it carries no other data.
 */
using BattleStage.Scripts.Domain.Models.Skill;
using UnityEngine;

using BattleStage.Scripts.Utils;

namespace BattleStage.Scripts.Domain.Models.Events
{
    /// <summary>
    /// ２次効果の発動直前のイベント。
    /// </summary>
    public class Event_ProcessEffectSetBegin : IDomainEvent
    {
        private readonly WeakReference<ISkillProcessData> _skillProcessingData;
        
        public Event_ProcessEffectSetBegin(ISkillProcessData skillProcessingData)
        {
            _skillProcessingData = new WeakReference<ISkillProcessData>(skillProcessingData);
        }

        public ISkillProcessData SkillProcessData => _skillProcessingData.GetTarget();
    }
}
