/*
 * Forwards camera requests to the BattleCamera component on the BattleController singleton's game
 * camera, which is looked up afresh on every access rather than cached.
 */
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Components.Camera.ZoomAnimation;
using BattleStage.Scripts.Controller;
using UniRx;
using UniRx.Triggers;

namespace BattleStage.Scripts.Components.Camera
{
    public class CameraController
    {
        private BattleCamera _battleCamera
        {
            get { return SingletonMonoBehaviour<BattleController>.Instance.GameCamera.GetComponent<BattleCamera>(); }
        }
        
        public void InitCamera()
        {
            _battleCamera.Init();
        }

        /// <summary>
        /// ターゲットにズームする
        /// </summary>
        public void ZoomCamera(AvatarCameraTargetZoomAction zoomData, ZoomAnimationType animationType)
        {
            _battleCamera.TargetZooming(zoomData, animationType);
        }

        /// <summary>
        /// カメラをゆらす
        /// </summary>
        public void QuakeCamera(AvatarCameraQuakeAction quakeData)
        {
            // Subscribing starts the Quaking coroutine. AddTo ties the subscription to the
            // BattleCamera's lifetime, so destroying that object disposes it, and the discarded
            // subscription gives callers no other handle to stop it.
            Observable.FromCoroutine<CameraActionType>(_ => _battleCamera.Quaking(quakeData, quakeData.QuakeType))
                      .Subscribe()
                      .AddTo(_battleCamera);
        }
    }
}
