using System;
using UnityEngine;

namespace UI.Scripts
{
    /// <summary>
    /// What a common popup shows: its texts, its buttons and an optional extra prefab placed in
    /// its body.
    /// </summary>
    [Serializable]
    public class PopupConfigs
    {
        /// <summary>
        /// The popup's ID, by which the popup controller finds it.
        /// </summary>
        public int Id;
        public string TitleText;
        public string BodyText;
        public PopupButtonConfig Button1;
        public PopupButtonConfig Button2;
        public PopupButtonConfig Button3;
        public GameObject OtherPrefab;

        /// <summary>
        /// Run on the instance made from OtherPrefab when the popup opens.
        /// </summary>
        [NonSerialized]
        public Action<GameObject> BindForOtherPrefab;
    }
}
