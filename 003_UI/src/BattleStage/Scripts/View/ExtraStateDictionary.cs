/*
 * Keeps display info for extra states keyed by effect-set instance id, as a serialized behaviour
 * reached through BattleController. Register can run before that controller or its dictionary
 * exists; such entries wait in the static _preserved map until Initialize moves them into the
 * instance. Lookups then read only the instance dictionary.
 */
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.Models.Skill;
using System;
using System.Collections.Generic;
using UnityEngine;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.View
{
    [Serializable]
    public class ExtraStateDictionary : BaseBehaviour
    {
        [SerializeField, PerValue]
        private Dictionary<EffectSetInstanceID, ExtraStateStaticInfo> _dictionary = new Dictionary<EffectSetInstanceID, ExtraStateStaticInfo>();
        /// <summary>
        /// Static, so entries registered early outlive any one instance; Initialize empties it
        /// after copying.
        /// </summary>
        private static Dictionary<EffectSetInstanceID, ExtraStateStaticInfo> _preserved = new Dictionary<EffectSetInstanceID, ExtraStateStaticInfo>();


        public static void Register(EffectSetInstanceID id, ExtraStateStaticInfo info)
        {
            var instance = BattleController.Instance;
            if (instance == null || instance.ExtraStateInfos == null)
            {
                // A later Register with the same id replaces the earlier waiting entry.
                _preserved[id] = info;
                return;
            }
            SingletonMonoBehaviour<BattleController>.Instance.ExtraStateInfos._dictionary[id] = info;
        }

        public ExtraStateStaticInfo this[EffectSetInstanceID id]
        {
            get
            {
                // A missing id throws KeyNotFoundException; use TryGetValue when absence is
                // possible.
                return _dictionary[id];
            }
        }

        public bool TryGetValue(EffectSetInstanceID id, out ExtraStateStaticInfo info)
        {
            return _dictionary.TryGetValue(id, out info);
        }

        public void Initialize()
        {
            // Waiting entries overwrite instance entries that have the same id.
            _preserved.Foreach(x => _dictionary[x.Key] = x.Value);
            _preserved.Clear();
        }

        public void SetWithoutOverwrite(EffectSetInstanceID id, ExtraStateStaticInfo info)
        {
            if (_dictionary.ContainsKey(id)) return;
            _dictionary[id] = info;
        }

        public void CopyFrom(IDictionary<EffectSetInstanceID, ExtraStateStaticInfo> source, bool allowOverwrite)
        {
            // With overwrite the source wins on a shared id; without it the existing entry is
            // kept.
            if (allowOverwrite)
            {
                source.Foreach(pair => _dictionary[pair.Key] = pair.Value);
            }
            else
            {
                source.Foreach(pair => SetWithoutOverwrite(pair.Key, pair.Value));
            }
        }
    }
}
