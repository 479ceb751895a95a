/*
 * Defines inspector-edited debug characters that are turned into CharacterUnit instances. The
 * obsolete DebugCharacterSet copies its own stat fields. DebugCharacterSetV2 takes its stats from
 * a DebugCharacterStatus asset and builds skill masters by serializing each prototype skill to
 * JSON and reparsing it. It then runs every equipment behaviour against the finished unit. In both
 * paths, percent-style inspector values become fractional rates by dividing by 100.
 */
using BattleStage.Scripts.Debug.Skill;
using UnityEngine;
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Domains.Character;
using System.Collections.Generic;
using Vexe.Runtime.Types;
using BattleStage.Scripts.Debug.Skill.Edit;
using SimpleJSON;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.JsonParser;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.Models.Status;
using System.Linq;
using BattleStage.Scripts.Debug.Equipment;
using BattleStage.Scripts.Domain.Models.Skill.PseudoSkill;
using Vexe.Runtime.Extensions;
using BattleStage.Scripts.Domain.Models.Events;

namespace BattleStage.Scripts.Debug.Unit
{
    /// <summary>
    /// Base asset for a debug character; the caller supplies the unit ID, so one asset can produce
    /// units with different IDs.
    /// </summary>
    public abstract class DebugCharacterBase : ScriptableObject
    {
        [Header("アバター")]
        public GameObject AvatarPrefab;
        /// <summary>
        /// Builds a new CharacterUnit with UnitID(unitID), taking name, element, character type and
        /// stats from the asset.
        /// </summary>
        public abstract CharacterUnit ConvertCharacterUnit(int unitID);

    }

    /// <summary>
    /// Marked obsolete in favour of DebugCharacterSetV2; this version keeps every stat as its own
    /// field instead of a separate status asset.
    /// </summary>
    [System.Obsolete("DebugCharacterSetV2に移行")]
    public class DebugCharacterSet : DebugCharacterBase
    {
        [Header("名前")]
        public string Name;

        [Header("レベル")]
        [Range(1, 99)]
        public int BattleUnitLevel;

        [Header("最大HP")]
        [Range(0, 999999)]
        public int Hp;

        [Header("攻撃力")]
        [Range(0, 99999)]
        public float Attack;

        [Header("防御力")]
        [Range(0, 99999)]
        public float Defence;

        [Header("素早さ")]
        [Range(0, 99999)]
        public float Agility;

        /// <summary>
        /// Rate fields accept up to 999.99 in the inspector and are divided by 100 on conversion,
        /// so the largest resulting rate is 9.9999.
        /// </summary>
        [Header("ブロック率")]
        [Range(0, 999.99f)]
        public float BlockRate;

        [Header("クリティカル率")]
        [Range(0, 999.99f)]
        public float CriticalAttackRate;

        [Header("追加攻撃率")]
        [Range(0, 999.99f)]
        public float AdditionalAttackRate;

        [Header("突発攻撃率")]
        [Range(0, 999.99f)]
        public float SuddenAttackRate;

        [Header("反撃率")]
        [Range(0, 999.99f)]
        public float CounterAttackRate;

        [Header("クリティカルダメージ倍率")]
        [Range(0, 999.99f)]
        public float CriticalDamageMagnitudeRate;

        [Header("ヘイト値")]
        [Range(0, 99999)]
        public int Hate;

        [Header("状態異常成功率")]
        [Range(0, 999.99f)]
        public float BadConditionSuccessRateSpec;

        [Header("回避率")]
        /// <summary>
        /// 全体に対する回避率を百分率で設定した回避率です。デフォルトは0です
        /// </summary>
        [Range(0, 999.99f)]
        public float AvoidRateSpec;

        [Header("状態異常耐性率")]
        [Range(0, 999.99f)]
        public float BadConditionFailedRateSpec;

        [Header("属性")]
        public Element Element;

        [Header("キャラクタータイプ")]
        public CharacterType CharacterType;


        [Header("通常攻撃")]
        [Tooltip("リキャストターンは強制的に0に変換されます")]
        public PrototypeActiveSkill BasicSkill;

        [Header("アクティブスキル")]
        [Tooltip("編成可能キャラは最大2つまで")]
        public List<PrototypeActiveSkill> ActiveSkills;

