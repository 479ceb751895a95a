/*
 * Shows a character portrait built from a body image, a copy of it used for fades, and a face
 * overlay, and plays its animations through the Animator. Loading a character or a talk also
 * writes the character ID and face ID to PlayerPrefs. UpdateView changes the face and plays the
 * talk's voice, first asking for the woman voice asset and, if that load fails, the man voice
 * asset. The voice load goes through a SerialDisposable, so a new talk disposes of the voice load
 * still pending from the previous one.
 */
using System;
using System.Collections;
using Program.Scripts.Domains;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Sound;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

namespace UI.Scripts.Parts.MyPage
{
    internal class MyPageCharacterNodeView : MonoBehaviour
    {
        [SerializeField] private Image _characterBaseImage;
        [SerializeField] private Image _characterFace;
        [SerializeField] private Image _characterFadeImage;
        [SerializeField] private Animator _animator;

        private MyPageCharacterModel _myPageCharacterModel;

        private bool _isPlayingAnimation;

        /// <summary>
        /// Keeps only the latest voice load; setting Disposable disposes of the earlier one.
        /// </summary>
        private SerialDisposable _voiceDownloadSubscription;

        private const string MY_PAGE_CHARACTER = "MyPageCharacterModel";
        private const string FACE_ID = "FaceId";
        private string _myPageCharacter;

        private int _faceId;

        public bool IsPlayingAnimation => _isPlayingAnimation;

        private const int DEFAULT_FACE_ID = 5;

        private void Awake()
        {
            _voiceDownloadSubscription = new SerialDisposable();
            _voiceDownloadSubscription.AddTo(this);

            // Body and face stay hidden until their sprites arrive.
            _characterBaseImage.gameObject.SetActive(false);
            _characterFace.gameObject.SetActive(false);
        }

        private void LoadAndSetCharacterImage()
        {
            _faceId = DEFAULT_FACE_ID;

            // Reads the character ID stored last time; InitView compares it with the new model
            // after this runs.
            _myPageCharacter = PlayerPrefs.GetString(MY_PAGE_CHARACTER);

            MyPageCharacterImageLoader.LoadWholeCharacter(_myPageCharacterModel.CharacterResourceID).Subscribe(
                sprite =>
                {
                    _characterBaseImage.sprite = sprite;
                    _characterBaseImage.gameObject.SetActive(true);
                    _characterBaseImage.enabled = true;

                    // The fade image gets the same sprite as the body, so the fade animations work
                    // on a matching picture.
                    _characterFadeImage.sprite = sprite;
                    _characterFadeImage.gameObject.SetActive(true);
                    _characterFadeImage.enabled = true;
                }, ex =>
                {
                    _characterBaseImage.gameObject.SetActive(false);
                    _characterFadeImage.gameObject.SetActive(false);
                }
            ).AddTo(this);
        }

        private void LoadAndSetCharacterFace(int faceID)
        {
            MyPageCharacterImageLoader.LoadCharacterFace(_myPageCharacterModel.CharacterResourceID, faceID).Subscribe(
                sprite =>
                {
                    _characterFace.sprite = sprite;
                    _characterFace.gameObject.SetActive(true);
                    _characterFace.enabled = true;
                }, ex => { _characterFace.gameObject.SetActive(false); }
            ).AddTo(this);
        }

        /// <summary>
        /// IsPlayingAnimation is true only while the click animation runs; the flag is set before
        /// and cleared after awaiting the Animator.
        /// </summary>
        public IEnumerator MyPageCharacterAnimation()
        {
            _isPlayingAnimation = true;
            yield return _animator.PlayAsync("MypageCharacter_Click");
            _isPlayingAnimation = false;
        }

        public void InitView(MyPageCharacterModel myPageCharacterModel)
        {
            _myPageCharacterModel = myPageCharacterModel;
            LoadAndSetCharacterImage();

            // Must follow LoadAndSetCharacterImage, which fills _myPageCharacter; when the stored
            // ID differs, the new ID replaces it.
            if (_myPageCharacter != myPageCharacterModel.CharacterResourceID)
            {
                PlayerPrefs.SetString(MY_PAGE_CHARACTER, myPageCharacterModel.CharacterResourceID);
                _faceId = DEFAULT_FACE_ID;
            }
        }

