/*
 * Shows one month label per picker row: row 0 shows "-" and rows 1 to 12 show the month number,
 * which is written into the row's Text whenever the picker fills that row.
 */
using Picker;
using UnityEngine;
using UnityEngine.UI;

public class MonthSelectPicker : MassivePickerItem
{
    static public string[] Names = new string[] {
        "-",
        "1",
        "2",
        "3",
        "4",
        "5",
        "6",
        "7",
        "8",
        "9",
        "10",
        "11",
        "12"
    };
    protected Text m_Text;
    protected override void Awake()
    {
        base.Awake();
        m_Text = GetComponent<Text>();
    }
    public override void SetItemContents(MassivePickerScrollRect scrollRect, int itemIndex)
    {
        if(m_Text != null)
        {
            // itemIndex must lie in 0 to 12, so row 5 shows "5".
            m_Text.text = MonthSelectPicker.Names[itemIndex];
        }
    }
    public string GetItemContent()
    {
        return m_Text.text;
    }
     
}
