/*
 * Handles the sort button and sort order toggle clicks by writing a log line for each, with the
 * chosen order included in the second.
 */
using UI.Scripts.Interfaces.Character;
using UI.Scripts.UIEnum;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Popup.SubPage
{
    public class EquipmentChangeViewModel : IEquipmentChangeViewModel
    {
        public void OnClickSortButton()
        {
            Debug.Log("OnClickSortButton");
        }

        public void OnClickSortOrderToggle(SortOrder order)
        {
            Debug.Log("SortOrderButton" + order);
        }
    }
}
