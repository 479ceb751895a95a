/*
 * Gives battle code one entry point for backgrounds and camera moves, owning its own
 * CameraController and sharing the BackGroundModel with BackGroundViewModel. InitBackGround runs
 * BackGroundViewModel.Init at once, which subscribes to the model's current-id changes, and it
 * returns the observable whose subscription loads the background prefabs. MoveWave only advances
 * the model, and the visible background then changes through that subscription, so InitBackGround
 * must have been called first.
 */
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Components.Camera.ZoomAnimation;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.InWaveAction;
using UniRx;

namespace BattleStage.Scripts.Components.Camera
{
    public class CameraSequence
    {
        private readonly BackGroundModel _backGroundModel;
        
        private readonly CameraController _cameraController;

        /// <summary>
        /// 右のサイド壁が侵入してくる幅
        /// </summary>
        public const float MaxRightXPoint = 30;

        /// <summary>
        /// 左のサイド壁が侵入してくる幅
        /// </summary>
        public const float MaxLeftXPoint = -30;
        
        public CameraSequence(BackGroundModel backGroundModel)
        {
            _backGroundModel = backGroundModel;
            _cameraController = new CameraController();
        }

        public IObservable<Unit> InitBackGround()
        {
            return SingletonMonoBehaviour<BackGroundViewModel>.Instance.Init(_backGroundModel);
        }

        public void InitBattle()
        {
            _cameraController.InitCamera();
        }

        /// <summary>
        /// ウェーブの変更処理
        /// </summary>
        public void MoveWave()
        {
            // Wave moves made before the loads finish switch only among the backgrounds already
            // loaded.
            _backGroundModel.NextBackGroundModel();
        }

        /// <summary>
        /// ターゲットにズームする
        /// </summary>
        public void TargetZoom(AvatarCameraTargetZoomAction zoomData, ZoomAnimationType animationType)
        {
            _cameraController.ZoomCamera(zoomData, animationType);
        }
        
        /// <summary>
        /// カメラをゆらす
        /// </summary>
        public void Quake(AvatarCameraQuakeAction quakeData)
        {
            _cameraController.QuakeCamera(quakeData);    
        }
    }
}
