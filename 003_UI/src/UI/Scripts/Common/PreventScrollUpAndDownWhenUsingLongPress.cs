/*
 * Keeps a scrollbar from moving while it is pressed and held without dragging. Pointer down raises
 * _isClick, and pointer up or any drag with movement lowers it. While the flag is up, the
 * value-changed handler writes the recorded value back; otherwise it records the new value. Moving
 * the finger therefore scrolls normally, while a held press cannot shift the bar.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI.Scripts.Common
{
    /// <summary>
    /// スクロールバーの長押しのための処理
    /// </summary>
    [RequireComponent(typeof(Scrollbar))]
    public class PreventScrollUpAndDownWhenUsingLongPress : MonoBehaviour
    {
        /// <summary>
        /// 指を離しているかどうか
        /// </summary>
        private bool _isClick = false;
        
        /// <summary>
        /// スクロールバーの数値
        /// </summary>
        private float _scrollbarValue;

        /// <summary>
        /// スクロールバー
        /// </summary>
        private Scrollbar _scrollbar;

        private void Start()
        {
            // RequireComponent guarantees that this Scrollbar exists on the same object.
            _scrollbar = GetComponent<Scrollbar>();
            // Each subscription is tied to this component with AddTo, so all of them are disposed
            // when it is destroyed; their order here does not matter.
            WhenPressDown();
            WhenRelease();
            WhenDrag();
            WhenChangeValue();
        }

        /// <summary>
        /// 指を下すとき
        /// </summary>
        private void WhenPressDown()
        {
            _scrollbar.OnPointerDownAsObservable()
                      .Subscribe(_ =>
                       {
                            _isClick = true;
                       })
                      .AddTo(this);
        }
        
        /// <summary>
        /// 指を話すとき
        /// </summary>
        private void WhenRelease()
        {
            _scrollbar.OnPointerUpAsObservable()
                      .Subscribe(_ =>
                       {
                            _isClick = false;
                       })
                      .AddTo(this);
        }
        
        /// <summary>
        /// Drag中の場合
        /// </summary>
        private void WhenDrag()
        {
            _scrollbar.OnDragAsObservable()
                      .Subscribe(eventData =>
                       {
                            //スワイプした時にドラッグも動いてしまうので、それを防止する
                            if (eventData.delta.x != 0 || eventData.delta.y != 0)
                            {
                                // A drag event with zero delta leaves the flag raised, so only
                                // real finger movement releases the lock.
                                _isClick = false;
                            }
                       })
                      .AddTo(this);
        }

        /// <summary>
        /// Drag中のスクロールの値を取得する
        /// </summary>
        private void WhenChangeValue()
        {
            _scrollbar.OnValueChangedAsObservable()
                 .Subscribe(value =>
                  {
                       if (_isClick)
                       {
                            // With 0.4 recorded, for example, a change to 0.5 during a hold is set
                            // straight back to 0.4.
                            _scrollbar.value = _scrollbarValue;
                       }
                       else
                       {
                            // Outside a hold every value, including values produced by dragging,
                            // becomes the position to restore.
                            _scrollbarValue = value;
                       }
                  })
                 .AddTo(this);
        }
    }
}
