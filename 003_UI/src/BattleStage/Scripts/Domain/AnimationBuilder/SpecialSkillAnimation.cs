/*
 * Builds the special-skill task sequence. The attack task comes first, then a camera-switch
 * coroutine wrapped as an observable, then a restore chain, then the extra-effect task. The
 * coroutine turns off the battle camera and makes the avatar's billboard face the object named
 * "special_camera". While the avatar is playing, it pins the avatar to the "special_display"
 * position every frame.
 */
using System.Collections;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.AnimationBuilder.Tasks;
using BattleStage.Scripts.View;
using BattleStage.Scripts.View.VisualTask;
using UniRx;
using UnityEngine;

namespace BattleStage.Scripts.Domain.AnimationBuilder
{
    public class SpecialSkillAnimation : AttackAnimationBase
    {
        public SpecialSkillAnimation(AnimationRequestData req) : base(req) { }

        /// <summary>
        /// 必殺技アニメーション用のタスクを作成する
        /// </summary>
        /// <param name="scenario"></param>
        /// <returns></returns>
        protected override AnimationScenario BuildAttakingSteps(AnimationScenario scenario)
        {
            scenario += CreateTask<SpecialSkillAttack>();
            // FromCoroutine completes when the coroutine ends, which is the first frame the avatar
            // is no longer playing.
            scenario +=  Observable.FromCoroutine(_ => SwitchCameraCoroutine()).ToTask("SwitchCamera");
            // RestoreAnimation chains its three tasks with Concat. Each starts only after the
            // previous completes: camera restore, then wait motion, then the post-skill restore.
            scenario +=  RestoreAnimation().ToTask(nameof(RestoreAnimation));
            scenario += CreateTask<SkillOnUseExtraEffect>();

            return scenario;
        }

        /// <summary>
        /// 必殺モーション終了後の復帰タスクを作る
        /// </summary>
        /// <returns></returns>
        IObservable<Unit> RestoreAnimation()
        {
            //必殺の復帰は順番より特殊な位置からはじめないといけいないことがタスク化してみてわかった
            return  Create<RestoreSpecialCamera>()
                .Concat(Create<OperatorSetWaitMotion>()
                .Concat(Create<RestoreAfterSpecialSkill>()));
        }
        
        /// <summary>
        /// 必殺技アニメーション開始時にカメラを切り替える
        /// </summary>
        /// <returns></returns>
        IEnumerator SwitchCameraCoroutine()
        {
            var avatar = RequestData.EffectTarget.OperatorUnit.Avater;

            // BattleController の カメラを OFF
            BattleController.Instance.GameCamera.gameObject.SetActive(false);
            
            //特殊カメラを起動
            var specialCamera = GameObject.Find("special_camera");
            
            //アバターにカメラの向きの更新をかけ
            var billBoard = avatar.gameObject.GetComponent<Effect.Character_BillBoard>();
            // GameObject.Find returns null when no active object named special_camera exists, and
            // GetComponent then throws; the avatar must carry a Character_BillBoard.
            billBoard.TargetToFace = specialCamera.GetComponent<Camera>();
            
            // 必殺技カメラ用の立ち位置を取得しておく
            var operatorStandPosition = GetSpecialDisplayPosition();
            
            //アニメーションが終了するまでは立ち位置の更新を続ける
            while (avatar.IsPlaying())
            {
                //NOTE: 急な移動 Translateがある場合ははずれるので、適時処理を切り替える必要がある
                avatar.transform.position = operatorStandPosition;
                // Resetting the position at the end of every frame overrides any movement the
                // animation applies. If the avatar is not playing when the loop is reached, no
                // pinning happens.
                yield return new WaitForEndOfFrame();
            }
            
            avatar.transform.position = RequestData.EffectTarget.OperatorUnit.Avater.transform.position;
        }

        /// <summary>
        /// 必殺技用ディスプレイのゲームオブジェクトから位置を取得
        /// </summary>
        /// <returns></returns>
        Vector3 GetSpecialDisplayPosition()
        {
            var specialDisplayGameObject = GameObject.Find("special_display");

            if (specialDisplayGameObject == null)
            {
                // Throws when no active object named special_display exists.
                throw new System.Exception("specialDisplayGameObject is null");
            }

            return specialDisplayGameObject.transform.position;
        }

    }
}
