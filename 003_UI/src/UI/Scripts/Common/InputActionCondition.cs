namespace UI.Scripts.Common
{
    /// <summary>
    /// Preset input conditions of an InputActionEventTrigger; the value is the number of frames
    /// in which a repeated action is ignored.
    /// </summary>
    public enum InputActionCondition
    {
        UI_COMMON = 10,
    }
}
