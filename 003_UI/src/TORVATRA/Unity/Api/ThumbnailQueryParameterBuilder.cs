/*
 * Query builder that keeps two typed settings as strings in the base _parameters map. size maps
 * each Thumbnail.Size member to a lowercase name, and adjustVga is stored as on or left out. Both
 * getters turn the stored strings back into values. Both setters remove the key for the empty case
 * instead of storing a placeholder.
 */
namespace TORVATRA.Unity.Api
{
    using System;

    public class ThumbnailQueryParameterBuilder : QueryParameterBuilder
    {
        public Thumbnail.Size? size
        {
            get
            {
                // A non-string entry becomes null through as and, like any name other than the
                // four below, reads as null.
                switch (_parameters["size"] as string)
                {
                    case "small":
                        return Thumbnail.Size.Small;

                    case "normal":
                        return Thumbnail.Size.Normal;

                    case "large":
                        return Thumbnail.Size.Large;

                    case "huge":
                        return Thumbnail.Size.Huge;

                    default:
                        return null;
                }
            }

            set
            {
                // Null removes the key rather than storing a value.
                if (value == null)
                {
                    _parameters.Remove("size");
                    return;
                }

                switch ((Thumbnail.Size)value)
                {
                    case Thumbnail.Size.Small:
                        _parameters["size"] = "small";
                        break;

                    case Thumbnail.Size.Normal:
                        _parameters["size"] = "normal";
                        break;

                    case Thumbnail.Size.Large:
                        _parameters["size"] = "large";
                        break;

                    case Thumbnail.Size.Huge:
                        _parameters["size"] = "huge";
                        break;

                    // A cast integer outside the four named members, such as (Thumbnail.Size)99,
                    // lands here and throws before anything is written.
                    default:
                        throw new ArgumentOutOfRangeException("value");
                }
            }
        }

        public bool adjustVga
        {
            get
            {
                // Checking the key first avoids indexing a missing entry; a present value other
                // than the string on reads as false.
                if (_parameters.ContainsKey("adjust_vga"))
                {
                    return _parameters["adjust_vga"] as string == "on";
                }
                else
                {
                    return false;
                }
            }

            set
            {
                if (value)
                {
                    _parameters["adjust_vga"] = "on";
                }
                else
                {
                    // False is represented by absence, so turning the option off leaves no
                    // adjust_vga entry at all.
                    _parameters.Remove("adjust_vga");
                }
            }
        }
    }
}
