/*
 * Serializable record of an oracle assist's element, character type, level and effect value.
 */
using System;
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Domains.Character;

namespace Tutorial
{
    [Serializable]
    public class OracleAssistData
    {
        public Element Element;

        public CharacterType CharacterType;

        public int Level;

        public float EffectValue;
    }
}
