/*
 * A Dropdown that passes only left-button clicks to the base class, so clicks with other buttons
 * do nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI.Scripts.Common
{
    public class NewDropdown : Dropdown
    {
        public override void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
            {
                return;
            }
            base.OnPointerClick(eventData);
        }      
    }
}
