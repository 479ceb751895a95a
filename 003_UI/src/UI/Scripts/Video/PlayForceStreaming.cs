/*
 * Points a VideoPlayer at a file in StreamingAssets during Awake, starts it in OnEnable, and
 * clears its target texture on destroy. The player comes from the serialized field or, if that
 * field is empty, from the same GameObject. An assigned clip is kept when _forceClip is set.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Video;

namespace UI.Scripts.Video
{ 
    // VideoPlayerの動画が必ずStreamingAssetsから読み込まれるようにするコンポーネント
    public class PlayForceStreaming : MonoBehaviour 
    {
        // 対象のVideoPlayer
        [SerializeField, Header("対象のVideoPlayer")] 
        private VideoPlayer _videoPlayer = null;
        
        [SerializeField, Header("読み込む対象の名前（拡張子含む）")] 
        private string _resourceName; 
        
        [SerializeField, Header("Clipの設定を優先するかどうか")] 
        private bool _forceClip;
        
        private void Awake()
        {
            // With no resource name, Awake neither fetches a player nor sets a URL, but a
            // serialized player is still played in OnEnable.
            if (string.IsNullOrEmpty(_resourceName))
            {
                return;
            }

            // VideoPlayerが初めに指定されていなかったら動的に取得して設定する
            if (_videoPlayer == null)
            {
                _videoPlayer = GetComponent<VideoPlayer>();
                if (_videoPlayer == null)
                {
                    return;
                }
            }

            // VideoPlayerにclipが設定されていた場合の挙動
            if (_videoPlayer.clip != null && _forceClip)
            {
                return;
            }
            
            // StreamingAssetsから読み込むように設定
            _videoPlayer.url = Application.streamingAssetsPath + "/" + _resourceName;
        }
        
        // 開始時に動画の再生開始
        private void OnEnable()
        {
            if (_videoPlayer == null)
            {
                return;
            }
            
            _videoPlayer.Play();
        }
        
        // 終了時に動画に対して設定されたテクスチャを初期化する
        private void OnDestroy()
        {
            if (_videoPlayer == null)
            {
                return;
            }
            
            // Makes the target texture active only while clearing its colour and depth to
            // transparent, then restores the previously active texture.
            var backupRT = RenderTexture.active;
            RenderTexture.active = _videoPlayer.targetTexture;
            GL.Clear(true, true, Color.clear);
            RenderTexture.active = backupRT;
        }
    }
}
