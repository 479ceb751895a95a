/*
 * Adds a looping display index to the paging scroll view: _prevViewIndex records the item shown,
 * MoveToPrevOrNext steps it with wraparound and starts a one-page snap, and Replace resets it from
 * the page when each snap ends. Dragging can be switched off at the end of a drag.
 */
using Program.Scripts.Utils;
using UnityEngine;
using UnityEngine.EventSystems;

public class PageScrollLoopRect : PageScrollRect
{
	int _prevViewIndex = 0;
	[SerializeField]
	protected bool _canDragContents = true;
	/// <summary>
	/// displayIndexを渡すと表示位置を調整してくれる
	/// </summary>
	public void MoveToPrevOrNext(int targetIndex)
	{
		// Prev is tried first and updates _prevViewIndex, so the Next test sees the new value:
		// with 2 items at index 0, target 1 runs Prev, the index becomes 1, and next of 1 is 0, so
		// Next is skipped.
		MoveToPrevIfNeeded(targetIndex);
		MoveToNextIfNeeded(targetIndex);
	}

	/// <summary>
	/// 移動に必要ならすべてを後ろにずらして先頭に戻す
	/// </summary>
	void MoveToPrevIfNeeded(int targetIndex)
	{
		int prevviewIndex = CaluculatePrev(_prevViewIndex);
		if(targetIndex != prevviewIndex)
		{
			return;
		}

		Prev();
		_prevViewIndex = prevviewIndex;
	}

	/// <summary>
	/// 移動するために必要ならすべてを前にずらす
	/// </summary>
	void MoveToNextIfNeeded(int targetIndex)
	{
		int nextviewIndex = CaluculateNext(_prevViewIndex);
		if(targetIndex != nextviewIndex)
		{
			return;
		}

		Next();
		_prevViewIndex = nextviewIndex;
	}

	int CaluculateNext(int index)
	{
		// Needs at least one child, since the modulo divides by contentLength; e.g. index 4 of 5
		// wraps to 0.
		return (index + 1) % contentLength;
	}

	int CaluculatePrev(int index)
	{
		// Adding contentLength keeps the left operand non-negative: index 0 of 5 gives (0 - 1 + 5)
		// % 5 = 4.
		return (index - 1 + contentLength) % contentLength;
	}

	protected override void Replace(int pageIndex)
	{
		// Picks the same child as the base. It also keeps the display index in step with the
		// page: page -1 shows index 0 (see Start) and each lower page the next one.
		if (pageIndex < prevPageIndex)
		{
			_prevViewIndex = Helper.AbsoluteValueMinimumSurplus(-1 - pageIndex, contentLength);
			//プラスでずらす
			int index = Helper.AbsoluteValueMinimumSurplus(contentLength - pageIndex - 2, contentLength);
			Transform pos = content.transform.GetChild(index);
			var rectTransform = pos.transform as RectTransform;
			rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x + pageWidth * contentLength, rectTransform.anchoredPosition.y);
		}
		if (pageIndex > prevPageIndex)
		{
			_prevViewIndex = Helper.AbsoluteValueMinimumSurplus(-1 - pageIndex, contentLength);
			//マイナスでずらす
			int index = Helper.AbsoluteValueMinimumSurplus(contentLength - pageIndex - 1, contentLength);
			Transform pos = content.transform.GetChild(index);
			var rectTransform = pos.transform as RectTransform;
			rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x - pageWidth * contentLength, rectTransform.anchoredPosition.y);
		}
	}

	public override void OnEndDrag(PointerEventData eventData)
	{
		// Without base.OnEndDrag neither ScrollRect's own end-of-drag handling nor the page snap
		// runs.
		if(!_canDragContents)
		{
			return;
		}
		base.OnEndDrag(eventData);
	}
}
