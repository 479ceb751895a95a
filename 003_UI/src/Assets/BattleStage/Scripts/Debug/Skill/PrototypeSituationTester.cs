/*
 * Abstract serializable base for situation checks, exported through the JSON form it inherits from
 * JsonableBase.
 */
using System;

namespace Assets.BattleStage.Scripts.Debug.Skill
{
    [Serializable]
    public abstract class PrototypeSituationTester : global::BattleStage.Scripts.Debug.Skill.JsonableBase
    {
        protected PrototypeSituationTester()
        {
        }
    }
}
