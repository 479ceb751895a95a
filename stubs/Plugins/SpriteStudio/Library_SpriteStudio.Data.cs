// Stand-in for the SpriteStudio renderer's data (Library_SpriteStudio.Data, Control, Miscellaneousness). The
// game's own files declare Library_SpriteStudio as a partial class, so this part is compiled into
// the game's assembly (Game/Game.csproj) rather than into Plugins.
using System.Collections.Generic;
using UnityEngine;

public static partial class Library_SpriteStudio
{
    public static class Data
    {
        // User data keyed on a part at a frame; the game reads its text.
        public class AttributeUserData
        {
            public string Text = string.Empty;
        }

        public class Parts
        {
            public string Name = string.Empty;
            public int ID;
        }

        public class AttributeFloat
        {
            public List<float> ListValue = new List<float>();
        }

        public class AnimationParts
        {
            public AttributeFloat RateOpacity = new AttributeFloat();
        }

        public class Animation
        {
            public string Name = string.Empty;
            public int FramePerSecond = 60;
            public int CountFrame = 1;
            public AnimationParts[] ListAnimationParts = new AnimationParts[0];

            public AnimationParts DataGetAnimationParts(int idParts)
            {
                return idParts >= 0 && idParts < ListAnimationParts.Length ? ListAnimationParts[idParts] : null;
            }
        }
    }

    public static class Control
    {
        public class Parts
        {
            public Parts(GameObject instanceGameObject)
            {
                InstanceGameObject = instanceGameObject;
            }

            public GameObject InstanceGameObject { get; private set; }
        }
    }

    public static class Miscellaneousness
    {
        public static class Asset
        {
            // Makes an instance of the prefab as a child of the parent.
            public static GameObject PrefabInstantiateChild(GameObject gameObjectParent, GameObject prefab)
            {
                if (prefab == null)
                {
                    return null;
                }
                var instance = Object.Instantiate(prefab);
                if (gameObjectParent != null)
                {
                    instance.transform.SetParent(gameObjectParent.transform, false);
                }
                return instance;
            }
        }
    }
}
