/*
 * Fills a special-quest type card from its view model. It loads the background sprite by resource
 * ID and loads the open icon sprite, showing that icon only while the view model reports an open
 * quest. Button clicks are forwarded to the view model. Every subscription is tied to this
 * component with AddTo, so each one stops when the component is destroyed.
 */
using System;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Quest;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Quest
{
    /// <summary>
    /// スペシャルクエスト種VIEW
    /// </summary>
    public class SpecialQuestTypeCardView : MonoBehaviour
    {
        [SerializeField, Header("カード背景画像")] private Image _backgroundImage;
        [SerializeField, Header("開放中アイコン画像")] private Image _openIconImage;
        [SerializeField, Header("ボタンコンポーネント")] private Button _button;

        /// <summary>
        /// 要素をセットする
        /// </summary>
        public void Bind(ISpecialQuestTypeCardViewModel viewModel)
        {
            // カードの種類に応じて画像を読み込み・設定する
            WorldMapImageLoader.LoadSPQuestChapterBackgroundImage(viewModel.ResourceId).Subscribe(sprite =>
            {
                _backgroundImage.sprite = sprite;
            }).AddTo(this);

            // オープンアイコンを監視(画像はいまのところ1種のため固定)
            viewModel.IsOpenAnyQuest.Subscribe(isOn =>
            {
                _openIconImage.gameObject.SetActive(isOn);
            }).AddTo(this);

            _button.OnClickAsObservable().Subscribe(_ =>
            {
                viewModel.OnClickCard();
            }).AddTo(this);

            // 選択状態を監視
            viewModel.IsSelected.Subscribe(select =>
            {
            }).AddTo(this);

            CommonIconLoader.LoadSpQuestOpenIcon().Subscribe(sprite =>
            {
                _openIconImage.sprite = sprite;
            }).AddTo(this);
        }
    }
}
