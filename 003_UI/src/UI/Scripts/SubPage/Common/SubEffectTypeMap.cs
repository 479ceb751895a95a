/*
 * Two parallel classes each pair filter types of the same enum with UI toggles, and convert
 * between the toggle states and a type-to-bool dictionary. A selection read from one list can be
 * applied to the other only if every true key in it also appears there.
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
    public class SubEffectTypeMap
    {
        [Serializable]
        public class SubEquipTypeData
        {
            public EquipRandomSubFilterType Type;
            public Toggle Toggle;
        }

        public List<SubEquipTypeData> SubEquipTypeGroup;

        public Dictionary<EquipRandomSubFilterType, bool> CurrentSelectedType()
        {
            var data = new Dictionary<EquipRandomSubFilterType, bool>();
            // Each entry adds one key, so a Type listed twice makes Dictionary.Add throw.
            SubEquipTypeGroup.Foreach(x => data.Add(x.Type, x.Toggle.isOn));
            return data;
        }

        public void Set(Dictionary<EquipRandomSubFilterType, bool> typeData)
        {
            // Entries with false are skipped and nothing is turned off, so toggles already on stay
            // on unless Reset runs first; a true key missing from the list makes First throw.
            typeData.Where(x => x.Value).Foreach(x =>
            {
                SubEquipTypeGroup.First(data => data.Type == x.Key).Toggle.isOn = true;
            });
        }

        public void Reset()
        {
            SubEquipTypeGroup.Foreach(x => x.Toggle.isOn = false);
        }
    }

    [Serializable]
    public class RandomEffectTypeMap
    {
        [Serializable]
        public class RandomEquipTypeData
        {
            public EquipRandomSubFilterType Type;
            public Toggle Toggle;
        }

        public List<RandomEquipTypeData> RandomEquipTypeGroup;

        public Dictionary<EquipRandomSubFilterType, bool> CurrentSelectedType()
        {
            var data = new Dictionary<EquipRandomSubFilterType, bool>();
            // The same rules as SubEffectTypeMap hold here: duplicate Types throw, and Set below
            // neither clears other toggles nor accepts unknown true keys.
            RandomEquipTypeGroup.Foreach(x => data.Add(x.Type, x.Toggle.isOn));
            return data;
        }

        public void Set(Dictionary<EquipRandomSubFilterType, bool> typeData)
        {
            typeData.Where(x => x.Value).Foreach(x =>
            {
                RandomEquipTypeGroup.First(data => data.Type == x.Key).Toggle.isOn = true;
            });
        }

        public void Reset()
        {
            // Clears every toggle; run this before Set to replace a selection rather than merge
            // into it.
            RandomEquipTypeGroup.Foreach(x => x.Toggle.isOn = false);
        }
    }
}
