/*
 * Names the easing curves a zoom animation can use, constant or eased.
 */
namespace BattleStage.Scripts.Components.Camera.ZoomAnimation
{
    public enum ZoomAnimationType
    {
        Constant,
        EaseIn,
        EaseOut,
    }
}
