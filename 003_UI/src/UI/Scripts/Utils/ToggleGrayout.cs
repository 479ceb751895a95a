/*
 * Tints the assigned image and text with grayoutColor when the Toggle is not interactable. The
 * check runs only in Start, so later changes to interactable are not picked up.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Utils
{
    [RequireComponent(typeof(Toggle))]
    public class ToggleGrayout : MonoBehaviour
    {
        public Image toggleImage;
        public Text toggleText;
        public Color grayoutColor;

        private void Start()
        {
            var toggle = GetComponent<Toggle>();
            if (!toggle.interactable)
            {
                if (toggleImage != null)
                {
                    toggleImage.color = grayoutColor;
                }
                if (toggleText != null)
                {
                    toggleText.color = grayoutColor;
                }
            }
        }
    }
}
