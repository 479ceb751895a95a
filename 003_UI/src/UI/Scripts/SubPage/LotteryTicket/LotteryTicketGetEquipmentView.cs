/*
 * Equipment variant of the lottery ticket result popup. It supplies the rarity test from
 * EquipGrade, the animator state names and SetResult. SetResult loads the equipment art into every
 * result image and sets the name, grade icon and new badge, then picks the rare jingle. Images
 * stay as they were until their sprite load emits, and then they are switched on.
 */
using System.Collections.Generic;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.SubPage.Gacha;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.LotteryTicket
{
    public class LotteryTicketGetEquipmentView : LotteryTicketGetView
    {
        // アニメーショントリガー名
        private const string RESULT_NORMAL_ANIMATION_NAME = "TicketGetEquip_ResultNormal";
        private const string RESULT_RARE_ANIMATION_NAME = "TicketGetEquip_ResultRare";
        private const string WAITING_RESULT_ANIMATION_NAME = "TicketGetEquip_Waiting";

        /// <summary>
        /// EquipGrade 5 or higher is rare; grade 4 is not.
        /// </summary>
        private const int EQUIPMENT_GRADE_RARE = 5;

        private const string POPUP_ANIMATION_OPEN = "TicketGetEquip_Open";
        private const string POPUP_ANIMATION_CLOSE = "TicketGetEquip_Close";

        // 表示内容
        [UnityEngine.SerializeField] private List<Image> _equipResultImage;
        [UnityEngine.SerializeField] private Image _equipNewIconImage;
        [UnityEngine.SerializeField] private Image _equipGradeImage;
        [UnityEngine.SerializeField] private Text _equipNameText;

        protected override bool IsRare(GachaResult gachaResult)
        {
            return gachaResult.EquipGrade >= EQUIPMENT_GRADE_RARE;
        }

        protected override void SetResult(GachaResult result)
        {
            // Each image starts its own load of the same EquipmentResourceID, so two images mean
            // two loader calls.
            _equipResultImage.ForEach(image =>
            {
                PageInnerEquipmentImageLoader.Load(result.EquipmentResourceID)
                    .Subscribe(sprite =>
                    {
                        image.sprite = sprite;
                        image.gameObject.SetActive(true);
                    })
                    .AddTo(this);
            });
            _equipNameText.text = result.EquipmentName;

            CommonGradeImageLoader.LoadGradeIconWithoutBG(result.EquipGrade)
                .Subscribe(sprite =>
                {
                    _equipGradeImage.sprite = sprite;
                    _equipGradeImage.gameObject.SetActive(true);
                })
                .AddTo(this);

            // The new flag is read from result.Equipment, and the badge is loaded only when it is
            // set.
            if (result.Equipment.IsNew)
            {
                CommonIconLoader.LoadNewIconImage()
                    .Subscribe(sprite =>
                    {
                        _equipNewIconImage.sprite = sprite;
                        _equipNewIconImage.gameObject.SetActive(true);
                    });
            }

            // Looks up _resultRare by EquipGrade, so every grade that can appear needs an entry
            // there.
            _gachaResultRareJingle = _resultRare[result.EquipGrade];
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
