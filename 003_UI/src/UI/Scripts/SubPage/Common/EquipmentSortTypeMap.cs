/*
 * Maps equipment sort types to toggles so the current sort choice can be read, set, or returned to
 * Default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Equipment.SortFilterTypes;
using UnityEngine;
using UnityEngine.UI;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.SubPage.Common
{
    [Serializable]
    public class EquipmentSortTypeMap
    {
        [Serializable]
        public class EquipmentSortTypeData
        {
            public EquipSortType Type;
            public Toggle Toggle;
        }

        public List<EquipmentSortTypeData> Type;

        /// <summary>
        /// Takes the first entry whose toggle is on; throws InvalidOperationException when none is
        /// on.
        /// </summary>
        public EquipSortType CurrentSelectedType()
        {
            return Type.First(x => x.Toggle.isOn).Type;
        }

        /// <summary>
        /// Throws if the type is not in the list; this method leaves the other toggles as they are.
        /// </summary>
        public void Set(EquipSortType typeData)
        {
            Type.First(data => data.Type == typeData)
                .Toggle.isOn = true;
        }

        /// <summary>
        /// Each toggle ends on exactly when its type is EquipSortType.Default.
        /// </summary>
        public void Reset()
        {
            Type.Foreach(x => { x.Toggle.isOn = x.Type == EquipSortType.Default; });
        }
    }
}
