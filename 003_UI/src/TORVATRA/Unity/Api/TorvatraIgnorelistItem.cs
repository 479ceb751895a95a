/*
 * Pairs the player who owns an ignore list with one player on it. It converts to and from the
 * JSON-layer Ignorelist entry, whose id holds the owner and whose ignorelistId holds the target.
 */
using System;
using TORVATRA.Unity.Json;

namespace TORVATRA.Unity.Api
{
    /// <summary>
    /// 無視リストアイテム
    /// </summary>
    [System.Serializable]
    [System.Obsolete("use TORVATRA.Unity.RestApiHelper instead.")]
    public class TorvatraIgnorelistItem
    {
        public TorvatraIgnorelistItem()
        {
        }

        public TorvatraIgnorelistItem(string ownerId, string targetId)
        {
            this.OwnerId = ownerId;
            this.TargetId = targetId;
        }

        public string OwnerId { get; set; }
        public string TargetId { get; set; }

        /// <summary>
        /// IgnorelistをDmmIgnorelistItemに暗黙的に変換する。
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public static implicit operator TorvatraIgnorelistItem(Ignorelist other)
        {
            // TorvatraIgnorelistResponse uses this for each entry when it builds its list; other
            // must not be null.
            return new TorvatraIgnorelistItem
            {
                OwnerId = other.id,
                TargetId = other.ignorelistId,
            };
        }

        /// <summary>
        /// TorvatraIgnorelistItemをIgnorelistに変換する。
        /// </summary>
        /// <returns></returns>
        public Ignorelist Compat()
        {
            // Reverses the mapping: OwnerId goes back to id, and TargetId goes back to
            // ignorelistId.
            return new Ignorelist
            {
                id = this.OwnerId,
                ignorelistId = this.TargetId,
            };
        }
    }
}
