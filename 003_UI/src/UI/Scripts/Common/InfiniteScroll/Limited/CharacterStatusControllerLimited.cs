/*
 * Binds a list of character thumbnail view models to the InfiniteScroll on the same GameObject.
 * Bind stores the list, counts its rows and calls Initialize. Because this is an
 * IInfiniteScrollSetup there, Initialize calls OnUpdateItem for each pool slot and then
 * OnPostSetupItems. OnPostSetupItems makes OnUpdateItem the scroll's only listener and sizes the
 * content. From then on, each recycled item is shown and bound, or hidden and unbound, by its data
 * index. Solve clears the data so later callbacks do nothing.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Character.Common;
using UI.Scripts.Parts;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI.Scripts.Common.InfiniteScroll.Limited
{
	[RequireComponent(typeof(global::UI.Scripts.Common.InfiniteScroll.InfiniteScroll))]
	public class CharacterStatusControllerLimited : UIBehaviour, IInfiniteScrollSetup
	{
		[SerializeField] private RectTransform _itemPrototype;

		private int _maxLine;
		private List<ICommonThumbnailCharacterStatusViewModel> _characterStatusThumbnailList;

		public void Bind(List<ICommonThumbnailCharacterStatusViewModel> characterStatusThumbnailList)
		{
			//IInfiniteScrollSetupへ直接endlessにデータを繋げるとスコアが重くなるので、
			//Limited用で分けました
			InfiniteScroll infiniteScroll = GetComponent<global::UI.Scripts.Common.InfiniteScroll.InfiniteScroll>();
			this._characterStatusThumbnailList = characterStatusThumbnailList;
			// Rows are rounded up: 12 entries with 5 per row give 2, then 3 for the remainder.
			this._maxLine = this._characterStatusThumbnailList.Count / infiniteScroll.InstantateHItemCount;

			if (this._characterStatusThumbnailList.Count % infiniteScroll.InstantateHItemCount != 0)
			{
				this._maxLine++;
			}

			infiniteScroll.Initialize(_itemPrototype);
		}

		public void Solve()
		{
			this._characterStatusThumbnailList = null;
			this._maxLine = 0;
		}

		public void OnPostSetupItems()
		{
			if (this._characterStatusThumbnailList == null)
			{
				return;
			}

			InfiniteScroll infiniteScroll = GetComponent<global::UI.Scripts.Common.InfiniteScroll.InfiniteScroll>();
			infiniteScroll.onUpdateItem.RemoveAllListeners();
			infiniteScroll.onUpdateItem.AddListener(OnUpdateItem);

			GameObject scrollView = transform.parent.gameObject;
			var scrollRect = scrollView.GetComponent<ScrollRect>();
			scrollRect.movementType = ScrollRect.MovementType.Elastic;

			var rectTransform = GetComponent<RectTransform>();
			var sizeTransform = rectTransform.sizeDelta;
			// Only the height is set, to ItemScale per row, so the content ends at the last data
			// row.
			sizeTransform.y = infiniteScroll.ItemScale * this._maxLine;
			rectTransform.sizeDelta = sizeTransform;
		}

		public void OnUpdateItem(int itemCount, GameObject obj)
		{
			if (this._characterStatusThumbnailList == null)
			{
				return;
			}

			var characterStatusThumbnailView = obj.GetComponentInChildren<CommonThumbnailCharacterStatusView>();

			InfiniteScroll infiniteScroll = GetComponent<global::UI.Scripts.Common.InfiniteScroll.InfiniteScroll>();
			
			//下から上に引っ張った際に選択不可の色がつくのを防止するための措置
			//バインドするデータがない場合は何もさせない
			if (itemCount / infiniteScroll.InstantateHItemCount < 0
			    || itemCount / infiniteScroll.InstantateHItemCount >= this._maxLine
			    || this._characterStatusThumbnailList.Count <= itemCount)
			{
				obj.SetActive(false);

				characterStatusThumbnailView.Unbind();
			}
			else
			{
				obj.SetActive(true);

				ICommonThumbnailCharacterStatusViewModel characterStatusThumbnail =
					this._characterStatusThumbnailList[itemCount];

				characterStatusThumbnailView.Bind(characterStatusThumbnail);
			}
		}
	}
}
