/*
 * Outcomes of comparing a new effect with an existing state. Undecidable is 0 and is therefore the
 * default value.
 */
using Program.Scripts.Utils;


namespace BattleStage.Scripts.Domain.Models.Skill.Expirators
{
  public enum DuplicationJudgement
  {
    [Display(Name = "比較できない")]
    Undecidable,
    
    [Display(Name = "上書き付与する")]
    Overwrite,

    [Display(Name = "等価なので上書きしなくても同じ。他の条件があればそちらに委ねる。")]
    Equivalent,

    [Display(Name = "付与せず既存のものを残す")]
    KeepPrevious
  }
}
