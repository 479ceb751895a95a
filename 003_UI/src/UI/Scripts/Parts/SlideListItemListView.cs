/*
 * Adds item nodes one at a time from a serialized template, passing isTouchEvent straight to each
 * node's Bind; ClearNodes removes every node under the parent.
 */
using UI.Scripts.Interfaces.Item;
using UI.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.Parts
{
    public class SlideListItemListView : MonoBehaviour
    {
        [SerializeField] GameObject NodeParent;
        [SerializeField] ItemListNodeBGWhiteView ItemListNodeWhite;

        public void AddNode(IItemListNodeBGWhiteViewModel itemNodeBGWhiteViewModel, bool isTouchEvent)
        {
            var nodeBGWhiteView = Instantiate(ItemListNodeWhite, NodeParent.transform);
            nodeBGWhiteView.Bind(itemNodeBGWhiteViewModel, isTouchEvent);
        }

        public void ClearNodes()
        {
            NodeParent.transform.DestroyChildren();
        }
    }
}
