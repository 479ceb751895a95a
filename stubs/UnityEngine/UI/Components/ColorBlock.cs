// Stand-in for Unity's UI (UnityEngine.UI): ColorBlock, the tints a Selectable would show per state.
using System;

namespace UnityEngine.UI
{
    [Serializable]
    public struct ColorBlock
    {
        [SerializeField] private Color _normalColor;

        public Color normalColor
        {
            get { return _normalColor; }
            set { _normalColor = value; }
        }

        public static ColorBlock defaultColorBlock
        {
            get
            {
                var block = new ColorBlock();
                block._normalColor = Color.white;
                return block;
            }
        }
    }
}
