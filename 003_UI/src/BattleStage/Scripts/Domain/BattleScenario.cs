/*
 * Implements IWave as a wave that reports itself both initialized and ended on every check. Its
 * constructor ignores the id, and Initialize, WaveFinalize and Update only write the object's
 * ToString text to the Unity log.
 */
using System.Collections.Generic;

namespace BattleStage.Scripts.Domain
{
    //ギルド大戦
    public class BattleScenario : IWave
    {
        /// <summary>
        /// シナリオデータ
        /// </summary>
        private List<ScenarioData> _scenarioData;

        public BattleScenario(uint id)
        {
        }

        public bool IsInitialized => true;

        /// <summary>
        /// Returns true on every read, and ResetEnd changes nothing.
        /// </summary>
        public bool IsEnd
        {
            get { return true; }
        }

        public void Initialize()
        {
            UnityEngine.Debug.Log(ToString() + "::Initialize()");
        }

        public void WaveFinalize()
        {
            UnityEngine.Debug.Log(ToString() + "::WaveFinalize()");
        }

        public void Update()
        {
            UnityEngine.Debug.Log(ToString());
        }

        public void ResetEnd()
        {
        }

        /// <summary>
        /// 会誉シナリオ
        /// </summary>
        public class ScenarioData
        {
            public ScenarioData()
            {

            }
        }
    }
}
