/*
 * Per-character status ranges, one ParameterMaster for each of fourteen battle parameters.
 * Agility, attack, defence, hate and hp use int ranges. The nine rate and tolerance parameters use
 * float ranges. Each range holds a minimum and two tier maxima, and nothing here combines or
 * checks the values.
 */
namespace Program.Scripts.Domains.Character.Master
{
    public class StatusMaster
    {
        /// <summary>
        /// Parameters are positional and ordered alphabetically. Many share the same
        /// ParameterMaster&lt;float&gt; or ParameterMaster&lt;int&gt; type, so passing two of them
        /// in swapped order still compiles and silently assigns the wrong ranges.
        /// </summary>
        public StatusMaster(
            ParameterMaster<float> additionalAttackRate,
            ParameterMaster<int> agility,
            ParameterMaster<int> attack,
            ParameterMaster<float> avoidRate,
            ParameterMaster<float> counterAttackRate,
            ParameterMaster<float> criticalAttackDamageRate,
            ParameterMaster<float> criticalRate,
            ParameterMaster<float> debuffEffectiveRate,
            ParameterMaster<float> debuffTolerant,
            ParameterMaster<int> defence,
            ParameterMaster<float> guardRate,
            ParameterMaster<int> hate,
            ParameterMaster<int> hp,
            ParameterMaster<float> unexpectedAttackRate
        )
        {
            AdditionalAttackRate = additionalAttackRate;
            Agility = agility;
            Attack = attack;
            AvoidRate = avoidRate;
            CounterAttackRate = counterAttackRate;
            CriticalAttackDamageRate = criticalAttackDamageRate;
            CriticalRate = criticalRate;
            DebuffEffectiveRate = debuffEffectiveRate;
            DebuffTolerant = debuffTolerant;
            Defence = defence;
            GuardRate = guardRate;
            Hate = hate;
            Hp = hp;
            UnexpectedAttackRate = unexpectedAttackRate;
        }

        /// <summary>
        /// Private setters are only assigned in the constructor, so a StatusMaster does not change
        /// after it is built.
        /// </summary>
        public ParameterMaster<float> AdditionalAttackRate { get; private set; }
        public ParameterMaster<int> Agility { get; private set; }
        public ParameterMaster<int> Attack { get; private set; }
        public ParameterMaster<float> AvoidRate { get; private set; }
        public ParameterMaster<float> CounterAttackRate { get; private set; }
        public ParameterMaster<float> CriticalAttackDamageRate { get; private set; }
        public ParameterMaster<float> CriticalRate { get; private set; }
        public ParameterMaster<float> DebuffEffectiveRate { get; private set; }
        public ParameterMaster<float> DebuffTolerant { get; private set; }
        public ParameterMaster<int> Defence { get; private set; }
        public ParameterMaster<float> GuardRate { get; private set; }
        public ParameterMaster<int> Hate { get; private set; }
        public ParameterMaster<int> Hp { get; private set; }
        public ParameterMaster<float> UnexpectedAttackRate { get; private set; }
    }
}
