/*
 * Maintenance screen data: the GameType it is shown for.
 */
using UI.Scripts.UIEnum;

namespace UI.Scripts.Interfaces.Maintenance
{
    public interface IMaintenanceViewModel
    {
        GameType GameType { get; }
    }
}
