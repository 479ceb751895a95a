/*
 * Keeps two optional visuals in step with a Toggle. offGraphic is enabled while the toggle is off
 * and offText is active while it is on. Both are set once in Start and again on each value change.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Toggle))]
public class ToggleImage : MonoBehaviour
{
    public Graphic offGraphic;
    public GameObject offText;

    private void Start()
    {
        var toggle = GetComponent<Toggle>();
        toggle.onValueChanged.AddListener(value =>
        {
            OnValueChanged(value);
        });
        if (offGraphic != null)
        {
            offGraphic.enabled = !toggle.isOn;
        }
        if (offText != null)
        {
            offText.SetActive(toggle.isOn);
        }
    }

    private void OnValueChanged(bool value)
    {
        if (offGraphic != null)
        {
            offGraphic.enabled = !value;
        }
        if (offText != null)
        {
            offText.SetActive(value);
        }
    }
}
