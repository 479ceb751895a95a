/*
 * Holds the debug battle setup entered in the inspector: the player party settings, an array of
 * enemy party settings, a last-wave boss flag and whether enemies may use Oracle Assist. The
 * getters only read these serialized fields, and EnemyPartySetters returns the array itself, so
 * changes to its elements reach the component.
 */
namespace BattleStage.Scripts.Debug
{
    using BattleStage.Scripts.Debug.Party;
    using UnityEngine;

    public class DebugParty : MonoBehaviour
    {
        [SerializeField, Header("味方パーティステータスの設定")]
        private DebugPartySet _playerPartySetter;

        [SerializeField, Header("敵パーティステータスの設定")]
        private DebugPartySet[] _enemyPartySetter;

        [SerializeField, Header("最後のwaveでボス演出するか")]
        private bool _bossWave;

        [SerializeField, Header("敵がオラクルアシストを使えるか")]
        private bool _enemyUseOA;

        public DebugPartySet PlayerPartySetters
        {
            get { return this._playerPartySetter; }
        }

        public DebugPartySet[] EnemyPartySetters
        {
            get { return this._enemyPartySetter; }
        }

        public bool BossWave
        {
            get { return this._bossWave; }
        }

        public bool EnemyCanUseOracleAssist
        {
            get { return this._enemyUseOA; }
        }
    }
}
