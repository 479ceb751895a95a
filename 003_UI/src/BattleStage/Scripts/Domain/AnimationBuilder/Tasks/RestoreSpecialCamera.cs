/*
 * Builds the camera restore as a coroutine observable that completes only after one frame has
 * passed. The re-enabled camera, the restored avatar position and the new billboard target are
 * therefore in place before the next task continues.
 */
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Effect;
using System;
using System.Collections;
using UniRx;
using UnityEngine;

namespace BattleStage.Scripts.Domain.AnimationBuilder.Tasks
{
    /// <summary>
    /// スペシャルスキルで非表示にしたGameCameraを再表示し、アバターの位置とビルボードの向き先を元の状態に戻します
    /// </summary>
    public class RestoreSpecialCamera : ITemporalTask
    {
        public IObservable<Unit> Create(AnimationRequestData requestData)
        {
            // アバターの現在位置を保存
            var avatarTrans = requestData.EffectTarget.OperatorUnit.Avater.transform;
            // Captured at Create time, so the position restored is wherever the avatar stood when
            // the task was built.
            var originalPosition = avatarTrans.position;

            return Observable.FromCoroutine(_ => RestoreCameraCoroutine(requestData, originalPosition));
        }

        private IEnumerator RestoreCameraCoroutine(AnimationRequestData requestData, Vector3 originalPosition)
        {
            // GameCameraを再表示
            SingletonMonoBehaviour<BattleController>.Instance.GameCamera.gameObject.SetActive(true);

            // アバターの位置を元に戻す
            var avatar = requestData.EffectTarget.OperatorUnit.Avater;
            avatar.transform.position = originalPosition;

            // BillBoardターゲット設定をGameCamera参照に戻す
            var billBoard = avatar.GetComponent<Character_BillBoard>();
            // The avatar must have a Character_BillBoard component, since the result of
            // GetComponent is used without a null check.
            billBoard.TargetToFace = SingletonMonoBehaviour<BattleController>.Instance.GameCamera;

            // フレーム待機
            yield return null;
        }
    }
}
