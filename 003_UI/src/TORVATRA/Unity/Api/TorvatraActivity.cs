/*
 * Holds one shareable feed entry, a title plus landing URLs for PC, mobile and touch browsers, and
 * converts it both ways with the JSON-layer Activity type. TorvatraActivityRequest serializes it
 * through Compat before posting. The implicit operator lifts an Activity read from JSON into this
 * class.
 */
using System;
using TORVATRA.Unity.Json;

namespace TORVATRA.Unity.Api
{
    /// <summary>
    /// TORVATRA.comに載っているゲーム情報フィード
    /// <br>指定されているプレイヤーが標準設定でシェアする動作に使用される。</br>
    /// <br>リッチコネクトAPIリクエストの@activities.postで使用できる。</br>
    /// <br></br>
    /// <seealso cref="TorvatraActivityRequest"/>
    /// </summary>
    [System.Serializable]
    [System.Obsolete("use TORVATRA.Unity.RestApiHelper instead.")]
    public class TorvatraActivity
    {
        /// <summary>フィード情報のタイトル</summary>
        public string Title { get; set; }

        /// <summary>pcでFLASH起動させている際の着地先のURL</summary>
        public string Url { get; set; }

        /// <summary>mobileでの着地先のURL</summary>
        public string MobileUrl { get; set; }

        /// <summary>スマートフォンでのブラウザからの着地先のURL</summary>
        public string TouchUrl { get; set; }

        /// <summary>
        /// ActivityをDmmActivityに暗黙的に変換する。
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public static implicit operator TorvatraActivity(Activity other)
        {
            // Copies the four fields one to one. other must not be null, because each read
            // dereferences it.
            return new TorvatraActivity
            {
                Title = other.title,
                Url = other.url,
                MobileUrl = other.mobileUrl,
                TouchUrl = other.touchUrl,
            };
        }

        /// <summary>
        /// TorvatraActivityをActivityに変換する。
        /// </summary>
        /// <returns></returns>
        public Activity Compat()
        {
            // Builds a fresh Activity with the same four values, so the JSON writer sees the
            // lower-case fields of that type.
            return new Activity
            {
                title = this.Title,
                url = this.Url,
                mobileUrl = this.MobileUrl,
                touchUrl = this.TouchUrl,
            };
        }
    }
}
