/*
 * Debug asset that holds the list of characters making up a party.
 */
using BattleStage.Scripts.Debug.Unit;
using System.Collections.Generic;

namespace BattleStage.Scripts.Debug.Party
{
    using UnityEngine;

    /// <summary>
    /// (デバッグ用)
    /// パーティメンバーを定義します
    /// </summary>
    public class DebugPartySet : ScriptableObject
    {
        /// <summary>
        /// The six-member limit is only header text; nothing here checks the list size.
        /// </summary>
        [SerializeField, Header("パーティメンバー設定(6人まで)")]
        public List<DebugCharacterBase> Members;
    }
}
