/*
 * Shows a character image for whichever view model is bound. Bind stores the model in a reactive
 * property. Start subscribes to it, so a model bound before or after Start is picked up, and each
 * non-null one triggers an image load. A loaded sprite is shown, and a load error hides the image.
 */
using UI.Scripts.Interfaces.Download;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Utils;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace UI.Scripts.Parts.Download
{
    internal class DownloadCharaView : MonoBehaviour
    {
        [SerializeField]
        private Image _characterImage;
        
        private ReactiveProperty<IDownloadCharaViewModel> _viewModel = new ReactiveProperty<IDownloadCharaViewModel>();

        public void Bind(IDownloadCharaViewModel viewModel)
        {
            _viewModel.Value = viewModel;
        }

        void Initialize(IDownloadCharaViewModel viewModel)
        {
            LoadCharaImage(viewModel);
        }

        private void LoadCharaImage(IDownloadCharaViewModel viewModel)
        {
            // The load's subscription is tied to this component via AddTo, so it ends when the
            // component is destroyed rather than when a new model is bound.
            CharacterImageLoader.Load(viewModel.CharacterResourseID).Subscribe(sprite =>
                {
                    _characterImage.sprite = sprite;
                    _characterImage.gameObject.SetActive(true);
                },
                ex =>
                {
                    _characterImage.gameObject.SetActive(false);
                }).AddTo(this);
        }

        void Start()
        {
            _viewModel
                .Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
        }
    }
}