        public override CharacterUnit ConvertCharacterUnit(int unitID)
        {
            // Percent fields are divided by 100, while level, HP, attack, defence, agility and
            // hate are copied unchanged. For example, AvoidRateSpec 12.5 gives EvadeRate 0.125,
            // and CriticalDamageMagnitudeRate 150 gives 1.5. BadConditionSuccessRateSpec feeds
            // BadStateAffectRate, and BadConditionFailedRateSpec feeds BadStateResistRate.
            var status = new PlainCharacterStatus()
            {
                Level = BattleUnitLevel,
                HP = Hp,
                Attack = Attack,
                Defence = Defence,
                Agility = Agility,
                Hate = Hate,
                BadStateAffectRate = BadConditionSuccessRateSpec / 100f,
                BadStateResistRate = BadConditionFailedRateSpec / 100f,
                EvadeRate = AvoidRateSpec / 100f,
                BlockRate = BlockRate / 100f,
                CriticalAttackRate = CriticalAttackRate / 100f,
                CriticalDamageMultipleRate = CriticalDamageMagnitudeRate / 100f,
                AdditionalAttackRate = AdditionalAttackRate / 100f,
                SuddenAttackRate = SuddenAttackRate / 100f,
                CounterAttackRate = CounterAttackRate / 100f,
            };
            var skills = new List<ISkillMaster>();
            var mData = new CharacterMasterData("SetMeLater", Name, Element, CharacterType, string.Empty, 0);
            return new CharacterUnit(new UnitID(unitID), mData, skills, status, null);
        }

        ISkillMaster CreateSkillMasterFrom(PrototypeActiveSkill source)
        {
            var p = JSON.Parse(source.ToJson());
            return new SkillParser().Parse(SkillMasterID.NewDummy(), p);
        }
    }

    /// <summary>
    /// Current debug character format: stats come from a separate DebugCharacterStatus asset, and
    /// the skill and equipment lists are turned into runtime objects during conversion.
    /// </summary>
    public class DebugCharacterSetV2 : DebugCharacterBase
    {
        [Header("名前")]
        public string Name;

        [Header("ステータス")]
        public DebugCharacterStatus Status;

        [Header("属性")]
        public Element Element;

        [Header("キャラクタータイプ")]
        public CharacterType CharacterType;


        [Header("通常攻撃")]
        [Tooltip("リキャストターンは強制的に0に変換されます")]
        public PrototypeActiveSkill BasicSkill;

        [Header("アクティブスキル")]
        [Tooltip("編成可能キャラは最大2つまで")]
        public List<PrototypeActiveSkill> ActiveSkills;

        [Header("オートスキル")]
        [Tooltip("編成可能キャラは最大1つまで")]
        public List<PrototypeAutoSkill> AutoSkills;


        [Header("装備品")]
        public List<DebugEquipment> Equipments;


        public override CharacterUnit ConvertCharacterUnit(int unitID)
        {
            // The implicit operator on DebugCharacterStatus does the stat conversion; Status must
            // be assigned, because the operator reads its fields directly.
            var status = (PlainCharacterStatus)Status;
            var skills = new List<ISkillMaster>();
            // The skill list holds the basic attack first, then active skills, then auto skills.
            // BasicSkill is converted without a null check, so it must be set.
            skills.Add(CreateSkillMasterFrom(BasicSkill));
            // Null slots in ActiveSkills and AutoSkills are dropped. The method-group Select picks
            // the overload matching each list's element type, so active skills go through
            // SkillParser and auto skills through AutoSkillParser.
            skills.AddRange(ActiveSkills.Where(x => x != null).Select(CreateSkillMasterFrom));
            skills.AddRange(AutoSkills.Where(x => x != null).Select(CreateSkillMasterFrom));
            var mData = new CharacterMasterData("SetMeLater", Name, Element, CharacterType, string.Empty, 0);
            // The unit is created before equipment is applied because each equipment behaviour is
            // processed against this unit instance; that same instance is returned afterwards.
            var unit = new CharacterUnit(new UnitID(unitID), mData, skills, status, null);

            // 装備品の影響をそれぞれステータスに対して反映
            Equipments.ForEach(x => AddEquipentEffect(unit, x.ConvertEquipmentEffects()));

            return unit;
        }

