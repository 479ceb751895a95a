/*
 * Opens the pause popup that matches the battle type. Pressing pause first pauses battle speed. It
 * then picks the PvP popup with the arena progress id, or the PvE popup with the quest progress
 * data. The popup's view model is responsible for resuming.
 */
using UI.Scripts.Interfaces.Battle;
using UI.Scripts.PageTransitions.Battle;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using BattleStage.Scripts.Controller;
using Program.Scripts.Domains.Battle;
using Program.Scripts.Domains.Quest.QuestBattle.Achievement;

namespace UI.Scripts.PageViewModels.Battle
{
    public class BattlePauseButtonViewModel : IBattlePauseButtonViewModel
    {
        private readonly BattleType _battleType;

        /// <summary>
        /// Resolved from the controller on each read: PvP uses ArenaBattleData, and every other
        /// type uses QuestBattleData.
        /// </summary>
        private IBattleProcessData _processData
        {
            get
            {
                if (_battleType == BattleType.PvP)
                {
                    return BattleController.Instance.ArenaBattleData;
                }
                return BattleController.Instance.QuestBattleData;
            }
        }

        public BattlePauseButtonViewModel(BattleType type)
        {
            _battleType = type;
        }

        public void OnClickPauseButton()
        {
            // Pause is applied before either popup transition starts.
            BattleController.Instance.BattleOptionModel.Speed.OnPause();
            if (_battleType == BattleType.PvP)
            {
                // ポップアップを開く
                var trans = PopupController.Instance.GetTransition<BattlePauseATransition>();
                var vm = new BattlePauseAViewModel(_processData.ProgressId);
                trans.Bind(vm);
                TransitionController.Instance.Transition(trans);
            }
            else
            {
                // ポップアップを開く
                var trans = PopupController.Instance.GetTransition<BattlePauseBTransition>();
                // For non-PvP battles the data is cast to ProgressQuestBattleData, which
                // BattlePauseBViewModel reads for its drop-lost and achievement data.
                var vm = new BattlePauseBViewModel(_processData as ProgressQuestBattleData);
                trans.Bind(vm);
                TransitionController.Instance.Transition(trans);
            }
        }
    }
}
