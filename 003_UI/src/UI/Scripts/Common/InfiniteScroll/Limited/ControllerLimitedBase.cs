using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI.Scripts.Common.InfiniteScroll.Limited
{
	/// <summary>
	/// Shows a fixed list in an infinite scroll that reuses its item objects: each reused item is
	/// bound to the entry at its position, and items past the end are hidden. Subclasses bind one
	/// item view.
	/// </summary>
	[RequireComponent(typeof(global::UI.Scripts.Common.InfiniteScroll.InfiniteScroll))]
	public abstract class ControllerLimitedBase<TViewModel> : UIBehaviour, IInfiniteScrollSetup
	{
		[SerializeField] private RectTransform _itemPrototype;

		private int _maxLine;
		private List<TViewModel> _items;

		protected void BindItems(List<TViewModel> items)
		{
			var infiniteScroll = GetComponent<global::UI.Scripts.Common.InfiniteScroll.InfiniteScroll>();
			// The items of an earlier list go, or they would stay under the new ones.
			infiniteScroll.Dispose();
			_items = items;
			// Ceiling division: 23 entries at 5 per line give 5 lines.
			_maxLine = (_items.Count + infiniteScroll.InstantateHItemCount - 1) / infiniteScroll.InstantateHItemCount;
			// The data must be set before Initialize, because the setup callbacks run inside it.
			infiniteScroll.Initialize(_itemPrototype);
		}

		/// <summary>
		/// Drops the data, so later callbacks do nothing until the next Bind.
		/// </summary>
		public void Solve()
		{
			_items = null;
			_maxLine = 0;
		}

		public void OnPostSetupItems()
		{
			if (_items == null)
			{
				return;
			}

			var infiniteScroll = GetComponent<global::UI.Scripts.Common.InfiniteScroll.InfiniteScroll>();
			infiniteScroll.onUpdateItem.RemoveAllListeners();
			infiniteScroll.onUpdateItem.AddListener(OnUpdateItem);

			var scrollRect = transform.parent.gameObject.GetComponent<ScrollRect>();
			scrollRect.movementType = ScrollRect.MovementType.Elastic;

			// The content is as high as its lines, which bounds the scrolling.
			var rectTransform = GetComponent<RectTransform>();
			var size = rectTransform.sizeDelta;
			size.y = infiniteScroll.ItemScale * _maxLine;
			rectTransform.sizeDelta = size;
		}

		public void OnUpdateItem(int itemCount, GameObject obj)
		{
			if (_items == null)
			{
				return;
			}

			if (itemCount < 0 || itemCount >= _items.Count)
			{
				// Unbound while active: the item's view is looked up among its active children.
				UnbindItem(obj);
				obj.SetActive(false);
				return;
			}
			obj.SetActive(true);
			BindItem(obj, _items[itemCount]);
		}

		protected abstract void BindItem(GameObject obj, TViewModel viewModel);

		protected abstract void UnbindItem(GameObject obj);
	}
}
