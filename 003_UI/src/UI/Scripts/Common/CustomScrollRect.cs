/*
 * A ScrollRect that also passes each drag start to the first IBeginDragHandler on the pressed
 * object or its children. It jumps back to the top whenever its vertical scrollbar is disabled,
 * because 1 is the top normalized position.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;

namespace UI.Scripts.Common
{
	public class CustomScrollRect : ScrollRect
	{
		public override void OnBeginDrag(PointerEventData eventData)
		{
			base.OnBeginDrag(eventData);

			var pointerPress = eventData.pointerPress;

			if (pointerPress == null)
			{
				return;
			}

			var beginDragHandler = pointerPress.GetComponentInChildren<IBeginDragHandler>();

			if (beginDragHandler == null)
			{
				return;
			}

			beginDragHandler.OnBeginDrag(eventData);
		}

		private void Start()
		{
			if (verticalScrollbar != null)
			{
				verticalScrollbar.OnDisableAsObservable()
					.Subscribe(_ => verticalNormalizedPosition = 1f)
					.AddTo(this);
			}
		}
	}
}
