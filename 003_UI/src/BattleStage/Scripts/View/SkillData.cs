/*
 * Holds the display data for one skill: name, element, description text, recast turns and icon
 * resource id suffix. Values come either from a skill master plus separately supplied text and
 * icon id, or from another SkillData, and are read-only afterwards.
 */
using BattleStage.Scripts.Domain;
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.Models.Skill;
using System;
using UI.Scripts.Utils;
using UnityEngine;

namespace BattleStage.Scripts.View
{
    [Serializable]
    public class SkillData
    {
        [SerializeField, Header("名称")]
        private string _name;
        [SerializeField, Header("属性")]
        private Element _element;
        [SerializeField, Header("スキル説明文"), Tooltip("アクティブスキルツールチップに使用")]
        private string _text;
        [SerializeField, Header("リキャストターン")]
        private int _recastTurn;
        [SerializeField, Header("アイコン画像ID接尾辞")]
        private string _iconResourceId;

        /// <summary>
        /// Name, element and recast turn come from master; description and iconResId are stored as
        /// given.
        /// </summary>
        public SkillData(ISkillMaster master, string description, string iconResId)
        {
            _name = master.Name;
            _element = master.Element;
            _recastTurn = master.RecastTurn;
            _text = description;
            _iconResourceId = iconResId;
        }

        public SkillData(SkillData skill)
        {
            _name = skill.Name;
            _element = skill.Element;
            _text = skill.Text;
            _recastTurn = skill.RecastTurn;
            _iconResourceId = skill._iconResourceId;
        }

        public string Name { get { return _name; } }
        public Element Element { get { return _element; } }
        public string Text { get { return _text; } }
        public int RecastTurn { get { return _recastTurn; } }
        public string IconResourceID { get { return _iconResourceId; } }

        /// <summary>
        /// Goes through the copy constructor, which copies all five fields one by one into a new
        /// instance.
        /// </summary>
        public SkillData Clone()
        {
            return new SkillData(this);
        }
    }
}
