/*
 * Ends an arena battle and routes to the next page. LoadSceneForExit waits for the optional
 * observable and shows the short loading screen. It then ends the match on the server with a
 * result type mapped from the exit reason, loads the out-game scene, and validates the returned
 * result. An invalid result sends the player to the arena main page with the warning popup flag
 * and the result set. Any other result goes to the win page after a victory and to the lose page
 * otherwise.
 */
using Program.Scripts.Components.Arena;
using Program.Scripts.Domains.Arena;
using Program.Scripts.Domains.Battle;
using Program.Scripts.Domains.Errors;
using UI.Scripts.PageTransitions.Arena;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.Scene;
using UnityEngine;
using UniRx;

namespace UI.Scripts.PageTransitions.Battle
{
    using Unit = UniRx.Unit;
    public class ArenaBattleTransitObject : IBattleTransitObject
    {
        public void LoadSceneForExit(
            BattleExitReason reason,
            IBattleProcessData processData,
            IObservable<Unit> waitExitObservable = null
        )
        {
            // やってることは今まで通りBattleTransitの終了
            waitExitObservable = waitExitObservable ?? Observable.ReturnUnit();
            // Victory maps to Complete, Retired to Retired, and every other reason to Failed.
            var resultType = ToResultType(reason);

            //現在のページを所得
            var currentPage = SingletonMonoBehaviour<PageRouter>.Instance.CurrentPageTransition.PageInstance.gameObject;
            // The chain carries the EndMatch result through the scene load, and First makes the
            // subscriber act on one emission only.
            waitExitObservable
                .Do(_ => {
                    LoadingShortTransition.StartLoading(false);
                })
                .SelectMany(_ => ArenaComponent.Instance.EndMatch(processData.ProgressId, resultType))
                .SelectMany(result => SceneDirector.LoadOutGameScene().Select(_ => result))
                .First()
                .Subscribe(result => ValidateBattleResult(result, processData, reason));
        }

        //戦闘終了の結果をゲーム側の型に合わせる
        private ResultType ToResultType(BattleExitReason reason)
        {
            switch (reason)
            {
                case BattleExitReason.Victory:
                    return ResultType.Complete;
                case BattleExitReason.Retired:
                    return ResultType.Retired;
                default:
                    return ResultType.Failed;
            }
        }

        private void TransitionToArena(EndBattleResultModel endResult, IBattleProcessData processData, BattleExitReason reason)
        {
            PageTransition nextPage;
            // リザルト画面に遷移
            if (reason == BattleExitReason.Victory)
            {
                var transition = SingletonMonoBehaviour<PageRouter>.Instance.GetTransition<PvpWinTransition>();
                // Both branches cast processData, which throws InvalidCastException unless it is a
                // ProgressArenaBattleData.
                transition.Bind((ProgressArenaBattleData)processData, endResult);
                nextPage = transition;
            }
            else
            {
                var transition = SingletonMonoBehaviour<PageRouter>.Instance.GetTransition<PvpLoseTransition>();
                transition.Bind((ProgressArenaBattleData)processData, endResult);
                nextPage = transition;
            }
            SingletonMonoBehaviour<TransitionController>.Instance.Transition(nextPage);
        }

        //対戦結果が無効の場合は、アリーナ画面に警告ダイアログを出して遷移する
        private void ValidateBattleResult(EndBattleResultModel result, IBattleProcessData processData, BattleExitReason reason)
        {
            if (result.Type == EndBattleResultType.Invalid)
            {
                HandleInvalidBattle(result.Error, result);
            }
            else
            {
                TransitionToArena(result, processData, reason);
            }
        }

        private void HandleInvalidBattle(Error error, EndBattleResultModel resultModel)
        {
            // アリーナ画面に連続遷移して、アリーナの表示し、警告のダイアログを表示させる
            var transition = SingletonMonoBehaviour<PageRouter>.Instance.GetTransition<ArenaMainTransition>();
            // Both are set before DoTransition so ArenaMainTransition's next BindLoadedModels
            // shows the popup and the result; with the result set, its LoadAsync also skips
            // force-ending a match.
            transition.SetShowPopup();
            transition.SetArenaResult(resultModel);

            SingletonMonoBehaviour<PageRouter>.Instance.DoTransition<ArenaMainTransition>(false);
        }
    }
}
