/*
 * Sets the layer of a GameObject and, by default, of every descendant by recursing child by child;
 * a null object is ignored, and with needSetChildrens false only the root changes.
 */
using UnityEngine;

namespace BattleStage.Scripts.View
{
    public static class GameObjectExtension
    {
        public static void SetLayer(this GameObject gameObject, int layerNo, bool needSetChildrens = true)
        {
            if (gameObject == null) return;
            gameObject.layer = layerNo;
            if (!needSetChildrens) return;
            foreach (Transform child in gameObject.transform) child.gameObject.SetLayer(layerNo, needSetChildrens);
        }
    }
}
