/*
 * Item variant of the lottery ticket result popup. It supplies the rarity test from ItemGrade, the
 * animator state names and SetResult. SetResult loads the item thumbnail into every result image,
 * sets the item name and picks the rare jingle. It has no grade icon or new badge.
 */
using System.Collections.Generic;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.SubPage.Gacha;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.LotteryTicket
{
    public class LotteryTicketGetItemView : LotteryTicketGetView
    {
        // アニメーショントリガー名
        private const string RESULT_NORMAL_ANIMATION_NAME = "TicketGetItem_ResultNormal";
        private const string RESULT_RARE_ANIMATION_NAME = "TicketGetItem_ResultRare";
        private const string WAITING_RESULT_ANIMATION_NAME = "TicketGetItem_Waiting";

        /// <summary>
        /// ItemGrade 5 or higher counts as rare.
        /// </summary>
        private const int ITEM_GRADE_RARE = 5;

        private const string POPUP_ANIMATION_OPEN = "TicketGetItem_Open";
        private const string POPUP_ANIMATION_CLOSE = "TicketGetItem_Close";

        // 表示内容
        [UnityEngine.SerializeField] private List<Image> _itemResultImage;
        [UnityEngine.SerializeField] private Text _itemNameText;

        protected override bool IsRare(GachaResult gachaResult)
        {
            return gachaResult.ItemGrade >= ITEM_GRADE_RARE;
        }

        protected override void SetResult(GachaResult result)
        {
            // One thumbnail load per image, each for the same ItemResourceID and each disposed
            // together with this component.
            _itemResultImage.ForEach(image =>
            {
                CommonItemThumnailLoader.Load(result.ItemResourceID)
                    .Subscribe(sprite =>
                    {
                        image.sprite = sprite;
                        image.gameObject.SetActive(true);
                    })
                    .AddTo(this);
            });
            _itemNameText.text = result.ItemName;

            // Looks up _resultRare by ItemGrade; grade 3 reads entry 3.
            _gachaResultRareJingle = _resultRare[result.ItemGrade];
        }

        /// <summary>
        /// These return this popup's fixed animator state names. The first one gives the rare
        /// result state.
        /// </summary>
        protected override string GetResultRateAnimationString()
        {
            return RESULT_RARE_ANIMATION_NAME;
        }

        protected override string GetResultNormalAnimationString()
        {
            return RESULT_NORMAL_ANIMATION_NAME;
        }

        protected override string GetResultWaitingAnimationString()
        {
            return WAITING_RESULT_ANIMATION_NAME;
        }

        protected override string GetPopupOpenAnimationString()
        {
            return POPUP_ANIMATION_OPEN;
        }

        protected override string GetPopupCloseAnimationString()
        {
            return POPUP_ANIMATION_CLOSE;
        }
    }
}
