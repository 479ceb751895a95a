using System.Collections;

namespace UI.Scripts.Interfaces.CacheClear
{
    /// <summary>
    /// キャッシュクリア用Presenterからの呼び出しを記載
    /// </summary>
    public interface ICacheClearViewModel
    {
        /// <summary>
        /// キャッシュクリアの処理
        /// </summary>
        /// <returns></returns>
        IEnumerator ProcessCacheClearAsync();
        
        /// <summary>
        /// キャッシュクリアの進捗の取得
        /// </summary>
        float GetCacheClearProgressRate();
        
        /// <summary>
        /// CacheClear終了時に通知する（主にScene移動とか）
        /// </summary>
        void OnCacheClearCompleted();
    }
}
