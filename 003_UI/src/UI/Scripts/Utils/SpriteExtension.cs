/*
 * Rebuilds a Sprite from its texture and rect with the given mesh type, a centre pivot and 100
 * pixels per unit; null returns null.
 */
using UnityEngine;

namespace UI.Scripts.Utils
{
    public static class SpriteExtension
    {
        public static Sprite SetMeshType(this Sprite sp, SpriteMeshType type)
        {
            if (sp == null)
            {
                return null;
            }

            Vector2 pivot = new Vector2(0.5f, 0.5f);

            return Sprite.Create(sp.texture, sp.rect, pivot, 100.0f, 0, type);
        }
    }
}
