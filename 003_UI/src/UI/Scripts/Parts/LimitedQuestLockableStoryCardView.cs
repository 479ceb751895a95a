/*
 * Story card for limited quests that loads its background sprite asynchronously, shows a locked
 * overlay while the story is not unlocked, and binds the title and the click button from the same
 * view model.
 */
#pragma warning disable CS0108
using System;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces;
using UI.Scripts.Interfaces.Parts;
using UI.Scripts.Page;
using UI.Scripts.Route;
using UI.Scripts.Utils;
using UI.Scripts.UIEnum;
using UnityEngine;
using UnityEngine.UI;
using Vexe.Runtime.Extensions;
using UniRx;

namespace UI.Scripts.Parts {
    public class LimitedQuestLockableStoryCardView : CardView {
        [SerializeField]
        [Header("カードのクリックイベント")]
        private ButtonView _card;
        [SerializeField]
        [Header("未開放状態の場合に表示するオーバーレイ")]
        private Image _lockedOverlay;
        [SerializeField]
        [Header("タイトル")]
        private Text _title;
        [SerializeField]
        [Header("カードのバックグラウンド画像")]
        private Image _background;

        public override void Bind<T>(T viewModel) {
            var cardViewModel = viewModel as ILockableStoryCardViewModel;
            // The background image object is activated only once the sprite arrives; load errors
            // are logged rather than thrown, and AddTo drops the subscription if this card is
            // destroyed first.
            LimitedQuestResourceLoader.LoadStoryCardImage(cardViewModel.Background.ResourceID)
                .Subscribe(
                    sprite => {
                        _background.sprite = sprite;
                        _background.gameObject.SetActive(true);
                    },
                    Debug.LogError)
                .AddTo(this);
            // The overlay, title and button are set right away, without waiting for the image load
            // to finish.
            _lockedOverlay.gameObject.SetActive(!cardViewModel.IsUnlocked);
            _title.text = cardViewModel.Title;
            _card.Bind(cardViewModel.Card);
        }
    }
}
