/*
 * Shows one row of a help list, alternating its background by row number and expanding into
 * detail-content buttons when its toggle is clicked. Bind sets the background, then subscribes to
 * pointer clicks on the toggle. Each click destroys any detail buttons already under the content
 * node. If the toggle is now on, it instantiates a fresh copy of every configured prefab and gives
 * each the same description node. One frame later it forces a layout rebuild on the parent, so the
 * list resizes to the new height. Start resets the toggle to off.
 */
using System;
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Interfaces.Infomation;
using UI.Scripts.Parts.RelicEnhancer;

namespace UI.Scripts.Parts.Help
{
    public class HelpItemView : MonoBehaviour
    {
        [HeaderAttribute("トグルのNode")]
        [SerializeField]
        private Toggle _toggle;
        
        [HeaderAttribute("水色")]
        [SerializeField]
        private GameObject _lightBlueBase;
        
        [HeaderAttribute("白色")]
        [SerializeField]
        private GameObject _whiteBase;
        
        [HeaderAttribute("ヘルプ詳細内容ボタンを配置するNode")]
        [SerializeField]
        private GameObject _helpDetailContentButtonPartsNode;
        
        [HeaderAttribute("ヘルプ詳細内容ボタン")]
        [SerializeField]
        private List<GameObject> _helpDetailContentButtonList;

        #region 公開メソッド
        /// <summary>
        /// バインドする
        /// </summary>
        /// <param name="itemNumber"></param>
        /// <param name="descriptionNode"></param>
        public void Bind(int itemNumber, GameObject descriptionNode)
        {
            // Picks the light-blue or white background from the row's parity.
            SetBaseColor(itemNumber);
            // The content node stays hidden until the first click that turns the toggle on.
            _helpDetailContentButtonPartsNode.gameObject.SetActive(false);
            
            _toggle
                .OnPointerClickAsObservable()
                .Subscribe(_ =>
                {
                    // ボタン生成の前にそもそも生成されているかどうか
                    var isInitParentObjList =
                        _helpDetailContentButtonPartsNode.GetComponentsInChildren<HelpDetailContentView>().ToList();
                    
                    // 生成されてた場合はボタンを削除
                    isInitParentObjList.ForEach(button =>
                    {
                        // Unity's Destroy takes effect at the end of the frame, so the old buttons
                        // still exist beside any new ones during this frame.
                        Destroy(button.gameObject);
                    });


                    // 現在のトグルの状態
                    if (_toggle.isOn)
                    {
                        // ボタンを生成する
                        _helpDetailContentButtonList.ForEach(helpDetailContentButton =>
                        {
                            // With worldPositionStays set to false, the copy keeps the prefab's
                            // local layout under the content node.
                            var instance = Instantiate(helpDetailContentButton, _helpDetailContentButtonPartsNode.transform, false);
                            var inView = instance.gameObject.GetComponent<HelpDetailContentView>();
                            // Every spawned button receives the same description node that was
                            // passed to Bind.
                            inView.SetDescriptionNode(descriptionNode);
                        });
                        
                        // 親のオブジェクトを表示させる
                        _helpDetailContentButtonPartsNode.gameObject.SetActive(true);
                    }

                    //更新遅延対策(1.5フレーム目)
                    Observable.TimerFrame(1).Subscribe(__ =>
                    {
                        //Toggleを表示するEmptyのObjectにかかったLayout情報をrebuild
                        LayoutRebuilder.ForceRebuildLayoutImmediate(transform.parent as RectTransform);
                    });
                })
                .AddTo(this);
        }
        #endregion
        
        #region 非公開メソッド
        /// <summary>
        /// 水色か白色かセットする
        /// </summary>
        /// <param name="itemNumber">どの要素か</param>
        private void SetBaseColor(int itemNumber)
        {
            // Even numbers show light blue and odd numbers show white, so 0 is light blue and 3 is
            // white. A negative odd number gives -1, which leaves both backgrounds hidden, so
            // itemNumber is expected to be non-negative.
            _lightBlueBase.SetActive(itemNumber % 2 == 0);
            _whiteBase.SetActive(itemNumber % 2 == 1);
        }
        #endregion

        #region Unity
        /// <summary>
        /// 呼ばれたとき
        /// </summary>
        private void Start()
        {
            // Setting isOn in code does not raise a pointer click, so no buttons are spawned and
            // the row starts collapsed.
            _toggle.isOn = false;
        }
        #endregion
    }
}
