/*
 * Lends scene cameras for rendering an object into each camera's target texture: SetRenderTexture
 * parents the object under the camera's first child and activates it, and RemoveRenderTexture
 * destroys that object and puts the camera back. The static methods use the instance last set in
 * Awake.
 */
using UnityEngine;
using UnityEngine.Rendering;

namespace UI.Scripts.Utils.RenderTextureNode
{
    public class RenderTextureNode : MonoBehaviour
    {
        [SerializeField] private Camera[] _cameras;
        private static RenderTextureNode _instance;

        void Awake()
        {
            _instance = this;
        }

        public static RenderTexture SetRenderTexture(Transform renderobj, int idx = 0)
        {
            if (_instance._cameras[idx] == null)
            {
                return null;
            }

            if (renderobj == null)
            {
                return null;
            }

            //Rendering Node Cam が使用中なら処理はしない
            if (_instance._cameras[idx].gameObject.activeInHierarchy)
            {
                return null;
            }

            renderobj.SetParent(_instance._cameras[idx].transform.GetChild(0));
            // The shift adds to the current local position, (idx + 1) * 10000 units right, e.g.
            // 20000 for idx 1, so each index sits at its own offset.
            _instance._cameras[idx].transform.localPosition += Vector3.right * (idx + 1) * 10000;
            _instance._cameras[idx].gameObject.SetActive(true);

            return _instance._cameras[idx].targetTexture;
        }

        public static void RemoveRenderTexture(int idx = 0)
        {
            var defaultpos = new Vector3(0, 0, -15);

            if (_instance._cameras[idx] == null)
            {
                return;
            }

            if (!_instance._cameras[idx].gameObject.activeInHierarchy)
            {
                return;
            }

            // Only the first child of the holder is destroyed, then the camera returns to a fixed
            // local position rather than undoing the shift.
            var deleteobj = _instance._cameras[idx].transform.GetChild(0).GetChild(0);
            _instance._cameras[idx].gameObject.SetActive(false);
            _instance._cameras[idx].transform.localPosition = defaultpos;
            Object.Destroy(deleteobj.gameObject);
        }
    }
}
