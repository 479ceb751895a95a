/*
 * Ties each character attribute type to a filter toggle, reading all states into a dictionary and
 * applying a dictionary back onto the toggles.
 */
using System;
using System.Collections.Generic;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.SubPage.Common
{
    [Serializable]
    public class ManaTypeMap
    {
        [Serializable]
        public class CharacterAttributeTypeData
        {
            public CharacterAttributeType Type;
            public Toggle Toggle;
        }

        public List<CharacterAttributeTypeData> AttributeTypeGroup;

        /// <summary>
        /// The result holds one key per list entry, true where that toggle is on; duplicate types
        /// in the list cause an ArgumentException.
        /// </summary>
        public Dictionary<CharacterAttributeType, bool> CurrentSelectedType()
        {
            var selectData = new Dictionary<CharacterAttributeType, bool>();
            AttributeTypeGroup.Foreach(x => { selectData.Add(x.Type, x.Toggle.isOn); });
            return selectData;
        }

        /// <summary>
        /// Turns on the toggle for each key marked true and ignores keys marked false; First throws
        /// InvalidOperationException for a key with no matching entry.
        /// </summary>
        public void Set(Dictionary<CharacterAttributeType, bool> typeData)
        {
            typeData.Where(x => x.Value).Foreach(x =>
            {
                AttributeTypeGroup
                    .First(data => data.Type == x.Key)
                    .Toggle.isOn = true;
            });
        }

        /// <summary>
        /// Leaves no attribute toggle on.
        /// </summary>
        public void Reset()
        {
            AttributeTypeGroup.Foreach(x => { x.Toggle.isOn = false; });
        }
    }
}
