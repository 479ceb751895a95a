/*
 * Holds an in-game message with a title, a body, recipient ids and attached URLs, and converts it
 * both ways with the JSON-layer Message type. TorvatraMessageRequest serializes it through Compat.
 */
using System;
using TORVATRA.Unity.Json;

namespace TORVATRA.Unity.Api
{
    /// <summary>
    /// Dmmメッセージクラス
    /// </summary>
    [System.Serializable]
    [System.Obsolete("use TORVATRA.Unity.RestApiHelper instead.")]
    public class TorvatraMessage
    {
        public TorvatraMessage()
        {
        }

        /// <summary>
        /// メッセージに添付するタイトル。
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// メッセージの本文。
        /// </summary>
        public string Body { get; set; }

        /// <summary>
        /// メッセージの宛先。
        /// </summary>
        public System.Collections.Generic.List<string> Recipients { get; set; }

        /// <summary>
        /// 参照先URL。Message.BrowserTarget.VALUE_TARGET_CLIENT_ONLYが指定された場合は必須。
        /// </summary>
        public System.Collections.Generic.List<TorvatraUrl> Urls { get; set; }

        /// <summary>
        /// MessageをDmmMessageに暗黙的に変換する。
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public static implicit operator TorvatraMessage(Message other)
        {
            // Each URL goes through TorvatraUrl's implicit conversion into a new list.
            // Enumerable.Select throws ArgumentNullException when other.urls is null, so the input
            // must carry a urls list. Recipients is taken over as the same list instance, not
            // copied.
            return new TorvatraMessage
            {
                Title = other.title,
                Body = other.body,
                Recipients = other.recipients,
                Urls = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(other.urls, x => (TorvatraUrl)x)),
            };
        }

        /// <summary>
        /// TorvatraMessageをMessageに変換する。
        /// </summary>
        /// <returns></returns>
        public Message Compat()
        {
            // A null Urls stays null. Recipients is shared,
            // not copied.
            return new Message
            {
                title = this.Title,
                body = this.Body,
                recipients = this.Recipients,
                urls = Urls == null ? null : System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(Urls, x => x.Compat())),
            };
        }
    }
}
