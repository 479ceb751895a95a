/*
 * Character variant of the lottery ticket result popup. It gives the base class a rarity test, the
 * animator state names and SetResult. SetResult fills in the character art, crown name, name,
 * grade icon and new badge, and picks the rare jingle. Each sprite arrives asynchronously, and its
 * image is switched on only when the load emits. The base class decides when these overrides are
 * called.
 */
using System.Collections.Generic;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.SubPage.Gacha;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.LotteryTicket
{
    public class LotteryTicketGetCharacterView : LotteryTicketGetView
    {
        // アニメーショントリガー名
        private const string RESULT_NORMAL_ANIMATION_NAME = "TicketGetChara_ResultNormal";
        private const string RESULT_RARE_ANIMATION_NAME = "TicketGetChara_ResultRare";
        private const string WAITING_RESULT_ANIMATION_NAME = "TicketGetChara_Waiting";

        /// <summary>
        /// Grades at or above this count as rare: grade 4 gives false, grade 5 and 6 give true.
        /// </summary>
        private const int CHARACTER_GRADE_RARE = 5;

        private const string POPUP_ANIMATION_OPEN = "TicketGetChara_Open";
        private const string POPUP_ANIMATION_CLOSE = "TicketGetChara_Close";

        // 表示内容
        [UnityEngine.SerializeField] private List<Image> _charaResultImage;
        [UnityEngine.SerializeField] private Image _charaNewIconImage;
        [UnityEngine.SerializeField] private Image _charaGradeImage;
        [UnityEngine.SerializeField] private Text _charaCrownNameText;
        [UnityEngine.SerializeField] private Text _charaNameText;

        protected override bool IsRare(GachaResult gachaResult)
        {
            return gachaResult.CharacterGrade >= CHARACTER_GRADE_RARE;
        }

        protected override void SetResult(GachaResult result)
        {
            // One whole-character load is shared by every image in _charaResultImage, and each
            // image gets the same sprite.
            MyPageCharacterImageLoader.LoadWholeCharacter(result.Character.ResourceID.Value)
                .Subscribe(sprite =>
                {
                    _charaResultImage.ForEach(image =>
                    {
                        image.sprite = sprite;
                        image.gameObject.SetActive(true);
                    });
                })
                .AddTo(this);

            _charaCrownNameText.text = result.CrownName;
            _charaNameText.text = result.CharacterName;

            CommonGradeImageLoader.LoadGradeIconWithoutBG(result.CharacterGrade)
                .Subscribe(sprite =>
                {
                    _charaGradeImage.sprite = sprite;
                    _charaGradeImage.gameObject.SetActive(true);
                })
                .AddTo(this);

            // The new badge is loaded and shown only when IsNewCharacter is set.
            if (result.IsNewCharacter)
            {
                CommonIconLoader.LoadNewIconImage()
                    .Subscribe(sprite =>
                    {
                        _charaNewIconImage.sprite = sprite;
                        _charaNewIconImage.gameObject.SetActive(true);
                    });
            }
            
            // Looks up _resultRare by the character grade, so it needs an entry for every grade a
            // result can have. Grade 5 reads entry 5.
            _gachaResultRareJingle = _resultRare[result.CharacterGrade];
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
