/*
 * Maps skill master ids to SkillData as a serialized behaviour reached through BattleController.
 * Register can run before the controller or its dictionary exists; such entries wait in the static
 * _preserved map until Initialize moves them into the instance, overwriting entries with the same
 * id.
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
    public class SkillDataDictionary : BaseBehaviour
    {
        [SerializeField, PerValue]
        private Dictionary<SkillMasterID, SkillData> _dictionary = new Dictionary<SkillMasterID, SkillData>();
        private static Dictionary<SkillMasterID, SkillData> _preserved = new Dictionary<SkillMasterID, SkillData>();

        public static void Register(SkillMasterID id, SkillData data)
        {
            var instance = BattleController.Instance;
            if (instance == null || instance.SkillDataDictionary == null)
            {
                _preserved[id] = data;
                return;
            }
            SingletonMonoBehaviour<BattleController>.Instance.SkillDataDictionary._dictionary[id] = data;
        }

        public SkillData this[SkillMasterID id]
        {
            get
            {
                // A missing id throws KeyNotFoundException.
                return _dictionary[id];
            }
            // The private setter is used only by CopyFrom's overwrite path; outside code adds
            // through Register or SetWithoutOverwrite.
            private set
            {
                _dictionary[id] = value;
            }
        }

        public void Initialize()
        {
            _preserved.Foreach(x => _dictionary[x.Key] = x.Value);
            _preserved.Clear();
        }

        /// <summary>
        /// Keeps the first entry for an id; later calls with the same id are ignored.
        /// </summary>
        public void SetWithoutOverwrite(SkillMasterID id, SkillData info)
        {
            if (_dictionary.ContainsKey(id)) return;
            _dictionary[id] = info;
        }

        public void CopyFrom(IDictionary<SkillMasterID, SkillData> source, bool allowOverwrite)
        {
            if (allowOverwrite)
            {
                source.Foreach(pair => this[pair.Key] = pair.Value);
            }
            else
            {
                source.Foreach(pair => SetWithoutOverwrite(pair.Key, pair.Value));
            }
        }
    }
}
