/*
 * A block of text lines shown together, with one visibility flag.
 */
using System.Collections.Generic;

namespace UI.Scripts.Interfaces.Parts
{
    public interface IMultiTextViewModel
    {
        bool IsVisible { get; }
        List<string> TextList { get; }
    }
}
