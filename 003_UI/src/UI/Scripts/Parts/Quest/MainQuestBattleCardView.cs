/*
 * Fills a battle quest card from a Quest: its name, New and Clear icons, mission stars,
 * recommended element and AP cost. It also turns button clicks into a stream of the bound quest.
 * Bind stores the quest, its battle's recommended element and the interactable flag in fields,
 * then runs the Init steps, which read those fields. A non-interactable card keeps the New and
 * Clear icons hidden and its button disabled. The element icon loads asynchronously, and its
 * subscription is tied to this card.
 */
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Domains.Quest;
using Program.Scripts.Extensions;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Quest;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Quest
{
    /// <summary>
    /// メインクエスト：バトル
    /// </summary>
    public class MainQuestBattleCardView : MonoBehaviour, IQuestCardViewModel
    {
        [SerializeField]
        [Header("クエストタイトル")]
        private Text _numberText;

        [SerializeField]
        [Header("クリア画像")]
        private Image _clearImage;

        [SerializeField]
        [Header("NEW画像")]
        private Image _newImage;

        [SerializeField]
        [Header("ミッション達成アイコン画像のリスト")]
        private List<Image> _missionStarIcons;

        [SerializeField]
        [Header("有利属性Node")]
        private GameObject _manaNode;

        [SerializeField]
        [Header("有利属性画像")]
        private Image _manaIcon;

        [SerializeField]
        [Header("有利属性テキスト")]
        private Text _manaText;

        [SerializeField]
        [Header("消費APテキスト")]
        private Text _consumeApText;

        [SerializeField]
        [Header("メインクエストカード：バトル（クリック用）")]
        private Button _button;


        /// <summary>
        /// Null until Bind runs; the selector reads the _quest field at click time, so it emits
        /// whichever quest was bound most recently.
        /// </summary>
        public IObservable<Program.Scripts.Domains.Quest.Quest> OnClick { get; private set; }


        private Program.Scripts.Domains.Quest.Quest _quest;
        private Element _recommendedMana;
        private bool _isInteractable;

        public void Bind(Program.Scripts.Domains.Quest.Quest quest, bool isInteractable = true)
        {
            _quest = quest;
            _recommendedMana = quest.GetQuestBattle().RecommendedMana;
            _isInteractable = isInteractable;

            InitNumberText();
            InitNewIcon();
            InitClearIcon();
            InitMissionStarIcons();
            InitManaNode();
            InitConsumeApText();
            InitButton();
        }

        private void InitButton()
        {
            OnClick = _button.OnClickAsObservable().Select(_ => _quest);
            _button.interactable = _isInteractable;
        }

        private void InitNumberText()
        {
            _numberText.text = _quest.Name;
        }

        private void InitNewIcon()
        {
            // Both the object and the Image component are switched off first, so a rebind clears
            // any earlier icon; the new icon is loaded only for a new quest on an interactable
            // card.
            _newImage.gameObject.SetActive(false);
            _newImage.enabled = false;

            if (_quest.IsNew() && _isInteractable)
            {
                _newImage.LoadImage(CommonIconLoader.LoadNewIconImage(), gameObject);
            }
        }

        private void InitClearIcon()
        {
            _clearImage.gameObject.SetActive(false);
            _clearImage.enabled = false;
            if (_quest.IsCleared() && _isInteractable)
            {
                _clearImage.LoadImage(CommonIconLoader.LoadClearIconImage(), gameObject);
            }
        }

        private void InitMissionStarIcons()
        {
            // Pairs achievement i with star icon i. ElementAtOrDefault skips achievements beyond
            // the icon list and null slots, and icons past the achievement count are left as they
            // are. Example: with three icons and achievements [Achieved, any other type], icon 0
            // is enabled, icon 1 is disabled and icon 2 is left unchanged.
            var achievements = _quest.GetAcievements();
            for (var i = 0; i < achievements.Count; i++)
            {
                if (_missionStarIcons.ElementAtOrDefault(i) == null) continue;
                _missionStarIcons[i].enabled = achievements[i].AchieveType == MissionAchieveType.Achieved;
            }
        }

        private void InitManaNode()
        {
            // With no recommended element, the whole node is hidden and no icon is loaded.
            if (_recommendedMana == Element.None)
            {
                _manaNode.SetActive(false);
                return;
            }

            _manaNode.SetActive(true);
            _manaText.text = _recommendedMana.ToDisplayName();
            _manaText.color = _recommendedMana.ToColor();
            // The icon object is activated only when the sprite arrives, so it stays as it was if
            // the load never emits.
            CommonIconLoader.LoadManaIconImage(_recommendedMana)
                            .Subscribe(sprite =>
                            {
                                _manaIcon.gameObject.SetActive(true);
                                _manaIcon.sprite = sprite;
                            }).AddTo(this);
        }

        private void InitConsumeApText()
        {
            // The AP cost is shown exactly as the quest's ConsumeApAmount, with no formatting.
            _consumeApText.text = _quest.ConsumeApAmount.ToString();
        }
    }
}
