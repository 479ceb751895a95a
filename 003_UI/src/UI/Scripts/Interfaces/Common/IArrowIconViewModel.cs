/*
 * Declares arrow icon data: target and path strings, an integer rotation, and a Vector2 offset.
 */
using UnityEngine;

namespace UI.Scripts.Interfaces.Common
{
    public interface IArrowIconViewModel
    {
        string Target { get; }
        string Path { get; }
        int Rotation { get; }

        Vector2 Offset { get; }
    }
}
