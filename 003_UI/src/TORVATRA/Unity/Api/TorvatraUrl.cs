/*
 * Pairs a URL value with a UrlType and maps the type to and from the lowercase strings used by
 * Url.
 */
using System;

namespace TORVATRA.Unity.Api
{
    [Obsolete("use TORVATRA.Unity.RestApiHelper instead.")]
    public class TorvatraUrl
    {
        public TorvatraUrl()
        {
        }

        public TorvatraUrl(UrlType type, string value)
        {
            Type = type;
            Value = value;
        }

        public string Value { get; set; }

        public UrlType Type { get; set; }

        public static implicit operator TorvatraUrl(Url other)
        {
            var type = UrlType.Mobile;
            // Any type other than "touch" or "canvas", null included, becomes Mobile, so "pc"
            // reads back from Compat as "mobile".
            if (other.type == "touch") type = UrlType.Touch;
            else if (other.type == "canvas") type = UrlType.Canvas;
            return new TorvatraUrl()
            {
                Type = type,
                Value = other.value,
            };
        }

        public Url Compat()
        {
            string type = null;
            // A Type outside these three cases leaves type null; "canvas" survives a round trip
            // unchanged.
            switch (this.Type)
            {
                case UrlType.Mobile:
                    type = "mobile";
                    break;
                case UrlType.Touch:
                    type = "touch";
                    break;
                case UrlType.Canvas:
                    type = "canvas";
                    break;
            }
            return new Url
            {
                type = type,
                value = this.Value,
            };
        }
    }
}
