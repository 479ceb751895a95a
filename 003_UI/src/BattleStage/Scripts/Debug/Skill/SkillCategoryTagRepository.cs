/*
 * Scriptable asset holding skill category tags as a sorted name-to-description map. Whichever
 * instance was enabled last becomes the one returned by the static Instance property. AddNewTag
 * converts names through SkillEffectSetParser.ToSafeTagName before storing them, and GetAllTags
 * exposes the stored names.
 */
using System.Collections.Generic;
using BattleStage.Scripts.JsonParser;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Skill
{
    /// <summary>
    /// スキルのカテゴリタグの管理
    /// </summary>
    public class SkillCategoryTagRepository : BetterScriptableObject
    {
        /// <summary>
        /// Assigned when the asset is enabled, so Instance returns null until the asset is loaded.
        /// </summary>
        private static SkillCategoryTagRepository _repository = null;

        private void OnEnable()
        {
            _repository = this;
        }

        [Show]
        [Serialize]
        [Display(Dict.EditInSPE)]
        [Comment("ここでタグ名を変更しても使われてるタグまで変更できません。変更は自己責任で。")]
        private SortedDictionary<string, string> _tags = new SortedDictionary<string, string>();

        public static SkillCategoryTagRepository Instance
        {
            get { return _repository; }
        }

        /// <summary>
        /// 一部の記号は'_'に変換されます
        /// </summary>
        [Show]
        [Comment("一部の記号は'_'に変換されます")]
        public void AddNewTag(string name, string description = null)
        {
            // When no description is given, an existing name is skipped silently and the
            // description becomes an empty string.
            if (description == null)
            {
                if (_tags.ContainsKey(name))
                {
                    return;
                }
                description = string.Empty;
            }

            // With a description supplied, no duplicate check runs, and SortedDictionary.Add
            // throws ArgumentException if the converted name is already a key.
            _tags.Add(SkillEffectSetParser.ToSafeTagName(name), description);
        }

        public IEnumerable<string> GetAllTags()
        {
            // Returns the live key collection, so tags added later show up in it without calling
            // again.
            return _tags.Keys;
        }
    }
}
