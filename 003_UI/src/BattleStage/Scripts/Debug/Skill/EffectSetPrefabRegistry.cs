/*
 * An asset that hands out integer ids to effect set prototypes, keyed by their GUID string.
 */
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Debug.Skill.EffectSet;
using UnityEngine;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Skill
{
    public class EffectSetPrefabRegistry : BetterScriptableObject
    {
        [Show, Serialize, Display(Dict.Readonly)] 
        private Dictionary<string, int> _idMap = new Dictionary<string, int>();

        private static EffectSetPrefabRegistry _registry = null;
        public static EffectSetPrefabRegistry Instance
        {
            get { return _registry; }
        }

        /// <summary>
        /// Returns the stored id for a known GUID; otherwise it stores and returns one more than
        /// the current highest id, so an empty map yields 1 and ids {1, 3} yield 4.
        /// </summary>
        public int AssignId(PrototypeEffectSet prototype)
        {
            var guid = prototype.GUID;
            var id = 0;
            if (this._idMap.TryGetValue(guid, out id))
            {
                return id;
            }

            if (this._idMap.Count > 0)
            {
                id = this._idMap.Values.Max();
            }

            this._idMap[guid] = ++id;
            return id;
        }
    }
}
