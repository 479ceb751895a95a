// Stand-in for Unity's UI (UnityEngine.UI): Text, a label that holds its string.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        [SerializeField] private string _text = string.Empty;

        public virtual string text
        {
            get { return _text; }
            // Unity keeps an empty string for null.
            set { _text = value ?? string.Empty; }
        }
    }
}
