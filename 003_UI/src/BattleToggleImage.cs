/*
 * Keeps offImage's sprite in step with the required Toggle, showing onGraphic while the toggle is
 * on and offGraphic while it is off.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Toggle))]
public class BattleToggleImage : MonoBehaviour
{
    [SerializeField] private Sprite onGraphic = default;
    [SerializeField] private Sprite offGraphic = default;
    [SerializeField] private Image offImage = default;

    private void Start()
    {
        var toggle = GetComponent<Toggle>();
        toggle.onValueChanged.AddListener(value => { OnValueChanged(value); });
        // Applies the starting state once, since the listener only fires on later changes.
        OnValueChanged(toggle.isOn);
    }

    public void OnValueChanged(bool isOn)
    {
        offImage.sprite = isOn ? onGraphic : offGraphic;
    }
}
