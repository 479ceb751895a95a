/*
 * Downloads the bundle at AssetBundleUrl on Start, builds an AssetBundle from the downloaded
 * bytes, and shows the sprite named AssetName in the preview image.
 */
using UniRx;
using UniRx.ProtobufWebRequest;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

namespace DebugScenes.AssetBundleTestScene
{
    public class TestAssetBundle : MonoBehaviour
    {
        public string AssetBundleUrl;
        public string AssetName;
        [SerializeField]
        private Image _previewImage;

        private void Start()
        {
            UnityWebRequest.Get(AssetBundleUrl).ToRequestObservable().Select(x =>
            {
                return AssetBundle.LoadFromMemory(x.downloadHandler.data);
            }).Subscribe(asset =>
            {
                _previewImage.gameObject.SetActive(true);
                var sprite = asset.LoadAsset<Sprite>(AssetName);
                // Unload(false) frees the bundle but keeps objects already loaded from it, so the
                // sprite stays valid for the next line.
                asset.Unload(false);
                _previewImage.sprite = sprite;
            }).AddTo(this);
        }
    }
}
