/*
 * Leaf tree node holding one customizable value with its declared type, caption and description,
 * all set by the constructor. It never counts as empty, and GetValue returns the stored value cast
 * to the requested type.
 */
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Skill.Edit
{
    /// <summary>
    /// 値カスタマイズのエントリ
    /// </summary>
    public class CustomizeFieldEntry : CustomizerTreeNode
    {
        [Hide, Serialize]
        private string _caption;

        [Hide, Serialize]
        private string _description;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomizeFieldEntry()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="originValue"></param>
        /// <param name="type"></param>
        /// <param name="caption"></param>
        /// <param name="description"></param>
        public CustomizeFieldEntry(object originValue, System.Type type, string caption, string description)
        {
            _value = originValue;
            FieldType = type;
            _caption = caption;
            _description = description;
        }

        [Show]
        public override string Caption
        {
            get { return _caption; }
        }

        [Show]
        public override string Description
        {
            get { return _description; }
        }

        [Hide]
        protected override bool IsEmpty
        {
            get { return false; }
        }

        [Show, Serialize]
        public System.Type FieldType { get; private set; }

        [Show, Serialize]
        public object _value;

        /// <summary>
        /// The cast unboxes, so T must match the stored type exactly: a boxed float read as double
        /// throws InvalidCastException, and a null value read as a value type throws
        /// NullReferenceException.
        /// </summary>
        public T GetValue<T>()
        {
            return (T)_value;
        }
    }
}
