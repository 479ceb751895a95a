/*
 * Holds one tutorial step as a set of actions sorted into per-type lists and plays them through a
 * TutorialViewModel. Play merges the lists into one sequence via Actions, runs the actions in
 * batches of equal ExecutionPriority, lowest value first, with each batch running concurrently,
 * and then calls Finish on all actions together. AddAction and RemoveAction route an action into
 * or out of the list matching its runtime type. ContainerNameByActionType links each
 * TutorialActionType value to the name of its list field, and _disabled lets a step be skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UniRx;

namespace Tutorial
{
    /// <summary>
    /// Unity serializes a List&lt;T&gt; by its declared element type, so a separate list per
    /// concrete action type lets each action keep its own fields when saved.
    /// </summary>
    [Serializable]
    public class TutorialStep
    {
        public List<TutorialAction> UndefinedActions;
        public List<AwaitClick> AwaitClickActions;
        public List<DefineBattle> DefineBattleActions;
        public List<EnableEnemySkill> BattleEnableEnemySkillActions;
        public List<HighlightAvatar> BattleHighlightAvatarActions;
        public List<PlayToEndBattle> BattlePlayToEndBattleActions;
        public List<PlayToEndTurn> BattlePlayToEndTurnActions;
        public List<PlayToNextWeakHit> BattlePlayToNextWeakHitActions;
        public List<PlayToOracleAssistAvailable> BattlePlayToOracleAssistAvailableActions;
        public List<PlayToStartTurn> BattlePlayToStartTurnActions;
        public List<TargetEnemy> BattleTargetEnemyActions;
        public List<DrawArrow> DrawArrowActions;
        public List<DrawGreyFilter> DrawGreyFilterActions;
        public List<Hide> HideActions;
        public List<Highlight> HighlightActions;
        public List<Navigate> NavigateActions;
        public List<PlayADV> PlayADVActions;
        public List<PlayMovie> PlayMovieActions;
        public List<SavePoint> SavePointActions;
        public List<Show> ShowActions;
        public List<ShowGachaResult> ShowGachaResultActions;
        public List<ShowMessageWindow> ShowMessageWindowActions;
        public List<WaitForPageInAnimation> WaitForPageInAnimationActions;
        public List<WaitForPageOutAnimation> WaitForPageOutAnimationActions;
        public List<WaitMilliSeconds> WaitMilliSecondsActions;
        public List<PlayToEndWave> BattlePlayToEndWaveActions;
        /// <summary>
        /// Private and written nowhere in this class, so its value comes from serialized data; when
        /// true, Play returns at once without running any action.
        /// </summary>
        [SerializeField] private bool _disabled;
        /// <summary>
        /// Gives every typed list that Actions, AddAction and RemoveAction touch an empty instance,
        /// so those members can enumerate and add without null checks.
        /// </summary>
        public TutorialStep()
        {
            AwaitClickActions = new List<AwaitClick>();
            BattleEnableEnemySkillActions = new List<EnableEnemySkill>();
            BattleHighlightAvatarActions = new List<HighlightAvatar>();
            BattlePlayToEndBattleActions = new List<PlayToEndBattle>();
            BattlePlayToEndTurnActions = new List<PlayToEndTurn>();
            BattlePlayToNextWeakHitActions = new List<PlayToNextWeakHit>();
            BattlePlayToOracleAssistAvailableActions = new List<PlayToOracleAssistAvailable>();
            BattlePlayToStartTurnActions = new List<PlayToStartTurn>();
            AwaitClickActions = new List<AwaitClick>();
            DefineBattleActions = new List<DefineBattle>();
            DrawArrowActions = new List<DrawArrow>();
            DrawGreyFilterActions = new List<DrawGreyFilter>();
            HideActions = new List<Hide>();
            HighlightActions = new List<Highlight>();
            NavigateActions = new List<Navigate>();
            PlayADVActions = new List<PlayADV>();
            PlayMovieActions = new List<PlayMovie>();
            SavePointActions = new List<SavePoint>();
            ShowActions = new List<Show>();
            ShowGachaResultActions = new List<ShowGachaResult>();
            ShowMessageWindowActions = new List<ShowMessageWindow>();
            WaitForPageInAnimationActions = new List<WaitForPageInAnimation>();
            WaitForPageOutAnimationActions = new List<WaitForPageOutAnimation>();
            WaitMilliSecondsActions = new List<WaitMilliSeconds>();
            BattlePlayToEndWaveActions = new List<PlayToEndWave>();
            BattleTargetEnemyActions = new List<TargetEnemy>();
        }

        /// <summary>
        /// Builds a new list on each read by appending the typed lists in a fixed order, so
        /// changing the returned list does not change the step. OrderBy in Play is stable, so
        /// actions sharing a priority keep this order within their batch.
        /// </summary>
        public List<TutorialAction> Actions
        {
            get
            {
                return new List<TutorialAction>().Concat(AwaitClickActions.Cast<TutorialAction>()).Concat(BattleEnableEnemySkillActions.Cast<TutorialAction>()).Concat(BattleHighlightAvatarActions.Cast<TutorialAction>()).Concat(BattlePlayToEndBattleActions.Cast<TutorialAction>()).Concat(BattlePlayToEndTurnActions.Cast<TutorialAction>()).Concat(BattlePlayToOracleAssistAvailableActions.Cast<TutorialAction>()).Concat(BattlePlayToNextWeakHitActions.Cast<TutorialAction>()).Concat(BattlePlayToStartTurnActions.Cast<TutorialAction>()).Concat(BattleTargetEnemyActions.Cast<TutorialAction>()).Concat(DefineBattleActions.Cast<TutorialAction>()).Concat(DrawArrowActions.Cast<TutorialAction>()).Concat(DrawGreyFilterActions.Cast<TutorialAction>()).Concat(HideActions.Cast<TutorialAction>()).Concat(HighlightActions.Cast<TutorialAction>()).Concat(NavigateActions.Cast<TutorialAction>()).Concat(PlayADVActions.Cast<TutorialAction>()).Concat(PlayMovieActions.Cast<TutorialAction>()).Concat(SavePointActions.Cast<TutorialAction>()).Concat(ShowActions.Cast<TutorialAction>()).Concat(ShowGachaResultActions.Cast<TutorialAction>()).Concat(ShowMessageWindowActions.Cast<TutorialAction>()).Concat(WaitForPageInAnimationActions.Cast<TutorialAction>()).Concat(WaitForPageOutAnimationActions.Cast<TutorialAction>()).Concat(WaitMilliSecondsActions.Cast<TutorialAction>()).Concat(BattlePlayToEndWaveActions.Cast<TutorialAction>()).ToList();
            }
        }
        /// <summary>
        /// Returns an observable that emits one Unit once the step and its Finish calls are done,
        /// or at once when the step is skipped.
        /// </summary>
        public IObservable<Unit> Play(TutorialViewModel viewModel)
        {
            // Checked first: once the tutorial is finished the step is skipped whatever its
            // actions or _disabled flag hold.
            if (viewModel.TutorialModel.IsFinished())
            {
                return Observable.ReturnUnit();
            }
            // With no actions there would be no batch at all, and Last() below would fail for lack
            // of an element, so this check is needed for correctness.
            if (Actions.Count == 0)
            {
                return Observable.ReturnUnit();
            }
            if (_disabled)
            {
                return Observable.ReturnUnit();
            }
            // Actions are sorted by ExecutionPriority and grouped; GroupBy keeps the sorted order,
            // so batches come in ascending priority. Each batch runs its actions together with
            // WhenAll, and Concat starts a batch only after the previous one completes. For A and
            // B at priority 0 and C at priority 2, A and B run together, C starts once both are
            // done, then Finish is called on all three. Last() waits for the final batch,
            // SelectMany chains Finish, and LastOrDefault takes its result.
            return Actions.OrderBy(action => action.ExecutionPriority).GroupBy(action => action.ExecutionPriority).Select(group => Observable.WhenAll(group.Select(action => action.Run(viewModel)))).Concat().Last().SelectMany(_ => Finish(viewModel)).LastOrDefault();
        }
        /// <summary>
        /// Calls Finish on every action from Actions at the same time and completes when all of
        /// them have; Play calls it only after the last batch, but being public it can also be
        /// called on its own.
        /// </summary>
        public IObservable<Unit> Finish(TutorialViewModel viewModel)
        {
            return Observable.WhenAll(Actions.Select(action => action.Finish(viewModel)));
        }

        /// <summary>
        /// Maps each TutorialActionType value to the name, as a string, of the list field that
        /// stores that type, UndefinedActions included; renaming a list field means updating its
        /// entry here.
        /// </summary>
        public static Dictionary<TutorialActionType, string> ContainerNameByActionType = new Dictionary<TutorialActionType, string>{
        
            {TutorialActionType.BattleEnableEnemySkill, "BattleEnableEnemySkillActions"},
            {TutorialActionType.BattleHighlightAvatar, "BattleHighlightAvatarActions"},
            {TutorialActionType.BattlePlayToEndBattle, "BattlePlayToEndBattleActions"},
            {TutorialActionType.BattlePlayToEndTurn, "BattlePlayToEndTurnActions"},
            {TutorialActionType.BattlePlayToNextWeakHit, "BattlePlayToNextWeakHitActions"},
            {TutorialActionType.BattlePlayToOracleAssistAvailable, "BattlePlayToOracleAssistAvailableActions"},
            {TutorialActionType.BattlePlayToStartTurn, "BattlePlayToStartTurnActions"},
            {TutorialActionType.BattleTargetEnemy, "BattleTargetEnemyActions"},
            {TutorialActionType.Undefined, "UndefinedActions"},
            {TutorialActionType.AwaitClick, "AwaitClickActions"},
            {TutorialActionType.DefineBattle, "DefineBattleActions"},
            {TutorialActionType.DrawArrow, "DrawArrowActions"},
            {TutorialActionType.DrawGreyFilter, "DrawGreyFilterActions"},
            {TutorialActionType.Hide, "HideActions"},
            {TutorialActionType.Highlight, "HighlightActions"},
            {TutorialActionType.Navigate, "NavigateActions"},
            {TutorialActionType.PlayADV, "PlayADVActions"},
            {TutorialActionType.PlayMovie, "PlayMovieActions"},
            {TutorialActionType.SavePoint, "SavePointActions"},
            {TutorialActionType.Show, "ShowActions"},
            {TutorialActionType.ShowGachaResult, "ShowGachaResultActions"},
            {TutorialActionType.ShowMessageWindow, "ShowMessageWindowActions"},
            {TutorialActionType.WaitForPageInAnimation, "WaitForPageInAnimationActions"},
            {TutorialActionType.WaitForPageOutAnimation, "WaitForPageOutAnimationActions"},
            {TutorialActionType.WaitMilliSeconds, "WaitMilliSecondsActions"},
            {TutorialActionType.BattlePlayToEndWave, "BattlePlayToEndWaveActions"}
        };

        /// <summary>
        /// Offers the action to each typed list in turn; AddActionCore adds it only where its
        /// runtime type is that list's element type or derives from it. A null, or an action
        /// matching no list type, is stored nowhere, and adding the same instance twice stores it
        /// twice.
        /// </summary>
        public void AddAction(TutorialAction addaction){
            AddActionCore(AwaitClickActions, addaction);
            AddActionCore(BattleEnableEnemySkillActions, addaction);
            AddActionCore(BattleHighlightAvatarActions, addaction);
            AddActionCore(BattlePlayToEndBattleActions, addaction);
            AddActionCore(BattlePlayToEndTurnActions, addaction);
            AddActionCore(BattlePlayToNextWeakHitActions, addaction);
            AddActionCore(BattlePlayToOracleAssistAvailableActions, addaction);
            AddActionCore(BattlePlayToStartTurnActions, addaction);
            AddActionCore(BattleTargetEnemyActions, addaction);
            AddActionCore(DefineBattleActions, addaction);
            AddActionCore(DrawArrowActions, addaction);
            AddActionCore(DrawGreyFilterActions, addaction);
            AddActionCore(HideActions, addaction);
            AddActionCore(HighlightActions, addaction);
            AddActionCore(NavigateActions, addaction);
            AddActionCore(PlayADVActions, addaction);
            AddActionCore(PlayMovieActions, addaction);
            AddActionCore(SavePointActions, addaction);
            AddActionCore(ShowActions, addaction);
            AddActionCore(ShowGachaResultActions, addaction);
            AddActionCore(ShowMessageWindowActions, addaction);
            AddActionCore(WaitForPageInAnimationActions, addaction);
            AddActionCore(WaitForPageOutAnimationActions, addaction);
            AddActionCore(WaitMilliSecondsActions, addaction);
            AddActionCore(BattlePlayToEndWaveActions, addaction);
        }
        private void AddActionCore<T>(List<T> list, TutorialAction addaction) where T : TutorialAction{
            // The as cast yields null both for a null argument and for a type mismatch, so this
            // one check covers both cases.
            if(addaction as T != null)
                list.Add(addaction as T);
        }
        /// <summary>
        /// Mirrors AddAction: each typed list whose element type fits the action drops a match, and
        /// a list that does not hold it is left unchanged.
        /// </summary>
        public void RemoveAction(TutorialAction addaction){
            RemoveActionCore(AwaitClickActions, addaction);
            RemoveActionCore(BattleEnableEnemySkillActions, addaction);
            RemoveActionCore(BattleHighlightAvatarActions, addaction);
            RemoveActionCore(BattlePlayToEndBattleActions, addaction);
            RemoveActionCore(BattlePlayToEndTurnActions, addaction);
            RemoveActionCore(BattlePlayToNextWeakHitActions, addaction);
            RemoveActionCore(BattlePlayToOracleAssistAvailableActions, addaction);
            RemoveActionCore(BattlePlayToStartTurnActions, addaction);
            RemoveActionCore(BattleTargetEnemyActions, addaction);
            RemoveActionCore(DefineBattleActions, addaction);
            RemoveActionCore(DrawArrowActions, addaction);
            RemoveActionCore(DrawGreyFilterActions, addaction);
            RemoveActionCore(HideActions, addaction);
            RemoveActionCore(HighlightActions, addaction);
            RemoveActionCore(NavigateActions, addaction);
            RemoveActionCore(PlayADVActions, addaction);
            RemoveActionCore(PlayMovieActions, addaction);
            RemoveActionCore(SavePointActions, addaction);
            RemoveActionCore(ShowActions, addaction);
            RemoveActionCore(ShowGachaResultActions, addaction);
            RemoveActionCore(ShowMessageWindowActions, addaction);
            RemoveActionCore(WaitForPageInAnimationActions, addaction);
            RemoveActionCore(WaitForPageOutAnimationActions, addaction);
            RemoveActionCore(WaitMilliSecondsActions, addaction);
            RemoveActionCore(BattlePlayToEndWaveActions, addaction);
        }
        /// <summary>
        /// List.Remove takes out only the first equal entry, so an action added twice needs two
        /// RemoveAction calls to disappear.
        /// </summary>
        private void RemoveActionCore<T>(List<T> list, TutorialAction addaction) where T : TutorialAction{
            if(addaction as T != null)
                list.Remove(addaction as T);
        }
    }
}
