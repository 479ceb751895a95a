/*
 * Recycles a fixed pool of H × V item copies inside a ScrollRect's content, so a long grid can
 * scroll with few objects. Initialize sets up the parent ScrollRect, destroys any old pool and
 * builds a new one. While building, it calls every IInfiniteScrollSetup on this GameObject for
 * each item and then once more after all items exist. Each Update compares the content position
 * with the offset of the last row recycle and moves whole rows of H items from one end of the pool
 * to the other. It raises onUpdateItem with the data index each moved item now shows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.Common.InfiniteScroll
{
	public class InfiniteScroll : UIBehaviour, IDisposable
	{
		[Serializable]
		public class OnItemPositionChange : UnityEvent<int, GameObject>
		{
		}

		/// <summary>
		/// Items per line across the scroll direction; the V count below is the number of lines in
		/// the pool.
		/// </summary>
		[SerializeField, Range(0, 10)] private int _instantateHItemCount = 5;
		[SerializeField, Range(0, 10)] private int _instantateVItemCount = 9;
		[SerializeField] private ScrollRect _parentScrollRect;
		[SerializeField] private float _itemOffsetX;
		[SerializeField] private float _itemOffsetY;
		[SerializeField] private Direction _direction;

		public OnItemPositionChange onUpdateItem = new OnItemPositionChange();

		private readonly LinkedList<RectTransform> _itemList = new LinkedList<RectTransform>();
		private RectTransform _itemPrototype;
		/// <summary>
		/// -1 marks "not yet computed"; both scales are computed once from the prototype, and a
		/// later Initialize does not reset them.
		/// </summary>
		private float _itemScale = -1f;
		private float _itemLineScale = -1f;
		/// <summary>
		/// Content offset, with the same sign as _anchoredPosition, at which the pool was last
		/// shifted; it moves in steps of ItemScale.
		/// </summary>
		protected float _diffPreFramePosition;
		/// <summary>
		/// Data index of the first pooled item; it changes in steps of InstantateHItemCount, one
		/// step per recycled row.
		/// </summary>
		protected int _currentItemNo;
		private RectTransform _rectTransform;
		private bool _initializeComplete;

		public int InstantateHItemCount
		{
			get { return _instantateHItemCount; }
		}

		public int InstantateVItemCount
		{
			get { return _instantateVItemCount; }
		}

		private int _instantateItemCount
		{
			get { return InstantateHItemCount * InstantateVItemCount; }
		}

		public LinkedList<RectTransform> ItemList
		{
			get { return _itemList; }
		}

		private RectTransform RectTransform
		{
			get
			{
				if (_rectTransform == null)
				{
					_rectTransform = GetComponent<RectTransform>();
				}

				return _rectTransform;
			}
		}

		private float _anchoredPosition
		{
			get
			{
				// Both branches give a value that falls as the user scrolls forward, so Update can
				// use one comparison for either direction.
				return _direction == Direction.Vertical
					? -RectTransform.anchoredPosition.y
					: RectTransform.anchoredPosition.x;
			}
		}

		public float ItemScale
		{
			get
			{
				if (_itemPrototype != null && _itemScale == -1.0f)
				{
					_itemScale = _direction == Direction.Vertical
						? _itemPrototype.sizeDelta.y + _itemOffsetY
						: _itemPrototype.sizeDelta.x + _itemOffsetX;
				}

				return _itemScale;
			}
		}

		public float ItemLineScale
		{
			get
			{
				if (_itemPrototype != null && _itemLineScale == -1.0f)
				{
					_itemLineScale = _direction == Direction.Vertical
						? _itemPrototype.sizeDelta.x + _itemOffsetX
						: _itemPrototype.sizeDelta.y + _itemOffsetY;
				}

				return _itemLineScale;
			}
		}

		public void Initialize(RectTransform itemPrototype)
		{
			_initializeComplete = false;

			_diffPreFramePosition = 0.0f;
			_currentItemNo = 0;
			_itemPrototype = itemPrototype;

			_parentScrollRect.horizontal = _direction == Direction.Horizontal;
			_parentScrollRect.vertical = _direction == Direction.Vertical;
			_parentScrollRect.content = RectTransform;

			_itemList.Foreach(x => x.gameObject.Destroy());
			_itemList.Clear();

			InitializeItemList();
		}

		private void InitializeItemList()
		{
			var list = GetComponents<MonoBehaviour>().OfType<IInfiniteScrollSetup>().ToList();

			for (var i = 0; i < _instantateItemCount; ++i)
			{
				var item = Instantiate(_itemPrototype, this.transform, false);
				item.name = item.name + " " + i;
				item.anchoredPosition = _direction == Direction.Vertical
					? new Vector2(ItemLineScale * (i % InstantateHItemCount), -ItemScale * (i / InstantateHItemCount))
					: new Vector2(ItemScale * (i / InstantateHItemCount), ItemLineScale * (i % InstantateHItemCount));

				item.anchorMin = new Vector2(0.0f, 1.0f);
				item.anchorMax = new Vector2(0.0f, 1.0f);
				item.pivot = new Vector2(0.0f, 1.0f);

				item.gameObject.SetActive(true);

				_itemList.AddLast(item);

				foreach (var listItem in list)
				{
					listItem.OnUpdateItem(i, item.gameObject);
				}
			}

			foreach (var listItem in list)
			{
				listItem.OnPostSetupItems();
			}

			_initializeComplete = true;
		}

		private void Update()
		{
			if (!_initializeComplete)
			{
				return;
			}

			while (_anchoredPosition - _diffPreFramePosition < -ItemScale)
			{
				_diffPreFramePosition -= ItemScale;

				for (var i = 0; i < InstantateHItemCount; i++)
				{
					var item = _itemList.First.Value;
					_itemList.RemoveFirst();
					_itemList.AddLast(item);

					var position = ItemScale * InstantateVItemCount + ItemScale * (_currentItemNo / InstantateHItemCount);
					var linePosition = ItemLineScale * (_currentItemNo % InstantateHItemCount);

					item.anchoredPosition = _direction == Direction.Vertical
						? new Vector2(linePosition, -position)
						: new Vector2(position, linePosition);

					onUpdateItem.Invoke(_currentItemNo + _instantateItemCount, item.gameObject);
					_currentItemNo++;
				}
			}

			// Scrolling back moves the last H items to the front, decrementing the index before
			// placing each one so the list stays in index order. It stops at index 0, so the pool
			// never goes before the first row.
			while (_anchoredPosition - _diffPreFramePosition > 0.0f)
			{
				if (_currentItemNo == 0)
				{
					break;
				}

				_diffPreFramePosition += ItemScale;

				for (var i = 0; i < InstantateHItemCount; i++)
				{
					var item = _itemList.Last.Value;
					_itemList.RemoveLast();
					_itemList.AddFirst(item);
					_currentItemNo--;

					var position = ItemScale * (_currentItemNo / InstantateHItemCount);
					var linePosition = ItemLineScale * (_currentItemNo % InstantateHItemCount);

					item.anchoredPosition = _direction == Direction.Vertical
						? new Vector2(linePosition, -position)
						: new Vector2(position, linePosition);

					onUpdateItem.Invoke(_currentItemNo, item.gameObject);
				}
			}
		}

		/// <summary>
		/// Destroys the pooled items and drops all listeners, including ones added by setup
		/// components.
		/// </summary>
		public void Dispose()
		{
			_itemList.Foreach(x => x.gameObject.Destroy());
			_itemList.Clear();
			onUpdateItem.RemoveAllListeners();
		}

		public enum Direction
		{
			Vertical,
			Horizontal,
		}
	}
}
