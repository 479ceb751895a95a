/*
 * Image card for reading a limited-quest story. It supplies the image loader that the base class
 * uses, and on Bind it clears the selection frame and sets the title before the base binds the
 * image.
 */
using UnityEngine;
using UnityEngine.UI;
using Vexe.Runtime.Extensions;
using UI.Scripts.Interfaces.Parts;
using UI.Scripts.Common.AssetBundle;
using UniRx;

namespace UI.Scripts.Parts {
    public class LimitedQuestStoryImageCardView : ImageViewAbstract {
        [SerializeField, Header("タイトルのUnityのテキストコンポーネント")]
        Text _title;

        /// <summary>
        /// 選択の枠
        /// </summary>
        [SerializeField, Header("選択の枠")] GameObject _selectionOverlay;

        protected override IObservable<Sprite> LoadImage(string resourceID) {
            return LimitedQuestResourceLoader.LoadReadingStoryCardImage(resourceID);
        }

        public void Bind(IStoryImageCardViewModel viewModel) {
            _selectionOverlay.SetActive(false);
            _title.text = viewModel.Title;
            base.Bind(viewModel);
        }
    }
}
