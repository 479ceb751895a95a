// Stand-in for Unity's UI (UnityEngine.UI): RawImage, which holds a texture (e.g. a render texture).
namespace UnityEngine.UI
{
    public class RawImage : MaskableGraphic
    {
        [SerializeField] private Texture _texture;

        public Texture texture
        {
            get { return _texture; }
            set { _texture = value; }
        }
    }
}
