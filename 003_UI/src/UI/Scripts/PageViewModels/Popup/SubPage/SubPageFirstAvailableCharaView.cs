/*
 * A popup that introduces newly obtained characters one at a time from a queue. Each character can
 * have several message pages, and each page plays its own voice line. A click while text is still
 * typing skips the typing. A click after typing ends moves to the next page, or to the next
 * character once the pages run out. The popup closes through PopupController when the queue is
 * empty. Bind must be called with a non-empty list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Program.Scripts.Domains.Character;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UI.Scripts.Voice;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.PageViewModels.Popup.SubPage
{
    using Common = UI.Scripts.Common;
    [RequireComponent(typeof(ObservablePointerClickTrigger))]
    public class SubPageFirstAvailableCharaView : Parts.Popup
    {
        [SerializeField, Tooltip("GameObjectが持っているAnimator")]
        private Animator _animator;

        [SerializeField, Tooltip("キャラクター立ち絵を表示させるImage")]
        private Image _characterImage;

        [SerializeField, Tooltip("世界アイコン表示させるImage")]
        private Image _worldIconImage;

        [SerializeField, Tooltip("ユニットタイプアイコンを表示させるImage")]
        private Image _unitTypeIconImage;

        [SerializeField, Tooltip("グレードアイコンを表示するImage")]
        private Image _gradeIconImage;

        [SerializeField, Tooltip("冠名を表示させるテキスト")]
        private Text _crownNameText;

        [SerializeField, Tooltip("キャラクターの名前を表示させるテキスト")]
        private Text _characterNameText;

        [SerializeField, Tooltip("Window内のキャラクター名テキスト")]
        private Text _characterNameTextInWindow;

        [SerializeField, Tooltip("Windowに表示するメッセージテキスト")]
        private Text _messageText;

        [SerializeField, Tooltip("メッセージの表示を管理するクラス")]
        private TextTyping _textTyping;

        [SerializeField, Tooltip("クリック反応をするためのトリガー")]
        private ObservablePointerClickTrigger _clickTrigger;

        private const string PAGE_IN_ANIMATION_STATE = "FirstAvailableChara_PageIn";
        private const string WAITING_ANIMATION_STATE = "FirstAvailableChara_Waiting";
        private const string PRELOAD_ANIMATION_STATE = "FirstAvailableChara_PreLoad";

        /// <summary>
        /// Character whose pages are being shown, and the zero-based index of the page on screen.
        /// </summary>
        private ICharacterInformation _nowCharacterInformation;
        private int _nowCharacterInformationPage;

        public void Bind(List<ICharacterInformation> list)
        {
            
            if (list.Count == 0)
            {
                throw new InvalidOperationException("初入手キャラクターのListの中身が空です");
            }
            // The queue copies the list's elements, so dequeuing leaves the caller's list
            // unchanged.
            var copyQueue = new Queue<ICharacterInformation>(list);

            // The first character is shown as soon as Bind runs, before any click.
            ShowNextCharacterIfNeeded(copyQueue);

            // The two subscriptions are split by the typing state read at click time: one skips
            // the typing, the other moves forward.
            _clickTrigger.OnPointerClickAsObservable()
                .Where(_ => _textTyping.EndTyping == false)
                .Subscribe(_ =>
                {
                    SkipText();
                })
                .AddTo(this);

            _clickTrigger.OnPointerClickAsObservable()
                .Where(_ => _textTyping.EndTyping == true)
                .Subscribe(_ =>
                {
                    if (ShowNextPageIfNeeded() == false)
                    {
                        ShowNextCharacterIfNeeded(copyQueue);
                    }
                })
                .AddTo(this);
        }

        private void SkipText()
        {
            _animator.Play(WAITING_ANIMATION_STATE);
            _textTyping.Skip();
        }

        private bool ShowNextPageIfNeeded()
        {
            // The page index is raised before the checks. Example: with three messages, page 2
            // becomes 3 and returns false, so the caller moves to the next character.
            _nowCharacterInformationPage += 1;

            if (_nowCharacterInformation == null)
            {
                return false;
            }

            if (_nowCharacterInformation.MessageText.Count <= _nowCharacterInformationPage)
            {
                return false;
            }

            SetView(_nowCharacterInformation, _nowCharacterInformationPage);

            return true;
        }

        private void ShowNextCharacterIfNeeded(Queue<ICharacterInformation> copyQueue)
        {
            if (copyQueue.Count <= 0)
            {
                // An empty queue closes the popup instead of showing anything.
                PopupController.Instance.CloseStartAsCoroutine();
                return;
            }

            _animator.Play(PRELOAD_ANIMATION_STATE);
            // The page index is reset before SetView, so every character starts at its first
            // message.
            _nowCharacterInformationPage = 0;
            _nowCharacterInformation = copyQueue.Dequeue();

            SetView(_nowCharacterInformation, _nowCharacterInformationPage);
            Sound.SoundPlayer.Instance.PlayJingle(Sound.JingleType.GachaAppearance);
            // The animator is set to the preload state first, then the page-in animation runs as a
            // coroutine.
            StartCoroutine(FadeInCharacter());
        }

        private void SetView(ICharacterInformation character, int page)
        {
            _crownNameText.text = character.CrownName;
            _characterNameText.text = character.Name;
            _characterNameTextInWindow.text = character.Name;
            _messageText.text = character.MessageText[page];
            _textTyping.SetText();

            LoadImages(character);
            // Voice indexes are one-based here: page 0 plays voice 1.
            LoadCharacterVoice(character.ResourceId, page + 1);
        }

        private void LoadImages(ICharacterInformation character)
        {
            LoadCharacterImage(character.ResourceId, 0);
            LoadGradeImage(character.Grade);
            LoadWorldIconImage(character.WorldId);
            LoadUnitTypeImage(character.CharacterType);
        }

        private void LoadCharacterImage(string resourceID, int diff)
        {
            Common.AssetBundle.CharacterImageLoader.Load(resourceID).Subscribe(
                sprite =>
                {
                    _characterImage.sprite = sprite;
                    _characterImage.gameObject.SetActive(true);
                }
            );
        }

        private void LoadWorldIconImage(int worldId)
        {
            WorldType worldType;
            // World id 1 maps to Neoland and 2 to Mystrea. Any other id logs a warning and falls
            // back to Neoland.
            switch (worldId)
            {
                case 1:
                    worldType = WorldType.Neoland;
                    break;
                case 2:
                    worldType = WorldType.Mystrea;
                    break;
                default:
                    UnityEngine.Debug.LogWarning("出身世界の設定が不正です worldId = " + worldId);
                    worldType = WorldType.Neoland;
                    break;
            }
            Common.AssetBundle.CommonIconLoader.LoadWorldIconImage(worldType).Subscribe(
                sprite =>
                {
                    _worldIconImage.sprite = sprite;
                    _worldIconImage.gameObject.SetActive(true);
                }
            ).AddTo(this);
        }

        private void LoadGradeImage(int grade)
        {
            Common.AssetBundle.CommonGradeImageLoader.LoadGradeIconWithoutBG(grade)
                .Subscribe(
                    sprite =>
                    {
                        _gradeIconImage.sprite = sprite;
                        _gradeIconImage.gameObject.SetActive(true);
                    }
                )
                .AddTo(this);
        }

        private void LoadUnitTypeImage(CharacterType type)
        {
            Common.AssetBundle.CommonIconLoader.LoadUnitTypeIconImage(type)
                .Subscribe(
                    sprite =>
                    {
                        _unitTypeIconImage.sprite = sprite;
                        _unitTypeIconImage.gameObject.SetActive(true);
                    }
                )
                .AddTo(this);
        }

        private void LoadCharacterVoice(string characterGroupResourceID, int index)
        {
            CharaVoicePlayer.PlayVoice(CharaVoiceType.Gacha, characterGroupResourceID, index);
        }

        public override IEnumerator Open()
        {
            // Opening plays the same page-in animation used for each new character.
            yield return StartCoroutine(FadeInCharacter());
        }

        IEnumerator FadeInCharacter()
        {
            yield return _animator.PlayAsync(PAGE_IN_ANIMATION_STATE);
        }

        public override IEnumerator Close()
        {
            // Waits one frame, then hides the popup, with no close animation.
            yield return null;
            gameObject.SetActive(false);
        }
    }
}
