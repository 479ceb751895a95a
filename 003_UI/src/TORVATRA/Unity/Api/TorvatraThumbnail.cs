/*
 * Carries a thumbnail's id and url, copied field for field from a Thumbnail by the implicit
 * operator and back into one by Compat.
 */
using System;

namespace TORVATRA.Unity.Api
{
    [Obsolete("use TORVATRA.Unity.RestApiHelper instead.")]
    [Serializable]
    public class TorvatraThumbnail
    {
        public TorvatraThumbnail()
        {
        }

        public string Id { get; set; }
        public string Url { get; set; }

        public static implicit operator TorvatraThumbnail(Thumbnail other)
        {
            return new TorvatraThumbnail()
            {
                Id = other.id,
                Url = other.url,
            };
        }

        public Thumbnail Compat()
        {
            return new Thumbnail
            {
                id = Id,
                url = this.Url
            };
        }
    }
}
