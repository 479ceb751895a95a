/*
 * Records a HitType for each unit and returns Normal for units with no entry. By default a unit's
 * first recorded value wins and later sets for it are ignored.
 */
using System.Collections.Generic;
using Vexe.Runtime.Extensions;
using BattleStage.Scripts.Domain.InWaveAction;

namespace BattleStage.Scripts.Domain.Models.Skill
{
    public class HitTypeMap
    {
        private Dictionary<UnitID, HitType> _hitTypeMap = new Dictionary<UnitID, HitType>();

        public HitTypeMap()
        {
        }

        public HitTypeMap(HitTypeMap source)
        {
            CopyFrom(source);
        }

        private void SetWithoutOverWrite(UnitID unitId, HitType hitType)
        {
            if (_hitTypeMap.ContainsKey(unitId))
            {
                return;
            }
            _hitTypeMap[unitId] = hitType;
        }

        public void CopyFrom(Dictionary<UnitID, HitType> map, bool overWrite = true)
        {
            if (overWrite)
            {
                // Replace mode keeps the passed dictionary itself rather than a copy, and a null
                // map becomes an empty one.
                _hitTypeMap = map != null ? map : new Dictionary<UnitID, HitType>();
                return;
            }

            // Merge mode adds only units not yet present, so existing entries win over the
            // source's.
            map.Foreach(x => { SetWithoutOverWrite(x.Key, x.Value); });
        }

        public void CopyFrom(HitTypeMap map, bool overWrite = true)
        {
            // Copying the source's dictionary first means replace mode doesn't leave both maps
            // sharing one dictionary.
            CopyFrom(new Dictionary<UnitID, HitType>(map._hitTypeMap), overWrite);
        }

        public HitType Get(UnitID unitID)
        {
            if (_hitTypeMap == null || !_hitTypeMap.ContainsKey(unitID))
            {
                return HitType.Normal;
            }
            return _hitTypeMap[unitID];
        }

        public void Set(UnitID unitID, HitType hitType, bool overWrite = false)
        {
            if (overWrite)
            {
                _hitTypeMap[unitID] = hitType;
            }
            // After an overwrite the key already exists, so this call does nothing; without an
            // overwrite it sets the value only for an absent key.
            SetWithoutOverWrite(unitID, hitType);
        }

        public void SetForAllTargets(IEnumerable<CharacterUnit> targets, HitType hitType, bool overWrite = false)
        {
            foreach (var unit in targets)
            {
                Set(unit.UnitID, hitType, overWrite);
            }
        }
    }
}
