/*
 * Stacks variable-height elements vertically inside a content object, placing each new one below
 * the combined height of those already there, and can remove them all.
 */
using Program.Scripts.Extensions;
using UnityEngine;
using Vexe.Runtime.Extensions;
using System.Linq;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// 各Xに可変の数の要素を持つスライダーくらす
    /// BannerListViewと異なり、Banner以外にも使用することが可能です。
    /// </summary>
    public class SlideListAView : MonoBehaviour
    {
        /// <summary>配置する内部プレハブ</summary>
        [SerializeField]
        private GameObject _contentGameObject;

        /// <summary>
        /// 子要素の追加
        /// </summary>
        /// <param name="element">追加する子要素</param>
        public void AddElement(GameObject element) 
        {
            // This is the sum of the heights of all current children; with children of height 100
            // and 150, the new element moves down by 250.
            var currentDeltaY = _contentGameObject.transform.Cast<RectTransform>().Sum(child => child.rect.height);
            var rectTransform = element.transform as RectTransform;
            rectTransform.Translate(new Vector3(0, -currentDeltaY, 0));
            // The offset is applied before parenting, and SetParent with worldPositionStays false
            // keeps the shifted local position under the content.
            element.transform.SetParent(_contentGameObject.transform, false);
            // The newest element becomes the first sibling; because the height sum counts all
            // children, sibling order does not change the offset.
            element.transform.SetAsFirstSibling();
        }

        /// <summary>
        /// 子要素の削除
        /// </summary>
        public void ClearElements()
        {    
            _contentGameObject.DestroyChildren();
        }
    }
}
