/*
 * Opens and closes a side menu from horizontal swipes by setting the Animator bool isCenter. Each
 * frame, Update watches mouse button 0. A press arms a swipe only when no active MenuButton exists
 * and the press either starts in the edge strip on the chosen side or comes while the menu is
 * open; Invoke disarms it after flickTime seconds. A release while armed reads the swipe
 * direction, and setFlickPosition, called through Torvatra.SetFlickPosition, picks which screen
 * edge is used.
 */
using System;
using UnityEngine;
using TORVATRA.Unity.Api;
using TORVATRA.Unity.Json;

namespace TORVATRA.Unity
{
    /// <summary>
    /// フリック操作でメニューを開閉するクラス
    /// </summary>
    /// <seealso cref="Torvatra.TorvatraSdkSettings"/>
    [Obsolete]
    public class TouchScript : MonoBehaviour
    {
        [SerializeField]
        private Animator animator;

        private Vector3 touchStartPoint;
        private Vector3 touchEndPoint;
        private bool isFlick = false;
        private float flickTime = 0.3f;
        private bool isShowMenu = false;
        private FlickPosition flickPosition = FlickPosition.Left;

        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.Mouse0))
            {
                if (isFlickEnable() == false)
                {
                    return;
                }

                // The start point must be stored before isFlickField runs, since that check reads
                // touchStartPoint.
                touchStartPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z);

                if (isFlickField() || isShowMenu == true)
                {
                    isFlick = true;
                    // The swipe must end within 0.3 seconds of the press; after that, FlickOff
                    // clears the flag and the release is ignored.
                    Invoke("FlickOff", flickTime);
                }
            }

            if (Input.GetKeyUp(KeyCode.Mouse0))
            {
                if (isFlick == false)
                {
                    return;
                }

                if (animator == null)
                {
                    var container = GameObject.Find("Container");
                    animator = container.GetComponent<Animator>();
                }

                touchEndPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z);

                var flickWidth = touchEndPoint.x - touchStartPoint.x;
                var flickHeight = touchEndPoint.y - touchStartPoint.y;

                // Only swipes more horizontal than vertical count, so an exact diagonal does
                // nothing. For example, on the left side, start x 10, end x 200 and a vertical
                // change of 30 opens the menu.
                if (Mathf.Abs(flickHeight) < Mathf.Abs(flickWidth))
                {
                    if (flickPosition == FlickPosition.Left)
                    {
                        if (flickWidth > 0)
                        {
                            isShowMenu = true;
                            animator.SetBool("isCenter", true);
                        }

                        if (flickWidth < 0)
                        {
                            isShowMenu = false;
                            animator.SetBool("isCenter", false);
                        }
                    }
                    else if (flickPosition == FlickPosition.Right)
                    {
                        // On the right side the directions swap: swiping left, with negative
                        // width, opens and swiping right closes.
                        if (flickWidth > 0)
                        {
                            isShowMenu = false;
                            animator.SetBool("isCenter", false);
                        }

                        if (flickWidth < 0)
                        {
                            isShowMenu = true;
                            animator.SetBool("isCenter", true);
                        }
                    }
                }
            }
        }

        private void FlickOff()
        {
            isFlick = false;
        }

        private bool isFlickField()
        {
            // Width in screen pixels of the strip where a swipe may start; with Screen.width 1080
            // on the right side, presses at x 1040 or more qualify.
            float flickableFieldWidth = 40;

            if (flickPosition == FlickPosition.Left)
            {
                if (touchStartPoint.x <= flickableFieldWidth)
                {
                    return true;
                }
            }
            else
            {
                if (touchStartPoint.x >= Screen.width - flickableFieldWidth)
                {
                    return true;
                }
            }

            return false;
        }

        private bool isFlickEnable()
        {
            // Flicks are enabled only while GameObject.Find finds no active MenuButton, so hiding
            // that button turns gestures on.
            if (GameObject.Find("MenuButton") == null)
            {
                return true;
            }
                
            return false;
        }

        public void setFlickPosition(FlickPosition pos)
        {
            flickPosition = pos;
        }
    }
}
