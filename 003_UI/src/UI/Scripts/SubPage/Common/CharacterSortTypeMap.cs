/*
 * Links each character sort type to a toggle so the chosen sort can be read, set, or returned to
 * Default on the toggles.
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
    public class CharacterSortTypeMap
    {
        [Serializable]
        public class CharacterSortTypeData
        {
            public CharacterSortType Type;
            public Toggle Toggle;
        }

        public List<CharacterSortTypeData> CharacterSortTypeGroup;

        /// <summary>
        /// Returns the type of the first toggle in list order that is on; First throws if none is
        /// on.
        /// </summary>
        public CharacterSortType CurrentSelectedType()
        {
            return CharacterSortTypeGroup
                .First(x => x.Toggle.isOn).Type;
        }

        /// <summary>
        /// This method switches on only the matching toggle and does not switch the others off; a
        /// type with no entry makes First throw.
        /// </summary>
        public void Set(CharacterSortType typeData)
        {
            CharacterSortTypeGroup
                .First(data => data.Type == typeData)
                .Toggle.isOn = true;
        }

        /// <summary>
        /// Turns on only the entry whose type is Default and turns every other toggle off.
        /// </summary>
        public void Reset()
        {
            CharacterSortTypeGroup.Foreach(x =>
            {
                x.Toggle.isOn = x.Type == CharacterSortType.Default;
            });
        }
    }
}
