namespace Program.Scripts.Infrastructures.Caches.Common
{
    /// <summary>
    /// キャッシュルーム内の有効期限切れキャッシュを削除するトリガーが発火したときに走るイベント
    /// </summary>
    public interface ICacheCleanerEvent
    {
        /// <summary>
        /// CacheCleanerが発火したときに発生する
        /// </summary>
        void OnClean();
    }
}
