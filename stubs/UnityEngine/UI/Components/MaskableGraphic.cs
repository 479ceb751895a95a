// Stand-in for Unity's UI (UnityEngine.UI): MaskableGraphic, the base of Image, RawImage and Text.
namespace UnityEngine.UI
{
    public abstract class MaskableGraphic : Graphic
    {
        [SerializeField] private bool _maskable = true;

        public bool maskable
        {
            get { return _maskable; }
            set { _maskable = value; }
        }
    }
}
