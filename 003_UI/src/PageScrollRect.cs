/*
 * Makes a horizontal ScrollRect over a GridLayoutGroup snap by pages: a drag end, Next or Prev
 * picks a page index, SmoothSnap eases content x to pageIndex * pageWidth, then Replace moves one
 * child a whole content width so the items wrap. prevPageIndex, the last page snapped to, changes
 * only when a snap ends.
 */
using System.Collections;
using Program.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PageScrollRect : ScrollRect
{
	protected float pageWidth;
	protected int prevPageIndex;
	protected int contentLength;
	protected const int SCROLL_FLAME_COUNT = 40;

	protected override void Awake()
	{
		base.Awake();
		GridLayoutGroup gridLayout = content.GetComponent<GridLayoutGroup>();
		pageWidth = gridLayout.cellSize.x + gridLayout.spacing.x;
		contentLength = content.transform.childCount;
	}

	protected override void Start()
	{
		base.Start();
		TeleportNext();
		if(contentLength-1 >= 0)
		{
			var child = content.transform.GetChild(contentLength-1);
			child.transform.SetAsFirstSibling();
		}

		prevPageIndex = -1;
	}

	public override void OnBeginDrag(PointerEventData eventData)
	{
		base.OnBeginDrag(eventData);
	}

	public override void OnEndDrag(PointerEventData eventData)
	{
		base.OnEndDrag(eventData);
		StopMovement();

		// Nearest page by position, e.g. x = -500 with pageWidth 220 gives -2.27, so page -2.
		int pageIndex = Mathf.RoundToInt(content.anchoredPosition.x / pageWidth);
		//同じページに戻ろうとしたらdeltaX分ずらす
		if (pageIndex == prevPageIndex)
		{
			// Landing back on the same page still turns one page when the last pointer delta was
			// at least 5 units, in that delta's direction.
			if (Mathf.Abs(eventData.delta.x) >= 5f)
			{
				pageIndex += (int)Mathf.Sign(eventData.delta.x);
			}
		}
		SnapContent(pageIndex);
	}

	private void SnapContent(int pageIndex)
	{
		StartCoroutine(SmoothSnap(pageIndex));
	}

	private IEnumerator SmoothSnap(int pageIndex)
	{
		for (int i = 0; i < SCROLL_FLAME_COUNT; i++)
		{
			// Each frame lerps from the current position with t = i/40, so frame i closes i/40 of
			// the gap that remains and frame 0 does not move.
			float destX = Mathf.Lerp(content.anchoredPosition.x, pageIndex * pageWidth, (float)i / (float)SCROLL_FLAME_COUNT);
			content.anchoredPosition = new Vector2(destX, content.anchoredPosition.y);
			yield return null;
		}
		// Replace compares with the old prevPageIndex, so it runs before the update; a Next or
		// Prev called mid-snap still starts from the old page.
		Replace(pageIndex);
		prevPageIndex = pageIndex;
	}

	protected virtual void Replace(int pageIndex)
	{
		if (pageIndex < prevPageIndex)
		{
			int index = Helper.AbsoluteValueMinimumSurplus(contentLength - pageIndex - 2,contentLength);
			Transform pos = content.transform.GetChild(index);
			var rectTransform = pos.transform as RectTransform;
			rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x + pageWidth * contentLength, rectTransform.anchoredPosition.y);
		}
		if (pageIndex > prevPageIndex)
		{
			int index = Helper.AbsoluteValueMinimumSurplus(contentLength - pageIndex - 1,contentLength);
			Transform pos = content.transform.GetChild(index);
			var rectTransform = pos.transform as RectTransform;
			rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x - pageWidth * contentLength, rectTransform.anchoredPosition.y);
		}
	}

	public void Next()
	{
		// Lower page indexes move content left; Prev goes the other way.
		SnapContent(prevPageIndex -1);
	}

	//無限スクロールをしても表示位置が0から動かないので足した分だけcontent.xの値を調整する
	public void TeleportNext()
	{
		int pageIndex = Mathf.RoundToInt(content.anchoredPosition.x / pageWidth);
		int toPageIndex = pageIndex - 1;
		float x = toPageIndex * pageWidth;
		content.anchoredPosition = new Vector2(x, content.anchoredPosition.y);
	}

	public void Prev()
	{
		SnapContent(prevPageIndex + 1);
	}
}
