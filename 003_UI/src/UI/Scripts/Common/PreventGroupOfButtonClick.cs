/*
 * Stops rapid taps across a group of buttons. Pressing any one disables every other button in the
 * group, and they come back 1.5 seconds after that button's last release. The group is collected
 * once in Start, inactive children included, and each button gets its own pointer-down and
 * pointer-up subscriptions.
 */
using System;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.Common
{
    /// <summary>
    /// ボタンのグループを連打防止する処理
    /// </summary>
    public class PreventGroupOfButtonClick : MonoBehaviour
    {
        private Button[] _groupOfButton;

        private void Start()
        {
            // Buttons added under this object after Start do not join the group.
            _groupOfButton = GetComponentsInChildren<Button>(true);
            InitializeEvent();
        }

        private void InitializeEvent()
        {
            foreach (var button in _groupOfButton)
            {
                //ボタンが押されたときに全部のボタンをクリックできないようにする
                button.OnPointerDownAsObservable()
                      .Subscribe(_ =>
                       {
                            DisableOrEnableAllButtonExceptMyself(button);
                       });

                //1.5秒無操作であれば、最大の操作を許可する
                button.OnPointerUpAsObservable()
                      .Throttle(TimeSpan.FromSeconds(1.5))
                      .Subscribe(_ =>
                       {
                            // Throttle waits until 1.5 seconds pass with no further release of
                            // this button, so repeated tapping keeps the others off.
                            DisableOrEnableAllButtonExceptMyself(button, true);
                       }); 
            }
        }

        /// <summary>
        /// The flag is written directly to enabled and interactable, so false disables and true
        /// re-enables; the pressed button itself is never changed.
        /// </summary>
        private void DisableOrEnableAllButtonExceptMyself(Button btn,bool disable = false)
        {
            //サーチした対象ゲームオブジェクトの情報を一括変更 
            _groupOfButton.Where(x => x != btn)
                          .Foreach(button =>
                            {
                                button.enabled = disable;
                                button.interactable = disable;
                            });
        }
    }
}
