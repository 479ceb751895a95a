/*
 * A picker item that shows the entry of the shared static Names array at its index.
 */
using Picker;

public class YearSelectPicker : MassivePickerItem
{
    public static string[] Names = new string[] { };

    protected UnityEngine.UI.Text m_Text;

    protected override void Awake()
    {
        base.Awake();
        m_Text = GetComponent<UnityEngine.UI.Text>();
    }


    public override void SetItemContents(Picker.MassivePickerScrollRect scrollRect, int itemIndex)
    {
        if (m_Text != null)
        {
            // itemIndex is used directly as an index into Names, so it must be within the array's
            // bounds.
            m_Text.text = Names[itemIndex];
        }
    }

    public string GetItemContent()
    {
        return m_Text.text;
    }
}