        public void UpdateView(MyPageCharacterTalk talk)
        {
            LoadAndSetCharacterFace(talk.FaceID);
            PlayerPrefs.SetInt(FACE_ID, talk.FaceID);

            // Voice key in the form VoiceID_SerialNumber; MyPageCharacterVoice appends it to the
            // asset name.
            var voice = talk.GetVoice().VoiceID + "_" + talk.GetVoice().SerialNumber;
            _voiceDownloadSubscription.Disposable = MyPageCharacterVoice
                .VoiceLoadAssetBundle(_myPageCharacterModel.CharacterResourceID, voice).Subscribe(
                    SingletonMonoBehaviour<SoundPlayer>.Instance.PlayVoice, errorWoman =>
                    {
                        _voiceDownloadSubscription.Disposable = MyPageCharacterVoice
                            .VoiceLoadAssetBundle(_myPageCharacterModel.CharacterResourceID, voice, false)
                            .Subscribe(
                                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayVoice, errorForMan =>
                                {
                                    Debug.LogError("ボイス再生失敗 : " + errorForMan.Message);
                                });
                    }
                );
        }

        public MyPageCharacterTalk GetNormalTalk()
        {
            return _myPageCharacterModel.GetNormalTalk();
        }

        public MyPageCharacterTalk GetLeaveTalk()
        {
            return _myPageCharacterModel.GetLeaveTalk();
        }

        public MyPageCharacterTalk GetEventTalk()
        {
            return _myPageCharacterModel.GetEventTalk();
        }
        
        /// <summary>
        /// Same as InitView's image load but also sets the face and stores its ID, with no check
        /// against the stored character ID.
        /// </summary>
        public void InitCharacterImage(MyPageCharacterModel characterModel, int faceID)
        {
            _myPageCharacterModel = characterModel;
            LoadAndSetCharacterImage();
            LoadAndSetCharacterFace(faceID);
            PlayerPrefs.SetInt(FACE_ID, faceID);
        }

        /// <summary>
        /// Loads body and face through LimitedQuestResourceLoader and leaves _myPageCharacterModel
        /// unchanged; the face falls back to the default face ID when none is given.
        /// </summary>
        public void InitLimitedQuestCharacterImage(string characterResourceID, int faceID = DEFAULT_FACE_ID)
        {
            LimitedQuestResourceLoader.LoadCharacter(characterResourceID).Subscribe(
                sprite =>
                {
                    _characterBaseImage.sprite = sprite;
                    _characterBaseImage.gameObject.SetActive(true);
                    _characterBaseImage.enabled = true;

                    _characterFadeImage.sprite = sprite;
                    _characterFadeImage.gameObject.SetActive(true);
                    _characterFadeImage.enabled = true;
                }
            ).AddTo(this);

            LimitedQuestResourceLoader.LoadCharacterFace(characterResourceID, faceID).Subscribe(
                sprite =>
                {
                    _characterFace.sprite = sprite;
                    _characterFace.gameObject.SetActive(true);
                    _characterFace.enabled = true;
                },
                ex => { _characterFace.gameObject.SetActive(false); }
            ).AddTo(this);
        }

        /// <summary>
        /// Only the body image's raycast target changes; the face and fade images keep their own
        /// settings.
        /// </summary>
        public void SetCharacterImageRaycast(bool value)
        {
            _characterBaseImage.raycastTarget = value;
        }

        public IEnumerator MyPageCharacterFadeInAnimation()
        {
            yield return _animator.PlayAsync("MypageCharacter_FadeIn");
        }

        public IEnumerator MyPageCharacterFadeOutAnimation()
        {
            yield return _animator.PlayAsync("MypageCharacter_FadeOut");
        }
    }
}
