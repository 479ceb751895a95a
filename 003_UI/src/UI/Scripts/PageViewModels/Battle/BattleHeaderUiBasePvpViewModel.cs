/*
 * Supplies the PvP battle header with both players' info view models, a fixed time limit, and the
 * battle controller's start and end signals.
 */
using UI.Scripts.Interfaces.Battle;
using BattleStage.Scripts.Controller;
using UniRx;

namespace UI.Scripts.PageViewModels.Battle
{
    public class BattleHeaderUiBasePvpViewModel : IBattleHeaderUiBasePvpViewModel
    {
        public BattleHeaderUiBasePvpViewModel(IBattlePvpUserInfoViewModel player, IBattlePvpUserInfoViewModel rival)
        {
            Player = player;
            Rival = rival;
        }

        public int LimitedTime
        {
            get
            {
                // Always 600, written as 10 * 60.
                return 10 * 60;
            }
        }
        /// <summary>
        /// This is read from BattleController.Instance on each access, so subscribers get whatever
        /// stream the controller holds at that moment; EndBattle works the same way.
        /// </summary>
        public IObservable<UniRx.Unit> StartBattle
        {
            get
            {
                return BattleController.Instance.BattleStart;
            }
        }
        public IObservable<bool> EndBattle
        {
            get
            {
                return BattleController.Instance.BattleEnd;
            }
        }
        public IBattlePvpUserInfoViewModel Player { get; private set; }
        public IBattlePvpUserInfoViewModel Rival { get; private set; }
    }
}
