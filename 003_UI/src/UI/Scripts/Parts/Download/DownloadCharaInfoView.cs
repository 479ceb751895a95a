/*
 * Fills in the download screen's character info. Name and flavor text come from the bound model's
 * description. A DownloadCharaView on a node instance is bound to a new view model built from the
 * character's resource ID.
 */
using UI.Scripts.PageViewModels.Download;
using UI.Scripts.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Download
{
    internal class DownloadCharaInfoView : MonoBehaviour
    {
        [SerializeField, Header("キャラクター名")] private Text _characterNameText;
        [SerializeField, Header("キャラクターフレーバーテキスト")]
        private Text _characterFlavorText;

        [SerializeField, Header("ダウンロードキャラクターパーツNode")]
        private NodeFactory _downloadCharaPartsNode;

        private DownloadCharaInfoViewModel _viewModel;

        /// <summary>
        /// Each call stores the model before the helpers run, because both helpers read _viewModel;
        /// the texts are then rewritten and a fresh child view model is bound.
        /// </summary>
        public void Bind(DownloadCharaInfoViewModel viewModel)
        {
            _viewModel = viewModel;

            SetCharacterInformationText();
            InitializeDownloadCharaParts();
        }

        private void SetCharacterInformationText()
        {
            _characterNameText.text = _viewModel.DownloadPageCharacterModel.GetDescription().GetName();
            _characterFlavorText.text = _viewModel.DownloadPageCharacterModel.GetDescription().GetDescription();
        }

        private void InitializeDownloadCharaParts()
        {
            // The child view is looked up on the node's instance, and its view model is created on
            // each Bind from the resource ID alone.
            var downloadCharaView = _downloadCharaPartsNode.Instance.GetComponent<DownloadCharaView>();
            var viewModel = new DownloadCharaViewModel(_viewModel.DownloadPageCharacterModel.GetCharacterResourceID());
                
            downloadCharaView.Bind(viewModel);

        }
    }
}
