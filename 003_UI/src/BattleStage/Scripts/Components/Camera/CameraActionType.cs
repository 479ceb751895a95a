/*
 * Lists the camera action kinds: waiting, target change, zoom, one-frame warp and quake.
 */
namespace BattleStage.Scripts.Components.Camera
{
    public enum CameraActionType
    {
        Wait,
        Move,       //ターゲットを入れ替え
        Zoom,       //ズーム回数
        Warp,       //カメラターゲットの移動を１フレームで
        Quake,      //カメラの位置を起点にしたシェイク
    }
}
