/*
 * Fills a story quest card from a Quest: its name, the title of the scenario returned by
 * GetScenario, New and Clear icons, and a click stream of the bound quest. Bind stores the quest,
 * its scenario and the interactable flag before running the Init steps that read them, and OnClick
 * is null until then. A non-interactable card shows neither icon and has its button disabled.
 */
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Quest;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Quest
{
    /// <summary>
    /// メインクエスト：ストーリー
    /// </summary>
    public class MainQuestStoryCardView : MonoBehaviour, IQuestCardViewModel
    {
        [SerializeField]
        [Header("クエストタイトル")]
        private Text _numberText;

        [SerializeField]
        [Header("ストーリータイトル")]
        private Text _titleText;

        [SerializeField]
        [Header("クリアアイコン画像")]
        private Image _clearImage;

        [SerializeField]
        [Header("NEWアイコン")]
        private Image _newImage;

        [SerializeField]
        [Header("メインクエストカード：ストーリー（クリック用）")]
        private Button _button;

        public IObservable<Program.Scripts.Domains.Quest.Quest> OnClick { get; private set; }

        private Program.Scripts.Domains.Quest.Quest _quest;
        private Program.Scripts.Domains.Episode.Scenario.Scenario _scenario;
        private bool _isInteractable;

        public void Bind(Program.Scripts.Domains.Quest.Quest quest, bool isInteractable = true)
        {
            _quest = quest;
            _scenario = _quest.GetScenario();
            _isInteractable = isInteractable;

            InitNumberText();
            InitTitleText();
            InitNewIcon();
            InitClearIcon();
            InitButton();
        }

        private void InitButton()
        {
            // The selector reads _quest when clicked, so it yields the most recently bound quest.
            OnClick = _button.OnClickAsObservable().Select(_ => _quest);
            _button.interactable = _isInteractable;
        }

        private void InitNumberText()
        {
            _numberText.text = _quest.Name;
        }

        private void InitTitleText()
        {
            _titleText.text = _scenario.Title;
        }

        private void InitNewIcon()
        {
            _newImage.gameObject.SetActive(false);
            _newImage.enabled = false;
            // Unlike the battle card, the New icon also requires the quest to be uncleared, so a
            // cleared quest never shows New and Clear together.
            if (_quest.IsNew() && _isInteractable && !_quest.IsCleared())
            {
                _newImage.LoadImage(CommonIconLoader.LoadNewIconImage(), gameObject);
            }
        }

        private void InitClearIcon()
        {
            // Hidden first so a rebind clears any earlier icon; the clear icon is loaded only for
            // a cleared quest on an interactable card.
            _clearImage.gameObject.SetActive(false);
            _clearImage.enabled = false;
            if (_quest.IsCleared() && _isInteractable)
            {
                _clearImage.LoadImage(CommonIconLoader.LoadClearIconImage(), gameObject);
            }
        }
    }
}
