// Stand-in for the asset bundle manager plug-in (namespace AssetBundles): the blank asset handed back
// for a request, of the asked type and named as asked (nothing is drawn or played here).
using System;
using UnityEngine;
using UnityEngine.Video;

namespace AssetBundles
{
    internal static class AssetPlaceholders
    {
        public static UnityEngine.Object Create(Type type, string name)
        {
            UnityEngine.Object asset;
            if (type == typeof(Sprite))
            {
                var texture = new Texture2D(1, 1);
                asset = Sprite.Create(texture, new Rect(0f, 0f, 1f, 1f), new Vector2(0.5f, 0.5f));
            }
            else if (type == typeof(Texture2D) || type == typeof(Texture))
            {
                asset = new Texture2D(1, 1);
            }
            else if (type == typeof(AudioClip))
            {
                asset = AudioClip.Create(name, 1, 1, 44100, false);
            }
            else if (type == typeof(TextAsset))
            {
                asset = new TextAsset(string.Empty);
            }
            else if (type == typeof(VideoClip))
            {
                asset = new VideoClip();
            }
            else if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                asset = ScriptableObject.CreateInstance(type);
            }
            else if (typeof(Component).IsAssignableFrom(type))
            {
                asset = new GameObject(name).AddComponent(type);
            }
            else
            {
                // GameObject, and Object when the caller does not say.
                asset = new GameObject(name);
            }
            if (asset != null)
            {
                asset.name = name;
            }
            return asset;
        }
    }
}
