/*
 * Fills an arena reward popup from a view model and plays its open and close animations. Bind is
 * the entry point: it passes the main and sub currency data to matching Show methods, then sets
 * the class name and connects the OK and close buttons directly to the view model. Each Show
 * method clones the shared thumbnail prefab under its own node and writes a capped "×amount"
 * label. Open and Close are coroutines. Open activates the object before the open animation, and
 * Close deactivates it after the close animation.
 */
using System;
using System.Collections;
using UI.Scripts.Interfaces.Arena;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Parts;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace UI.Scripts.SubPage
{
    public class ArenaRewardObtainView : Parts.Popup
    {
        /// <summary>
        /// Prefab template cloned once per currency; only its clones are bound, never this field
        /// itself.
        /// </summary>
        [SerializeField, Header("共通サムネイル：アイテムのGameObjectに紐付いているView")]
        CommonItemThumbnail _itemThumbnailView;
        
        [SerializeField, Header("課金通貨のサムネイルを表示するNode")]
        GameObject _mainCurrencyThumbnailNode;
        [SerializeField, Header("サブ課金通貨のサムネイルを表示するNode")]
        GameObject _subCurrencyThumbnailNode;

        [SerializeField, Header("課金通貨の情報を表示するText")]
        Text _mainCurrencyInformationText;
        [SerializeField, Header("サブ課金通貨の情報を表示するText")]
        Text _subCurrencyInformationText;
        
        [SerializeField, Header("アリーナのクラス名を表示するText")]
        Text _arenaClassName;

        [SerializeField, Header("サブページのアニメーション")]
        Animator _subPageAnimation;
        [SerializeField, Header("OKボタン")]
        Button _acceptButton;
        [SerializeField, Header("閉じる(☓)ボタン")]
        Button _closeButton;

        const string SUBPAGE_POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        const string SUBPAGE_POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        const string ITEM_INFORMATION_TEXT_FORMAT = "×{0}";
        const int ARENA_REWARD_ITEM_MAX_AMOUNT = 9999;
        const int ARENA_CLASS_NAME_MAX_LENGTH = 12;
        
        /// <summary>
        /// Passed to Instantiate so each clone keeps its prefab-local position, rotation and scale
        /// under the target node instead of preserving its world placement.
        /// </summary>
        const bool WORLD_POSITION_STAYS = false;

        /// <summary>
        /// Each call instantiates new thumbnails and adds another click handler per button, so a
        /// second call leaves two thumbnails under each node. AddTo(this) ends the subscriptions
        /// when this component is destroyed.
        /// </summary>
        public void Bind(IArenaRewardObtainViewModel arenaRewardObtainViewModel)
        {
            ShowMainCurrencyInformation(arenaRewardObtainViewModel);
            ShowSubCurrencyInformation(arenaRewardObtainViewModel);
            
            // クラス名を渡す
            _arenaClassName.text = arenaRewardObtainViewModel.ClassName;

            // OKボタンの動作を登録
            _acceptButton
                .OnClickAsObservable()
                .Subscribe(_ => arenaRewardObtainViewModel.OnClickAcceptButton())
                .AddTo(this);
            
            // 閉じるボタンの動作を登録
            _closeButton
                .OnClickAsObservable()
                .Subscribe(_ => arenaRewardObtainViewModel.OnClickCloseButton())
                .AddTo(this);
        }

        /// <summary>
        /// The amount is clamped before formatting: 12000 is shown as "×9999", while 35 stays
        /// "×35".
        /// </summary>
        void ShowMainCurrencyInformation(IArenaRewardObtainViewModel arenaRewardObtainViewModel)
        {
            var mainCurrency = arenaRewardObtainViewModel.MainCurrency;

            // サムネイルの生成
            CreateMainCurrencyThumbnail(mainCurrency.ItemThumbnailViewModel);
            
            // アイテム情報テキストの表示
            _mainCurrencyInformationText.text = String.Format(ITEM_INFORMATION_TEXT_FORMAT , Math.Min(mainCurrency.Amount, ARENA_REWARD_ITEM_MAX_AMOUNT));
        }
        
        /// <summary>
        /// Same steps as the main-currency version, applied to SubCurrency and the sub node and
        /// text.
        /// </summary>
        void ShowSubCurrencyInformation(IArenaRewardObtainViewModel arenaRewardObtainViewModel)
        {
            var subMainCurrency = arenaRewardObtainViewModel.SubCurrency;
            
            // サムネイルの生成
            CreateSubCurrencyThumbnail(subMainCurrency.ItemThumbnailViewModel);
            
            // アイテム情報テキストの表示
            _subCurrencyInformationText.text = String.Format(ITEM_INFORMATION_TEXT_FORMAT , Math.Min(subMainCurrency.Amount, ARENA_REWARD_ITEM_MAX_AMOUNT));
        }

        void CreateMainCurrencyThumbnail(ICommonItemThumbnailViewModel mainCurrencyThumbnail)
        {
            var thumbnail = Instantiate(_itemThumbnailView, _mainCurrencyThumbnailNode.transform, WORLD_POSITION_STAYS);
            thumbnail.Bind(mainCurrencyThumbnail);
        }

        void CreateSubCurrencyThumbnail(ICommonItemThumbnailViewModel subCurrencyThumbnail)
        {
            var thumbnail = Instantiate(_itemThumbnailView, _subCurrencyThumbnailNode.transform, WORLD_POSITION_STAYS);
            thumbnail.Bind(subCurrencyThumbnail);
        }
        
        public override IEnumerator Open()
        {
            // Activate first, because an Animator on an inactive object does not play, so the open
            // animation would not be seen.
            gameObject.SetActive(true);
            yield return _subPageAnimation.PlayAsync(SUBPAGE_POPUP_ANIMATION_OPEN);
        }
        
        public override IEnumerator Close()
        {
            // The close animation runs while the object is still visible; deactivation waits until
            // the yield returns.
            yield return _subPageAnimation.PlayAsync(SUBPAGE_POPUP_ANIMATION_CLOSE);
            gameObject.SetActive(false);
        }
    }   
}
