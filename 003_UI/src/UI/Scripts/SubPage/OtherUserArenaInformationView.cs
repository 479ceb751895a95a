/*
 * Fills a panel with another user's arena data: class icon, class name, rank points and total
 * ranking. It also forwards bout-button clicks to the view model.
 */
using System;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Friend.SubPage;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage
{
    public class OtherUserArenaInformationView : MonoBehaviour
    {
        [SerializeField] private Button _boutButton;
        [SerializeField] private Image _classIcon;
        [SerializeField] private Text _classNameText;
        [SerializeField] private Text _rpNumberText;
        [SerializeField] private Text _totalRankingNumberText;

        private IOtherUserArenaInformationViewModel _viewModel;

        public void Bind(IOtherUserArenaInformationViewModel viewModel)
        {
            _viewModel = viewModel;

            // The icon loads asynchronously. The image is shown only once a sprite arrives; on
            // failure it is hidden and the error is logged under the AssetBundle tag. The texts
            // below are set immediately, without waiting for the icon.
            LoadClassIconSprite(_viewModel.IconID)
                .Subscribe(
                    sprite =>
                    {
                        _classIcon.sprite = sprite;
                        _classIcon.gameObject.SetActive(true);
                    },
                    ex =>
                    {
                        _classIcon.gameObject.SetActive(false);
                        Debug.unityLogger.LogError("AssetBundle", $"[Arena]{ex.Message}");
                    })
                .AddTo(this);

            _classNameText.text = _viewModel.Name;
            _rpNumberText.text = _viewModel.RankPoint.ToString();
            _totalRankingNumberText.text = _viewModel.TotalRanking.ToString();

            
            _boutButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    _viewModel.OnClickBoutButton();
                }).AddTo(this);
        }

        private UniRx.IObservable<Sprite> LoadClassIconSprite(int iconID)
        {
            return ArenaIconImageLoader.LoadClassIcon(iconID);
        }
    }
}
