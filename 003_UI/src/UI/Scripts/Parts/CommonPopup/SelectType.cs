namespace UI.Scripts.Parts.CommonPopup
{
    /// <summary>
    /// The control of a common popup that the player chose.
    /// </summary>
    public enum SelectType
    {
        Button1,
        Button2,
        Button3,
        Close,
    }
}
