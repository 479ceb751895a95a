/*
 * Maps character grade types to toggles as a multi-select filter, turning the toggle states into a
 * type-to-bool dictionary and back.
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
    public class GradeTypeMap
    {
        [Serializable]
        public class CharacterGradeTypeData
        {
            public CharacterGradeType Type;
            public Toggle Toggle;
        }

        public List<CharacterGradeTypeData> GradeTypeGroup;

        /// <summary>
        /// Builds one entry per list item with that item's toggle state; two list items with the
        /// same type make Dictionary.Add throw ArgumentException.
        /// </summary>
        public Dictionary<CharacterGradeType, bool> CurrentSelectedType()
        {
            var characterGradeTypeDict = new Dictionary<CharacterGradeType, bool>();
            GradeTypeGroup.Foreach(x => { characterGradeTypeDict.Add(x.Type, x.Toggle.isOn);});
            return characterGradeTypeDict;
        }

        /// <summary>
        /// Only true entries act, each turning its toggle on. For example {A: true, B: false} turns
        /// A on and keeps B as it was. A key absent from the list throws from First.
        /// </summary>
        public void Set(Dictionary<CharacterGradeType, bool> typeData)
        {
            typeData.Where(x => x.Value).Foreach(x =>
            {
                GradeTypeGroup
                    .First(data => data.Type == x.Key)
                    .Toggle.isOn = true;
            });
        }

        /// <summary>
        /// Clears every grade toggle, giving Set a blank state to build on.
        /// </summary>
        public void Reset()
        {
            GradeTypeGroup.Foreach(x => { x.Toggle.isOn = false; });
        }
    }
}
