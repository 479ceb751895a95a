/*
 * Turns a drag on the base scroll rect into a single step of the download page character picker.
 * The drag distance along the layout axis is compared with a threshold scaled by screen size, and
 * a drag that reaches it calls the view's previous or next scroll. The view is looked up by object
 * name on every swipe, so it must exist in the scene whenever a drag ends here.
 */
using UnityEngine;

namespace UI.Scripts.PageViewModels.Popup.SubPage
{
    /// <summary>
    /// ダウンロードページにおける、キャラ立ち絵を横スクロールで変更させるためのスクロールRect。
    /// </summary>
    public class DownloadPageCharacterScrollRect : BasePageCharacterScrollRect
    {
        /// <summary>
        /// 呼び出すキャラ立ち絵のゲームオブジェクトのゲームオブジェクト名。
        /// </summary>
        private const string DOWNLOAD_PAGE_CHARACTER_CONTROLLER_GROUP_NODE_NAME = "ImageHorizontalPicker";

        /// <summary>
        /// ドラッグした際、スワイプを行う。
        /// </summary>
        /// <param name="deltaPosition"></param>
        protected override void Swipe(Vector2 deltaPosition)
        {
            // The view is found again on each call rather than kept in a field; GameObject.Find
            // only returns active objects.
            var downloadPageScrollController = GameObject
                .Find(DOWNLOAD_PAGE_CHARACTER_CONTROLLER_GROUP_NODE_NAME)
                .GetComponent<DownloadPageCharacterView>();

            float axisDelta;
            float sensitive;
            if (layout == RectTransform.Axis.Horizontal)
            {
                axisDelta = deltaPosition.x;
                // The threshold scales with screen size: with a width of 1080 and _swipeSensitive
                // of 0.1, a horizontal drag must cover at least 108 pixels.
                sensitive = Screen.width * _swipeSensitive;
            }
            else
            {
                axisDelta = deltaPosition.y;
                sensitive = Screen.height * _swipeSensitive;
            }

            if (Mathf.Abs(axisDelta) < sensitive)
            {
                return;
            }

            // A positive delta (drag right, or up in a vertical layout) goes back one character; a
            // negative one moves forward.
            if (axisDelta > 0)
            {
                downloadPageScrollController.ScrollToPrevious();
            }
            else
            {
                downloadPageScrollController.ScrollToNext();
            }
        }
    }
}
