/*
 * Base for popups: subclasses supply Open and Close as coroutines. The base exposes the popup
 * canvas's sorting order and can move the canvas to the "Overlay" sorting layer.
 */
using System.Collections;
using UnityEngine;

namespace UI.Scripts.Parts
{
    public abstract class Popup : MonoBehaviour
    {
        [SerializeField] private Canvas PopupCanvas;

        public int OrderInLayer
        {
            get { return PopupCanvas.sortingOrder; }
            set
            {
                PopupCanvas.sortingOrder = value;
            }
        }

        public void SetSortingLayerName()
        {
            PopupCanvas.sortingLayerName = "Overlay";
        }

        public abstract IEnumerator Open();

        public abstract IEnumerator Close();
    }
}
