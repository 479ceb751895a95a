/*
 * Null-object situation tester: one shared instance whose Test accepts every turn situation, whose
 * JSON initialization ignores its input, and whose debug description is plain ToString.
 */
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.Models.SituationTester;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;

namespace BattleStage.Scripts.Domain.Models
{
    public class EmptySituationTester : ISituationTester, IJsonInitializable, IDebugDescriptable
    {
        /// <summary>
        /// Private, so Instance is the only object of this type.
        /// </summary>
        private EmptySituationTester()
        {
        }

        /// <summary>
        /// ジャッジクラスの状況判定処理
        /// </summary>
        /// <param name="situation">現在の状況</param>
        /// <returns>有効なら真を返す</returns>
        public bool Test(TurnSituation situation)
        {
            return true;
        }

        public static readonly EmptySituationTester Instance = new EmptySituationTester();
        
        public void Initialize(JSONNode node)
        {
        }

        /// <summary>
        /// ToString is not overridden here, so this yields the type's full name.
        /// </summary>
        public string DebugDescription => ToString();
    }
}
