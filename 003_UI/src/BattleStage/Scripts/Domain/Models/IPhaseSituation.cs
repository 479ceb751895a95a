/*
 * Lets action code add skill process data, record domain events and collect them through
 * HarvestEvents, create temporal states for a target, and close the situation. Data goes in as
 * SkillProcessData but is read back as ISkillProcessData.
 */
using System.Collections.Generic;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.Models.Status;

namespace BattleStage.Scripts.Domain.Models {
  /// <summary>
  /// 戦闘内の状況を知るインターフェイス
  /// アクション処理に一部公開する
  /// </summary>
  public interface IPhaseSituation {
    void AddSkillProcessData(SkillProcessData processData);

    IEnumerable<ISkillProcessData> ExtraSkillProcessDataSet { get; }

    bool HasExtraData { get; }

    List<IDomainEvent> HarvestEvents();

    void RecordEvent(IDomainEvent ev);

    IPersistentState CreateTemporalState(SkillProcessData processData, CharacterUnit target);
    
    void CloseSituation();
  }
}
