/*
 * Maps character ability filter types to toggles for a multi-select filter whose state travels as
 * a dictionary from type to on/off.
 */
using System;
using System.Collections.Generic;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UnityEngine.UI;
using System.Linq;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.SubPage.Common
{
    [Serializable]
    public class UnitTypeMap
    {
        [Serializable]
        public class CharacterAbilityTypeData
        {
            public CharacterAbillityFilterType Type;
            public Toggle Toggle;
        }

        public List<CharacterAbilityTypeData> AbilityTypeGroup;

        /// <summary>
        /// Walks the list in order and adds each type with its toggle's isOn; a type listed twice
        /// makes Add throw.
        /// </summary>
        public Dictionary<CharacterAbillityFilterType, bool> CurrentSelectedType()
        {
            var characterabilityTypeDict = new Dictionary<CharacterAbillityFilterType, bool>();
            AbilityTypeGroup.Foreach(x => { characterabilityTypeDict.Add(x.Type, x.Toggle.isOn); });
            return characterabilityTypeDict;
        }

        /// <summary>
        /// Additive: for example {X: true, Y: false} switches X on and does nothing to Y, so Y
        /// keeps any earlier state; an unknown key throws from First.
        /// </summary>
        public void Set(Dictionary<CharacterAbillityFilterType, bool> typeData)
        {
            typeData.Where(x => x.Value).Foreach(x =>
            {
                AbilityTypeGroup
                    .First(data => data.Type == x.Key)
                    .Toggle.isOn = true;
            });
        }

        /// <summary>
        /// Sets every toggle off.
        /// </summary>
        public void Reset()
        {
            AbilityTypeGroup.Foreach(x => { x.Toggle.isOn = false; });
        }
    }
}
