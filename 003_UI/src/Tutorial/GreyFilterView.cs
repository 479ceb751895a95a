/*
 * Shows a dimming overlay driven by the view model. Each change notification first destroys the
 * overlay made for the previous one. If the model is active, it then instantiates the Filter
 * prefab under the object named OverlayPrefabNode, tints it black with the model's alpha and sorts
 * it by the model's ZOrder.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Program.Scripts.Utils;
using UI.Scripts.Common.AssetBundle;

namespace Tutorial
{
    public class GreyFilterView : MonoBehaviour
    {
        public const string GAME_OBJECT_NAME = @"CustomGreyFilter";
        public GameObject Filter;

        private GameObject _filter;

        private string MAIN_PAGE_PARENT_NAME = "PagePrefabNode";
        private string POPUP_PARENT_NAME = "OverlayPrefabNode";

        public void Bind(GreyFilterViewModel viewModel)
        {
            viewModel.OnChange
                .Subscribe(RedrawGreyFilter)
                .AddTo(this);
        }

        private void RedrawGreyFilter(GreyFilterViewModel viewModel)
        {
            if (_filter != null)
            {
                Destroy(_filter);
                _filter = null;
            }

            if (!viewModel.Active)
            {
                return;
            }

            var parent = GameObject.Find(POPUP_PARENT_NAME);

            _filter = Instantiate(Filter, parent.transform);

            // Alpha is on a 0–255 scale, so an Alpha of 128 gives 128/255 ≈ 0.50 opacity.
            _filter.GetComponentInChildren<Image>().color =
                new Color(0.0f, 0.0f, 0.0f, viewModel.Alpha / 255f);

            _filter.GetComponent<Canvas>().sortingOrder = viewModel.ZOrder;
        }
    }
}
