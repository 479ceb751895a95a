/*
 * Backs the PvE pause popup, which shows what would be lost on retiring and up to three quest
 * achievements. The constructor takes the drop-lost and item-amount view models from the progress
 * data. Retiring opens a second warning popup bound to that same drop-lost model instead of
 * leaving the battle. Resume and config behave as in the PvP pause popup.
 */
using UI.Scripts.Interfaces.Battle;
using UI.Scripts.PageTransitions.Battle;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageViewModels.Battle;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using BattleStage.Scripts.Controller;
using Program.Scripts.Domains.Quest.QuestBattle.Achievement;
using Program.Scripts.Domains.Battle;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.PageViewModels.Battle
{
    public class BattlePauseBViewModel : IBattlePauseBViewModel
    {
        public BattlePauseBViewModel(ProgressQuestBattleData battleData)
        {
            DropLostViewModel = battleData.GetDropLostViewModel();
            ItemAmountViewModel = DropLostViewModel.ItemAmount;
            // Achievements come only from a PvE transit object. If the cast fails or the array is
            // null, the constructor returns early and all three achievement properties stay null.
            var battleTransitionObject = battleData.TransitObject as PveBattleTransitObject;
            if (battleTransitionObject == null) { return; }
            var achievements = battleTransitionObject.Achievements;
            if (achievements.IsObjectNull()) { return; }
            // Indexes 0 to 2 are read directly, so a non-null achievements array must hold at
            // least three entries.
            FirstAchievement = new AchievementViewModel(achievements[0]);
            SecondAchievement = new AchievementViewModel(achievements[1]);
            ThirdAchievement = new AchievementViewModel(achievements[2]);
        }

        public IWarningDropLostViewModel DropLostViewModel { get; private set; }
        public IAcquiredItemAmountViewModel ItemAmountViewModel { get; private set; }
        public IAchievementViewModel FirstAchievement { get; private set; }
        public IAchievementViewModel SecondAchievement { get; private set; }
        public IAchievementViewModel ThirdAchievement { get; private set; }

        public void OnClickRetireButton()
        {
            // ２重ポップアップを開く
            var trans = PopupController.Instance.GetTransition<WarningDropLostTransition>();
            trans.Bind(DropLostViewModel);
            TransitionController.Instance.Transition(trans);
        }

        public void OnClickResumeButton()
        {
            //ポップアップを閉じる
            // 処理を再開する
           Close();    
        }

        public void OnClickConfigButton()
        {
            // 設定Popupを開く
            var vm = SettingViewModel.Instance;
            var trans = PopupController.Instance.GetTransition<SettingTransition>();
            trans.Bind(vm);
            TransitionController.Instance.Transition(trans);
        }

        /// <summary>
        /// Resuming speed here pairs with the OnPause done when the pause popup opened.
        /// </summary>
        private void Close()
        {
            BattleController.Instance.BattleOptionModel.Speed.OnResume();
            PopupController.Instance.CloseStartAsCoroutine();   
        }
    }
}
