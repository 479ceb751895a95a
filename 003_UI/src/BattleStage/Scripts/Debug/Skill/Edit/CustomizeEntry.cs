/*
 * Tree node that wraps one serialized jsonable object, using its type name as caption and its
 * Description field, read by reflection, as description. A missing object shows a broken-link
 * caption and makes the node count as empty, as does an object without customizable fields.
 */
using System;
using System.Reflection;
using BattleStage.Scripts.Debug.Skill.EffectSet;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Skill.Edit
{
    /// <summary>
    /// ツリー上の各ノード
    /// </summary>
    [Serializable]
    public class CustomizeEntry : CustomizerTreeNode
    {
        /// <summary>
        /// Public and non-public instance fields are both searched, so a private Description field
        /// is found too.
        /// </summary>
        private const BindingFlags GetFieldFlags = BindingFlags.GetField | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        [Serialize] private JsonableBase _jsonable;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomizeEntry()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="jsonable"></param>
        public CustomizeEntry(JsonableBase jsonable)
        {
            _jsonable = jsonable;
        }

        public JsonableBase Jsonable
        {
            get { return _jsonable; }
            set { _jsonable = value; }
        }

        [Show]
        public override string Caption
        {
            get
            {
                // Checked first so a null link never reaches GetType.
                if (_jsonable == null)
                {
                    return "★リンク切れ！";
                }

                return _jsonable.GetType().Name;
            }
        }

        [Show]
        public override string Description
        {
            get
            {
                if (_jsonable == null)
                {
                    return null;
                }

                // The field is looked up on the runtime type, so a subclass's own Description
                // field is used; a type without such a field gives null.
                var @field = _jsonable.GetType().GetField("Description", GetFieldFlags);
                if (@field == null)
                {
                    return null;
                }

                var val = @field.GetValue(_jsonable);
                return val.ToString();
            }
        }

        [Hide]
        protected override bool IsEmpty
        {
            get
            {
                if (_jsonable == null)
                {
                    return true;
                }

                //カスタマイズできるフィールドが含まれない場合、空扱い。
                return !_jsonable.HasCustomizableFields;
            }
        }
    }
}
