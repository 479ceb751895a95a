/*
 * Sets the Text's pivot to the serialized vector on every OnRenderObject call, overriding any
 * other pivot change.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Common
{
    public class FixInputCaretAxis : MonoBehaviour
    {
        [SerializeField] private Text _text;

        [SerializeField] private Vector2 _vector2;

        void OnRenderObject()
        {
            _text.rectTransform.pivot = _vector2;
        }
    }
}
