/*
 * Holds the fixed presentation data of one status change: name, description, two icons, sort group
 * and priority within that group, and the visual effect settings for its ongoing effect. Fields
 * are serialized for the Inspector and exposed read-only. The constructor fills the text and sort
 * data at once but sets the icons only when the asynchronous icon load emits.
 */
using BattleStage.Scripts.Domain;
using BattleStage.Scripts.Effect.ExtraState;
using System.Collections.Generic;
using System.Diagnostics;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.View
{
    [System.Serializable, DebuggerDisplay("{Name}")]
    public class ExtraStateStaticInfo : IDebugDescriptable
    {
        [SerializeField, Show, Header("ステータス変化名")]
        private string _name;

        [SerializeField, Show, Header("ステータス変化の説明")]
        private string _description;

        [SerializeField, Header("状態一覧ポップアップで使うアイコン")]
        private Sprite _largeIcon;

        [SerializeField, Header("ユニットの上に出すアイコン")]
        private Sprite _smallIcon;

        [SerializeField, Show, Header("ソートグループカテゴリ")]
        private StateSortGroup _sortGroupy;

        [SerializeField, Show, Header("ソートカテゴリ内表示優先度")]
        private int _priority;

        [SerializeField, Show, Header("継続効果視覚エフェクト情報")]
        private List<ActivateEffectSetting> _extraStateEffect;

        public ExtraStateStaticInfo(string iconResourceSuffix,
                                         string name,
                                         string description,
                                         StateSortGroup sortGroupy,
                                         int priority,
                                         List<ActivateEffectSetting> extraStateEffect)
        {
            _name = name;
            _description = description;
            _sortGroupy = sortGroupy;
            _priority = priority;
            _extraStateEffect = extraStateEffect;
            // Both icons get the same sprite; until the loader emits, LargeIcon and SmallIcon
            // return null for an instance made by this constructor, and each later emission
            // overwrites them.
            StatusChangeIconLoader.LoadBattleStatusIcon(iconResourceSuffix).Subscribe(sprite =>
            {
                _largeIcon = sprite;
                _smallIcon = sprite;
            });
        }

        public string Name { get { return _name; } }
        public string Description { get { return _description; } }
        public Sprite LargeIcon { get { return _largeIcon; } }
        public Sprite SmallIcon { get { return _smallIcon; } }
        public StateSortGroup SortGroupy { get { return _sortGroupy; } }
        public int Priority { get { return _priority; } }
        /// <summary>
        /// Returns the stored list itself, not a copy.
        /// </summary>
        public IEnumerable<ActivateEffectSetting> ExtraStateEffect { get { return _extraStateEffect; } }

        /// <summary>
        /// Uses ToString, which this class does not override, so the text is the type name rather
        /// than Name; the debugger display shows Name instead.
        /// </summary>
        public string DebugDescription { get { return ToString(); } }
    }
}
