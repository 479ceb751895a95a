/*
 * Maps world types to filter toggles and converts between the toggle states and a dictionary from
 * world type to selected flag.
 */
using System;
using System.Collections.Generic;
using UI.Scripts.UIEnum;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.SubPage.Common
{
    [Serializable]
    public class WorldTypeMap
    {
        [Serializable]
        public class WorldTypeData
        {
            public WorldType Type;
            public Toggle Toggle;
        }

        public List<WorldTypeData> WorldTypeGroup;

        /// <summary>
        /// Every listed world type appears with its current toggle state; Add throws if the list
        /// repeats a type.
        /// </summary>
        public Dictionary<WorldType, bool> CurrentSelectedType()
        {
            var worldtypeDict = new Dictionary<WorldType, bool>();
            WorldTypeGroup.Foreach(x => { worldtypeDict.Add(x.Type, x.Toggle.isOn);});
            return worldtypeDict;
        }

        /// <summary>
        /// Only keys set to true are applied, each switching its toggle on; the others stay
        /// untouched, and a missing key throws.
        /// </summary>
        public void Set(Dictionary<WorldType, bool> typeData)
        {
            typeData.Where(x => x.Value).Foreach(x =>
            {
                WorldTypeGroup
                    .First(data => data.Type == x.Key)
                    .Toggle.isOn = true;
            });
        }

        /// <summary>
        /// Turns all world toggles off.
        /// </summary>
        public void Reset()
        {
            WorldTypeGroup.Foreach(x => { x.Toggle.isOn = false; });
        }
    }
}
