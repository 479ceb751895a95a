/*
 * Sets the loading flag while it waits a single frame, though nothing is fetched. It then binds a
 * new ItemMainViewModel to the page's ItemMainView.
 */
using System.Collections;
using Program.Scripts.Components.Shop;
using UI.Scripts.PageViewModels.Item;
using UI.Scripts.Parts.Item;
using UnityEngine;
using UniRx;

namespace UI.Scripts.PageTransitions.Item
{
    public class ItemMainTransition : PageTransition
    {
        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;
            // The flag stays true for exactly one frame, so observers see a short true-then-false
            // pulse.
            yield return null;
            _loading.Value = false;
        }

        public override void BindLoadedModels()
        {
          
            var itemMainView = this._pageInstance.gameObject.GetComponent<ItemMainView>();
            itemMainView.Bind(new ItemMainViewModel());
        }
    }
}