        /// <summary>
        /// For every behaviour in the equipment effects, builds a new SkillBehaviourProcessor from
        /// the unit, the effects and that behaviour. It then runs TestAndProcess for the
        /// EquipmentEffect dummy event.
        /// </summary>
        void AddEquipentEffect(CharacterUnit unit, EquipmentEffects effects)
        {
            effects.Behaviours.Foreach(x =>
            {
                var procssor = new SkillBehaviourProcessor(unit, null, effects, x);
                procssor.TestAndProcess(DummyEvent_OnUse.EquipmentEffect, null);
            });
        }

        /// <summary>
        /// Converts a prototype by serializing it to JSON text and parsing that with SimpleJSON.
        /// The resulting node goes to SkillParser under a fresh dummy master ID from
        /// SkillMasterID.NewDummy.
        /// </summary>
        ISkillMaster CreateSkillMasterFrom(PrototypeActiveSkill source)
        {
            var p = JSON.Parse(source.ToJson());
            return new SkillParser().Parse(SkillMasterID.NewDummy(), p);
        }

        /// <summary>
        /// Same JSON round trip as the active-skill overload, but parsed with AutoSkillParser.
        /// </summary>
        ISkillMaster CreateSkillMasterFrom(PrototypeAutoSkill source)
        {
            var p = JSON.Parse(source.ToJson());
            return new AutoSkillParser().Parse(SkillMasterID.NewDummy(), p);
        }
    }

    /// <summary>
    /// Reusable stat asset in percent units; the implicit conversion below turns it into a
    /// PlainCharacterStatus with fractional rates.
    /// </summary>
    public class DebugCharacterStatus : ScriptableObject
    {
        [Header("レベル")]
        [Range(1, 99)]
        public int Level;

        [Header("最大HP")]
        [Range(0, 999999)]
        public int HP;

        [Header("攻撃力")]
        [Range(0, 99999)]
        public float Attack;

        [Header("防御力")]
        [Range(0, 99999)]
        public float Defence;

        [Header("素早さ")]
        [Range(0, 9999)]
        public float Agility;

        [Header("ブロック率(％)")]
        [Range(0, 100)]
        public float BlockPercentage;

        [Header("クリティカル率(％)")]
        [Range(0, 100)]
        public float CriticalAttackPercentage;

        [Header("追加攻撃率(％)")]
        [Range(0, 100)]
        public float AdditionalAttackPercentage;

        [Header("突発攻撃率(％)")]
        [Range(0, 100)]
        public float SuddenAttackPercentage;

        [Header("反撃率(％)")]
        [Range(0, 100)]
        public float CounterAttackPercentage;

        /// <summary>
        /// The range starts at 100, so the converted multiplier rate lies between 1.0 and 9.9999;
        /// for example, 150 here becomes 1.5.
        /// </summary>
        [Header("クリティカルダメージ倍率(％)")]
        [Range(100, 999.99f)]
        public float CriticalDamageMultiplePercentage;

        [Header("ヘイト値")]
        [Range(0, 99999)]
        public int Hate;

        [Header("弱体化成功率(％)")]
        [Range(0, 100)]
        public float BadStateAffectPercentage;

        [Header("回避率(％)")]
        [Range(0, 100)]
        public float EvadePercentage;

        [Header("弱体化耐性率(％)")]
        [Range(0, 100)]
        public float BadStateResistPercentage;

        /// <summary>
        /// Each percentage is divided by 100, so BlockPercentage 25 becomes BlockRate 0.25; level,
        /// HP, attack, defence, agility and hate pass through unchanged. A null source throws
        /// NullReferenceException on the first field read.
        /// </summary>
        public static implicit operator PlainCharacterStatus(DebugCharacterStatus source)
        {
            return new PlainCharacterStatus
            {
                Level = source.Level,
                HP = source.HP,
                Attack = source.Attack,
                Defence = source.Defence,
                Agility = source.Agility,
                BlockRate = source.BlockPercentage / 100f,
                CriticalAttackRate = source.CriticalAttackPercentage / 100f,
                AdditionalAttackRate = source.AdditionalAttackPercentage / 100f,
                SuddenAttackRate = source.SuddenAttackPercentage / 100f,
                CounterAttackRate = source.CounterAttackPercentage / 100f,
                CriticalDamageMultipleRate = source.CriticalDamageMultiplePercentage / 100f,
                Hate = source.Hate,
                BadStateAffectRate = source.BadStateAffectPercentage / 100f,
                EvadeRate = source.EvadePercentage / 100f,
                BadStateResistRate = source.BadStateResistPercentage / 100f,
            };
        }
    }
}
