/*
 * Names the kinds of timeline event, each with a Display label; Normal is value 0 and so the
 * default.
 */
using Program.Scripts.Utils;

namespace BattleStage.Scripts.Domain.Models.Timeline
{
    public enum TimelineEventType
    {
        [Display(Name = "通常進行による追加")]
        Normal,
        [Display(Name = "次の行動")]
        NextAction,
        [Display(Name = "初期参戦")]
        InitialDeploy,
        [Display(Name = "蘇生・途中参戦")]
        InWaveDeploy,
        [Display(Name = "戦闘不能")]
        Dead,
        [Display(Name = "順番入れ替え（表示継続）")]
        OrderChanged
    }
}
