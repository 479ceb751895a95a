/*
 * A reward popup that forwards one view model to two ItemGetView children, so both show the same
 * item data.
 */
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Battle;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Parts.Battle {
    public class CompleteRewardPopupView : MonoBehaviour {
        
        #region private member

        [SerializeField]
        private ItemGetView _ScaleRoot1;
        [SerializeField]
        private ItemGetView _ScaleRoot2;
        #endregion

        #region public method
        /// <summary>
        /// The same view model goes unchanged to _ScaleRoot1 first, then _ScaleRoot2. Both fields
        /// must be assigned in the inspector.
        /// </summary>
        public void SetItemData(ICompleteRewardPopupViewModel viewModel) {
           _ScaleRoot1.SetItemData(viewModel);
           _ScaleRoot2.SetItemData(viewModel);
        }

        #endregion

    }
}
