/*
 * Displays one special quest card. Bind sets the fixed parts once: the background by quest mana,
 * name, AP cost, new and clear badges, mission stars and recommended element. It then subscribes
 * to the view model's streams for the live parts. Limit and open state toggle the finished-today,
 * not-opened, time-to-release and remaining-time nodes, and two time streams feed countdown text.
 * Icons load asynchronously and appear only when a sprite arrives. Release and card clicks go to
 * the view model, and every subscription is disposed with this GameObject.
 */
using System;
using System.Linq;
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Domains.Quest;
using Program.Scripts.Domains.Quest.QuestBattle;
using Program.Scripts.Extensions;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Quest;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Quest
{
    public class SpecialQuestCardView : MonoBehaviour
    {
        [SerializeField]
        [Header("SPクエスト名")]
        private Text _numberText;

        [SerializeField]
        [Header("クリア画像")]
        private Image _clearImage;

        [SerializeField]
        [Header("New画像")]
        private Image _newImage;

        [SerializeField]
        [Header("ミッションクリア画像リスト")]
        private System.Collections.Generic.List<Image> _missionStarIcons;

        [SerializeField]
        [Header("未解放グループNode")]
        private GameObject _notOpenedGroupNode;

        [SerializeField]
        [Header("本日終了グループNode")]
        private GameObject _todayTerminationGroupNode;

        [SerializeField]
        [Header("クエスト解放アイテム（ダンジョンキー）アイコン")]
        private Image _dungeonKeyIconImage;

        [SerializeField]
        [Header("クエスト解放アイテム（ダンジョンキー）アイコンの陰")]
        private Image _dungeonKeyIconShadowImage;

        [SerializeField]
        [Header("開放ボタン")]
        private Button _openQuestButton;

        [SerializeField]
        [Header("開放までの時間グループNode")]
        private GameObject _releasingTimeNode;

        [SerializeField]
        [Header("開放までの時間テキスト")]
        private Text _releasingTimeText;

        [SerializeField]
        [Header("消費APNode")]
        private GameObject _consumeApNode;

        [SerializeField]
        [Header("消費APテキスト")]
        private Text _consumeApText;

        [SerializeField]
        [Header("有利属性Node")]
        private GameObject _recommendManaNode;

        [SerializeField]
        [Header("有利属性テキスト")]
        private Text _recommendedText;

        [SerializeField]
        [Header("有利属性アイコン")]
        private Image _manaIcon;

        [SerializeField]
        [Header("開放残り時間グループNode")]
        private GameObject _releasingRemainingTimeNode;

        [SerializeField]
        [Header("開放残り時間テキスト")]
        private Text _releasingRemainingTimeText;

        [SerializeField]
        [Header("背景")]
        private Image _backgroundImage;

        [SerializeField]
        [Header("クエスト選択ボタン")]
        private Button _button;

        private Program.Scripts.Domains.Quest.Quest _quest;
        private QuestBattle _questBattle;
        /// <summary>
        /// Latest value from IsOpen; it gates release-button clicks.
        /// </summary>
        private bool _isOpen;
        /// <summary>
        /// Latest value from ReachedLimitCount, read by the IsOpen handler.
        /// </summary>
        private bool _reachedLimitCount;

        public void Bind(ISpecialQuestCardViewModel viewModel)
        {
            // Both fields must be set before the Init calls below, which read them.
            _quest = viewModel.Quest;
            _questBattle = viewModel.Quest.GetQuestBattle();
            InitQuestCard();
            InitMissionStarIcons();
            InitReccomendElement();

            // 本日の挑戦回数が上限に達しているか
            viewModel.ReachedLimitCount
                .Subscribe(reachedLimitCount =>
                {
                    // Stored because the IsOpen handler reads it. This subscription is made first,
                    // so a value it emits at once is already stored when IsOpen's first value
                    // arrives.
                    _reachedLimitCount = reachedLimitCount;
                    _todayTerminationGroupNode.SetActive(_reachedLimitCount);
                })
                .AddTo(this);

            // オープン状態か
            viewModel.IsOpen
                .Subscribe(isOpen =>
                {
                    _isOpen = isOpen;
                    // A closed quest under the limit shows the not-opened cover. A closed quest
                    // that is not always closed shows time until release, and an open quest that
                    // is not always open shows remaining time. For example, a closed quest at its
                    // daily limit shows the finished-today node and the release time, but no
                    // cover.
                    _notOpenedGroupNode.SetActive(!isOpen && !_reachedLimitCount);
                    _releasingTimeNode.SetActive(!viewModel.IsAlwaysClose && !isOpen);
                    _releasingRemainingTimeNode.SetActive(!viewModel.IsAlwaysOpen && isOpen);
                })
                .AddTo(this);

            // クエスト開放アイテム（ダンジョンキー）アイコン
            if (viewModel.KeyType != Program.Scripts.Domains.Item.QuestOpenItem.KeyType.None)
            {
                // Only quests with a key type load a key icon. On a load error the key icon is set
                // inactive.
                CommonItemThumnailLoader.LoadDungenKey(viewModel.KeyType)
                    .Subscribe(
                        sprite =>
                        {
                            _dungeonKeyIconImage.sprite = sprite;
                            _dungeonKeyIconImage.gameObject.SetActive(true);
                            _dungeonKeyIconShadowImage.sprite = sprite;
                            _dungeonKeyIconShadowImage.gameObject.SetActive(true);
                        },
                        ex => { _dungeonKeyIconImage.gameObject.SetActive(false); })
                    .AddTo(this);
            }

            // Clicks while the quest is open are dropped, so release is requested only for a
            // closed quest.
            _openQuestButton.OnClickAsObservable()
                .Where(_ => !_isOpen)
                .Subscribe(_ => { viewModel.OnClickReleaseButton(); })
                .AddTo(this);

            // Card clicks are forwarded whatever the open or limit state.
            _button.OnClickAsObservable()
                .Subscribe(_ => { viewModel.OnClickCard(); })
                .AddTo(this);
            
            SetLimitText(viewModel);
        }

        private void SetLimitText(ISpecialQuestCardViewModel viewModel)
        {
            // Without a time limit, neither countdown text is subscribed and both texts are left
            // unchanged here.
            if (viewModel.HasLimitedTime)
            {
                viewModel.RemainExpireTime
                    .Subscribe(x =>
                    {
                        _releasingRemainingTimeText.text = FormatRemainingTime(x);
                    })
                    .AddTo(this);
                
                viewModel.RemainStartTime
                    .Subscribe(x =>
                    {
                        _releasingTimeText.text = FormatRemainingTime(x);
                    })
                    .AddTo(this);
            }
        }

        private bool IsDisplayElementByQuestMana(QuestMana element)
        {
            // Only the five colour manas count as a displayable element. None and the stat-type
            // values return false, and any other value throws.
            switch (element)
            {
                case QuestMana.RED:
                case QuestMana.BLUE:
                case QuestMana.GREEN:
                case QuestMana.WHITE:
                case QuestMana.BLACK:
                    return true;
                case QuestMana.None:
                case QuestMana.NORMAL:
                case QuestMana.HP:
                case QuestMana.ATTACK:
                case QuestMana.DEFENSE:
                case QuestMana.AGILITY:
                case QuestMana.GOLD:
                    return false;
                default:
                    throw new System.ComponentModel.InvalidEnumArgumentException();
            }
        }

        // クエストカードを初期化する
        private void InitQuestCard()
        {
            SpecialQuestCardBaseLoader.LoadQuestCardBase(_questBattle.QuestMana)
                .Subscribe(sprite => { SetSpriteToImage(_backgroundImage, sprite); })
                .AddTo(this);

            _numberText.text = _quest.Name;
            _consumeApText.text = _quest.ConsumeApAmount.ToString();

            InitNewIcon();
            InitClearIcon();
        }

        // NEWアイコンを初期化する
        private void InitNewIcon()
        {
            // Hidden on both the GameObject and the component, so a quest that is not new never
            // shows the badge. SetSpriteToImage turns both back on once the sprite loads.
            _newImage.gameObject.SetActive(false);
            _newImage.enabled = false;

            var isNew = _quest.IsNew();
            if (isNew)
            {
                CommonIconLoader.LoadNewIconImage()
                    .Subscribe(sprite => { SetSpriteToImage(_newImage, sprite); })
                    .AddTo(this);
            }
        }

        // クリアアイコンを初期化する
        private void InitClearIcon()
        {
            _clearImage.gameObject.SetActive(false);
            _clearImage.enabled = false;

            if (_quest.IsCleared())
            {
                CommonIconLoader.LoadClearIconImage()
                    .Subscribe(sprite => { SetSpriteToImage(_clearImage, sprite); })
                    .AddTo(this);
            }
        }

        // 実績アイコンを初期化する
        private void InitMissionStarIcons()
        {
            var achievements = _quest.GetAcievements();
            // Pairs each star icon with its index, capped at the achievement count. With 3 icons
            // and 2 achievements, only the first two icons are set and the third keeps its current
            // state. Achievements beyond the icon count are ignored.
            var images = _missionStarIcons
                .Take(achievements.Count)
                .Select((value, i) => new {value, i});

            foreach (var element in images)
            {
                var isAchieved = achievements[element.i].AchieveType == MissionAchieveType.Achieved;
                element.value.gameObject.SetActive(isAchieved);
            }
        }

        // 属性アイコンとテキストを初期化する
        private void InitReccomendElement()
        {
            if (!IsDisplayElementByQuestMana(_questBattle.QuestMana))
            {
                // With no displayable element, the element node is hidden and the AP node is moved
                // to an anchored y of 39.
                _recommendManaNode.SetActive(false);
                var rect = _consumeApNode.GetComponent<RectTransform>().anchoredPosition;
                rect.y = 39;
                _consumeApNode.GetComponent<RectTransform>().anchoredPosition = rect;
                return;
            }

            _recommendManaNode.SetActive(true);
            // The check above uses the quest's mana, but the icon, label and colour come from
            // RecommendedMana.
            CommonIconLoader.LoadManaIconImage(_questBattle.RecommendedMana)
                .Subscribe(sprite => { SetSpriteToImage(_manaIcon, sprite); })
                .AddTo(this);
            _recommendedText.text = _questBattle.RecommendedMana.ToDisplayName();
            _recommendedText.color = _questBattle.RecommendedMana.ToColor();
        }

        private string FormatRemainingTime(TimeSpan timeSpan)
        {
            // Shows the largest nonzero unit with the next one: 1 day 2 hours 30 minutes 15
            // seconds gives 1日2時間30分 with seconds dropped, and 45 seconds gives 45秒. A zero or
            // negative span gives an empty string, since all its components are then zero or
            // below.
            if (timeSpan.Days > 0)
            {
                return $"{timeSpan.Days}日{timeSpan.Hours}時間{timeSpan.Minutes}分";
            }

            if (timeSpan.Hours > 0)
            {
                return $"{timeSpan.Hours}時間{timeSpan.Minutes}分";
            }

            if (timeSpan.Minutes > 0)
            {
                return $"{timeSpan.Minutes}分{timeSpan.Seconds}秒";
            }

            if (timeSpan.Seconds > 0)
            {
                return $"{timeSpan.Seconds}秒";
            }

            return string.Empty;
        }

        // Image Component に Sprite をセットし、表示する
        private void SetSpriteToImage(Image image, Sprite sprite)
        {
            // Enables both the GameObject and the Image component, undoing the double hide in
            // InitNewIcon and InitClearIcon.
            image.sprite = sprite;
            image.gameObject.SetActive(true);
            image.enabled = true;
        }
    }
}
