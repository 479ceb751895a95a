/*
 * Event banner: its image resource ID and a click handler.
 */
namespace UI.Scripts.Interfaces.Notice
{
    public interface IEventBannarViewModel
    {
        string ResourceID { get; }

        void OnClick();
    }
}
