/*
 * Keeps the equipment-type filter toggles and converts their on/off states to and from a
 * dictionary keyed by equipment type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Equipment;
using UnityEngine.UI;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.SubPage.Common
{
    [Serializable]
    public class MainEffectTypeMap
    {
        [Serializable]
        public class MainEquipTypeData
        {
            public EquipType Type;
            public Toggle Toggle;
        }

        public List<MainEquipTypeData> MainEquipTypeGroup;

        /// <summary>
        /// Records every toggle's state under its type, so types that are off appear with false
        /// rather than being left out; a repeated type in the list throws on Add.
        /// </summary>
        public Dictionary<EquipType, bool> CurrentSelectedType()
        {
            var typeDict = new Dictionary<EquipType, bool>();
            MainEquipTypeGroup.Foreach(x => { typeDict.Add(x.Type, x.Toggle.isOn); });
            return typeDict;
        }

        /// <summary>
        /// Can only switch toggles on: keys with false are skipped, so calling Reset first makes
        /// the toggles match the dictionary exactly.
        /// </summary>
        public void Set(Dictionary<EquipType, bool> typeData)
        {
            typeData.Where(x => x.Value).Foreach(x =>
            {
                MainEquipTypeGroup
                    .First(data => data.Type == x.Key)
                    .Toggle.isOn = true;
            });
        }

        /// <summary>
        /// Switches every toggle off, leaving none selected.
        /// </summary>
        public void Reset()
        {
            MainEquipTypeGroup.Foreach(x => { x.Toggle.isOn = false; });
        }
    }
}
