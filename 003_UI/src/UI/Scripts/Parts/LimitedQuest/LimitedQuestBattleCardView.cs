/*
 * Displays one limited-quest battle as a card and starts that battle when tapped. Bind stores the
 * quest and its battle data, then sets the new, clear and achievement icons, the recommended
 * element, the title and the AP cost. A click plays a sound and checks AP: a cost above the
 * maximum shows a popup, a cost above current AP opens the shortage transition, and otherwise a
 * coroutine opens party selection behind a loading overlay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Battle;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UI.Scripts.Utils;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Quest;
using Program.Scripts.Domains.World.Chapter;
using Program.Scripts.Extensions;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using BattleStage.Scripts.Domain.BattleUnit;

namespace UI.Scripts.Parts.LimitedQuest
{
    using Quest = Program.Scripts.Domains.Quest.Quest;
    public class LimitedQuestBattleCardView : MonoBehaviour
    {
        [SerializeField, Header("リミテッドクエストタイトル")]
        private Text _limitedQuestTitle;

        [SerializeField, Header("必要AP")]
        private Text _consumptionAp;

        [SerializeField, Header("有利属性Node")]
        private GameObject _manaGroupNode;

        [SerializeField, Header("有利属性画像")]
        private Image _manaIconImage;

        [SerializeField, Header("有利属性")]
        private Text _manaText;

        [SerializeField, Header("NEWアイコン画像")]
        private Image _newIconImage;

        [SerializeField, Header("クリアアイコン画像")]
        private Image _clearIconImage;

        [SerializeField, Header("クエストアチーブ達成アイコン画像のリスト")]
        private List<Image> _missionStarIconImages;

        [SerializeField, Header("ボタン")]
        private Button _button;

        public IObservable<Quest> OnClick { get; private set; }

        private const string CLEAR_ICON_RESOURCE_ID = "Othe0011";
        private const int AP_LIMIT_POPUP_ID = 27;

        private Quest _quest;

        private Program.Scripts.Domains.Quest.QuestBattle.QuestBattle _questBattle;

        private const string QUEST_COMPLETE_CAPTION_FORMAT = "第{0}章　{1}　難易度{2}";
        private const string PARTY_SELECT_CAPTION_FORMAT = "{0}章　{1}";

        public void Bind(Quest quest, ListableChapter listableChapter)
        {
            _quest = quest;
            _questBattle = _quest.GetQuestBattle();

            InitNewIconImage();
            InitClearIconImage();
            InitQuestAchieveIconImage();

            InitRecommendMana();

            _limitedQuestTitle.text = _quest.Name;
            _consumptionAp.text = _quest.ConsumeApAmount.ToString();

            _button.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                    CheckMainQuestErrorPopup(quest, listableChapter);
                })
                .AddTo(this);
        }

        private void InitNewIconImage()
        {
            // The sprite is applied whenever the load emits, while visibility follows IsNew right
            // away.
            CommonIconLoader.LoadNewIconImage()
                .Subscribe(sprite =>
                {
                    _newIconImage.sprite = sprite;
                })
                .AddTo(this);
            _newIconImage.gameObject.SetActive(_quest.IsNew());
        }

        /// <summary>
        /// Follows the same pattern as the new icon, loading the clear sprite by resource ID and
        /// showing it only when the quest is cleared.
        /// </summary>
        private void InitClearIconImage()
        {
            CommonIconLoader.LoadOtherIconImage(CLEAR_ICON_RESOURCE_ID)
                .Subscribe(sprite =>
                {
                    _clearIconImage.sprite = sprite;
                })
                .AddTo(this);
            _clearIconImage.gameObject.SetActive(_quest.IsCleared());
        }

        /// <summary>
        /// Pairs achievement i with star image i. Achievements beyond the end of the list are
        /// skipped through ElementAtOrDefault, and stars beyond the achievement count are left as
        /// they were. A star is enabled for any achieve type except NotAchieved.
        /// </summary>
        private void InitQuestAchieveIconImage()
        {
            var achievements = _quest.GetAcievements();
            for (var i = 0; i < achievements.Count; i++)
            {
                if (_missionStarIconImages.ElementAtOrDefault(i) == null)
                {
                    continue;
                }
                
                _missionStarIconImages[i].enabled = achievements[i].AchieveType != UIEnum.MissionAchieveType.NotAchieved;
            }
        }

        private void InitRecommendMana()
        {
            // Element.None means there is no recommendation, so the whole group is hidden and no
            // icon is loaded.
            if (_questBattle.RecommendedMana == Element.None)
            {
                _manaGroupNode.SetActive(false);
                return;
            }
        
            _manaGroupNode.SetActive(true);
            _manaText.text = _questBattle.RecommendedMana.ToDisplayName();
            _manaText.color = _questBattle.RecommendedMana.ToColor();
            CommonIconLoader.LoadManaIconImage(_questBattle.RecommendedMana)
                .Subscribe(sprite =>
                {
                    // The icon object is activated only once its sprite has loaded.
                    _manaIconImage.gameObject.SetActive(true);
                    _manaIconImage.sprite = sprite;
                })
                .AddTo(this);
        }
        
        private void CheckMainQuestErrorPopup(Quest quest, ListableChapter listableChapter)
        {
            // The maximum-AP check comes first, so a quest costing more than the cap always gets
            // the limit popup, never the shortage screen. With a max of 100 and a current AP of
            // 30, a cost of 120 shows the popup, 40 opens the shortage transition, and 25 goes to
            // party selection.
            if (quest.ConsumeApAmount > ConsumablePointData.Instance.ApModel.Value.MaxAP)
            {
                PopupController.Instance.ObservableCommonPopupSelectButton(AP_LIMIT_POPUP_ID)
                    .Subscribe(type =>
                    {
                        // Any selected button type closes the popup.
                        PopupController.Instance.CloseStartAsCoroutine();
                    });
            }
            else if (ConsumablePointData.Instance.ApModel.Value.AP < quest.ConsumeApAmount)
            {
                var apShortageTransition = PopupController.Instance.GetTransition<ApShortageTransition>();
                apShortageTransition.Bind(quest.ConsumeApAmount);
                SingletonMonoBehaviour<TransitionController>.Instance.Transition(apShortageTransition);
            }
            else
            {
                StartCoroutine(ShowSelectPartySubPage(listableChapter, quest));
            }
        }

        /// <summary>
        /// After the popup sequence completes, any error it reported through the callback is
        /// logged, and then the loading overlay started at the top is ended.
        /// </summary>
        private IEnumerator ShowSelectPartySubPage(ListableChapter listableChapter, Quest quest)
        {
            var loadingObject = LoadingShortTransition.StartLoading();
            Exception error = null;

            // Party selection receives the chapter, the quest, and two captions built from them.
            var transitObject = new PveBattleTransitObject
            {
                Chapter = listableChapter,
                Quest = quest,
                
                QuestCaptionOnComplete = MakeQuestCaption(listableChapter,quest),

                CaptionOnPartySelect = MakeChapterCaption(listableChapter)
            };

            var transition = PopupController.Instance.GetTransition<SelectPartyTransition>();
            transition.Bind(transitObject);

            yield return PopupController.Instance.OpenPopup(transition).ToSafeEnumerator(ex =>
            {
                error = ex;
            });

            if (error != null)
            {
                Debug.LogException(error);
            }

            LoadingShortTransition.EndLoading(loadingObject);
        }

        /// <summary>
        /// Fills the format with the chapter number, the quest name and the difficulty's display
        /// name.
        /// </summary>
        private string MakeQuestCaption(ListableChapter listableChapter, Quest quest )
        {
            var chapterNumber = listableChapter.Number;

            return string.Format(QUEST_COMPLETE_CAPTION_FORMAT, chapterNumber, quest.Name,  quest.Difficulity.ToDisplayName());
        }

        /// <summary>
        /// Fills the format with the chapter number and title.
        /// </summary>
        private string MakeChapterCaption(ListableChapter listableChapter)
        {
            var chapterNumber = listableChapter.Number;
            return string.Format(PARTY_SELECT_CAPTION_FORMAT, chapterNumber, listableChapter.Title);
        }
    }
}
