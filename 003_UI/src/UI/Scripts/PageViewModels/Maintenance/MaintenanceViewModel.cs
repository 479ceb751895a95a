/*
 * Stores the GameType given to the maintenance page and exposes it read-only.
 */
using UI.Scripts.Interfaces.Maintenance;
using UI.Scripts.UIEnum;

namespace UI.Scripts.PageViewModels.Maintenance
{
    public class MaintenanceViewModel: IMaintenanceViewModel
    {
        private GameType _gameType;

        public MaintenanceViewModel(GameType gameType)
        {
            _gameType = gameType;
        }

        public GameType GameType => _gameType;
    }
}
