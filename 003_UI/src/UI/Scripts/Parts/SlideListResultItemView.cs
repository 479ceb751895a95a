/*
 * Collects result entries of several kinds under NodeParent. Each AddNode overload instantiates
 * the prefab that matches the type of view model passed in and binds it, so the argument's type
 * alone decides which kind of entry appears. Entries build up in call order until ClearNodes
 * removes them all.
 */
namespace UI.Scripts.Parts
{
    using UnityEngine;
    using UnityEngine.Assertions;
    using UI.Scripts.Interfaces.Common;
    using UI.Scripts.Utils;
    using UI.Scripts.Interfaces.Item;

    public class SlideListResultItemView : MonoBehaviour
    {
        [SerializeField]
        GameObject NodeParent = default;

        [SerializeField]
        ResultItem ItemNodePrefab = default;

        [SerializeField]
        ResultUnit UnitNodePrefab = default;

        [SerializeField]
        ResultEquipment EquipmentNodePrefab = default;

        [SerializeField]
        ItemListNodeLargeView ItemListNodeLarge = default;

        [SerializeField]
        ItemListNodeBGWhiteView ItemListNodeWhite = default;

        public void AddNode(IResultItemViewModel itemParam)
        {
            // Passing false keeps the prefab's local position, rotation and scale relative to
            // NodeParent, rather than keeping its world placement.
            var view = Instantiate(ItemNodePrefab, NodeParent.transform, false);
            view.Bind(itemParam);
        }

        public void AddNode(IResultCharacterViewModel unitParam)
        {
            var view = Instantiate(UnitNodePrefab, NodeParent.transform, false);
            view.Bind(unitParam);
        }

        public void AddNode(IResultEquipmentViewModel equipParam)
        {
            var view = Instantiate(EquipmentNodePrefab, NodeParent.transform, false);
            view.Bind(equipParam);
        }

        /// <summary>
        /// isTouchEvent is forwarded unchanged to the node's Bind, as in the white-background
        /// overload.
        /// </summary>
        public void AddNode(IItemListNodeLargeViewModel itemListNodeLargeViewModel, bool isTouchEvent)
        {
            var view = Instantiate(ItemListNodeLarge, NodeParent.transform, false);
            view.Bind(itemListNodeLargeViewModel, isTouchEvent);
        }

        public void AddNode(IItemListNodeBGWhiteViewModel itemNodeBGWhiteViewModel, bool isTouchEvent)
        {
            var view = Instantiate(ItemListNodeWhite, NodeParent.transform, false);
            view.Bind(itemNodeBGWhiteViewModel, isTouchEvent);
        }

        public void ClearNodes()
        {
            // Without this call, later AddNode calls add their entries after the existing ones.
            NodeParent.transform.DestroyChildren();
        }
    }
}
