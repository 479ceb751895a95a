/*
 * Mirrors a serialized list of grade filter types and their UI toggles to and from a type-to-bool
 * dictionary, so a filter panel can read, restore or clear its grade selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Equipment.SortFilterTypes;
using UI.Scripts.Parts;
using UnityEngine;
using UnityEngine.UI;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.SubPage.Common
{
    [Serializable]
    public class EquipGradeTypeMap
    {
        [Serializable]
        public class EquipGradeFilterTypeData
        {
            public EquipGradeFilterType Type;
            public Toggle Toggle;
        }

        public List<EquipGradeFilterTypeData> GradeTypeGroup;

        public Dictionary<EquipGradeFilterType, bool> CurrentSelectedType()
        {
            var data = new Dictionary<EquipGradeFilterType, bool>();
            // Every list entry yields one key, and Dictionary.Add throws on a repeated key, so
            // each Type may appear only once in GradeTypeGroup.
            GradeTypeGroup.Foreach(x => data.Add(x.Type, x.Toggle.isOn));
            return data;
        }

        public void Set(Dictionary<EquipGradeFilterType, bool> typeData)
        {
            // Only true entries are applied and no toggle is switched off, so call Reset first to
            // restore a saved state exactly; First throws if a true key has no matching entry.
            typeData.Where(x => x.Value).Foreach(x =>
            {
                GradeTypeGroup.First(data => data.Type == x.Key).Toggle.isOn = true;
            });
        }

        public void Reset()
        {
            GradeTypeGroup.Foreach(x => x.Toggle.isOn = false);
        }
    }
}
