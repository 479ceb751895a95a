/*
 * Builds the stamp picker and keeps one selection among the stamps. A StampView is created for
 * each stamp view model, and the click streams of all of them are merged into a single
 * subscription. On a click, the clicked model is stored as the selection and ChangeSelectedStamp
 * is called on each stamp whose StampImageID differs.
 */
namespace UI.Scripts.Parts
{
    using UI.Scripts.Interfaces.Chat;
    using UI.Scripts.Parts.Common;
    using UI.Scripts.Utils;
    using UnityEngine;
    using UnityEngine.Assertions;
    using UI.Scripts.Interfaces.Common;
    using UniRx;
    using System.Linq;

    /// <summary>
    /// スタンプ選択画面の画像一覧スライドリスト
    /// </summary>
    public class SlideListStamp5W2HView : MonoBehaviour
    {
        [SerializeField] StampView _stampView = default;
        [SerializeField] GameObject _stampPartsNode = default;

        public void Bind(ISlideListStamp5W2HViewModel viewModel)
        {
            viewModel.StampViewModelList.ForEach(InitializeParts);

            // Merging lets one handler react to a click on any stamp without tracking which view
            // raised it.
            var onClickStamp = viewModel.StampViewModelList.Select(x => x.OnClickStampViewModelAsObservable())
                .Merge();

            // AddTo(this) disposes this subscription when the component is destroyed.
            onClickStamp.Subscribe(model =>
            {
                viewModel.SetSelectedStampViewModel(model);
                viewModel.StampViewModelList.ForEach((x) =>
                {
                    // Matching is by StampImageID, so the clicked stamp and any stamp that shares
                    // its ID are left alone.
                    if (model.StampImageID != x.StampImageID)
                    {
                        x.ChangeSelectedStamp();
                    }
                });
            }).AddTo(this);
        }

        void InitializeParts(IStampViewModel viewModel)
        {
            var view = Instantiate(_stampView, _stampPartsNode.transform, false);
            view.Bind(viewModel);
        }

        /// <summary>
        /// スライドリストの更新
        /// </summary>
        /// <param name="viewModel">このViewを描くのに必要な情報</param>
        public void UpdateList(ISlideListStamp5W2HViewModel viewModel)
        {
            // The thumbnails are removed here, and the view model passed in is bound again.
            DeleteThumbnail();
            Bind(viewModel);
        }

        void DeleteThumbnail()
        {
            _stampPartsNode.transform.DestroyChildren();
        }
    }
}
