/*
 * Passes an equipment status list to a limited infinite-scroll controller, activating it before
 * binding. Without an assigned controller, the call does nothing.
 */
using System.Collections.Generic;
using UI.Scripts.Common.InfiniteScroll.Limited;
using UI.Scripts.Interfaces.Equipment.New;
using UnityEngine;

namespace UI.Scripts.Parts.Equipment
{
    public class SlideListEquipListView : MonoBehaviour
    {
        [SerializeField]
        private EquipmentStatusControllerLimitedNew _itemControllerLimited;

        public void UpdateEquipmentList(List<ICommonEquipmentStatusViewModel> equipStatusList)
        {
            if (_itemControllerLimited != null)
            {
                // Solve runs before the controller is activated and bound.
                _itemControllerLimited.Solve();
                _itemControllerLimited.gameObject.SetActive(true);
                _itemControllerLimited.Bind(equipStatusList);
            }
        }
    }
}
