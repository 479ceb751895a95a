/*
 * Instantiates one ExpirationDateAndAmountViewModel prefab per entry of an ISlideListG under a
 * node, and moves the scroll view to the top one frame after Start.
 */
using System.Collections.Generic;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class SlideListGViewModel : MonoBehaviour
    {
        /// <summary>
        /// Assigned to verticalNormalizedPosition, where 1 is the top of the ScrollRect.
        /// </summary>
        const int MAX_SCROLL_RECT_NUM = 1;

        public interface ISlideListG
        {
            List<ExpirationDateAndAmountViewModel.IExpirationDateAndAmount> ExpirationDateAndAmountList { get; }
        }

        /// <summary>
        /// Plain data holder: the constructor stores the list reference as given, without copying
        /// it.
        /// </summary>
        public class SlideListG : ISlideListG
        {
            public SlideListG(
                List<ExpirationDateAndAmountViewModel.IExpirationDateAndAmount> expirationDateAndAmountList
                )
            {
                ExpirationDateAndAmountList = expirationDateAndAmountList;
            }

            public List<ExpirationDateAndAmountViewModel.IExpirationDateAndAmount> ExpirationDateAndAmountList { get; }
        }


        [SerializeField] private ExpirationDateAndAmountViewModel _expirationDateAndAmountViewModel;
        [SerializeField] private GameObject _expirationDateAndAmountViewNode;
        [SerializeField] private ScrollRect _scrollRect;

        /// <summary>
        /// Only appends and never removes earlier children, so repeated calls grow the list.
        /// </summary>
        public void Bind(ISlideListG slideListG)
        {
            foreach (var expirationDateAndAmount in slideListG.ExpirationDateAndAmountList)
            {
                CreateExpirationDateAndAmount(expirationDateAndAmount);
            }
        }

        void CreateExpirationDateAndAmount(ExpirationDateAndAmountViewModel.IExpirationDateAndAmount expirationDateAndAmount)
        {
            var instance = Instantiate(_expirationDateAndAmountViewModel, _expirationDateAndAmountViewNode.transform);
            instance.Bind(expirationDateAndAmount);
        }

        /// <summary>
        /// Runs once per component, and AddTo ties the one-frame-delayed scroll reset to this
        /// GameObject's lifetime.
        /// </summary>
        void Start()
        {
            // 1フレーム待つ
            Observable.NextFrame()
                // 表示を更新する
                .Subscribe(_ =>
                {
                    _scrollRect.verticalNormalizedPosition = MAX_SCROLL_RECT_NUM;
                })
                .AddTo(this);
        }
    }
}
