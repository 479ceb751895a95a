/*
 * Names six quake styles: three that pick a random direction and three that follow a fixed
 * five-step order.
 */
namespace BattleStage.Scripts.Components.Camera.QuakeAnimation
{
    public enum QuakeAnimationType
    {
        //上下左右の5パターンのうち1点をランダムに振る。
        Constant,
        EaseOut,
        EaseIn,
        
        //上左下右上左の順に振る。
        FiveConstant,
        FiveEaseOut,
        FiveEaseIn
    }
}
