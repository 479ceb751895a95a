/*
 * Target source that yields only the skill owner, as a one-element array. It can only be built in
 * code: JSON initialization throws NotSupportedException, and the class has no settings to read.
 */
using System.Collections.Generic;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;

namespace BattleStage.Scripts.Domain.Models.Skill.PseudoSkill
{
    public class TargetSource_Self : Selector.ITargetSource
    {
        public TargetSource_Self()
        {
        }

        #region ITargetSource implementation

        public void Initialize(JSONNode node)
        {
            throw new System.NotSupportedException();
        }

        public string DebugDescription
        {
            get { return ToString(); }
        }

        public IEnumerable<CharacterUnit> GetSource(CharacterUnit skillOwner)
        {
            return new[] { skillOwner };
        }

        #endregion
    }
}
