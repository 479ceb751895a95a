/*
 * Fills an arena battle result page from a bound view model and plays its sounds. The serialized
 * flag _isVictory chooses between the win and lose variants. Bind only stores the model in a
 * reactive property. Start subscribes to that property, so Initialize runs for a non-null model
 * whether Bind comes before or after Start, because ReactiveProperty replays its current value to
 * new subscribers. Initialize loads the standing pictures and face, binds the result and optional
 * streak child views, wires the arena-top button to a fade and starts the sound coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Program.Scripts.Domains;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Arena;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Battle;
using UI.Scripts.Parts.Common;
using UI.Scripts.Parts.MyPage;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Debug = UnityEngine.Debug;

namespace UI.Scripts.Page
{
    public class BattleResultArenaView : MonoBehaviour
    {
        /// <summary>
        /// Holds the bound model; the subscription made in Start turns each new non-null value into
        /// a call to Initialize.
        /// </summary>
        private readonly ReactiveProperty<IBattleResultArenaViewModel> _viewModel =
            new ReactiveProperty<IBattleResultArenaViewModel>();

        [SerializeField] [Header("キャラ立ち絵のNode")]
        private GameObject _characterImagePartsNode;

        [SerializeField] [Header("キャラ立ち絵のprefab")]
        private NodeFactory _characterStandingPictureImageNode;

        [SerializeField] [Header("キャラクター立ち絵画像List")]
        private List<Image> _pageInnerCharacterImageList;

        [SerializeField] [Header("アリーナ結果情報Node")]
        private NodeFactory _arenaResultInformationNode;

        [SerializeField] [Header("アリーナ連勝Node（LosePageは未設定）")]
        private NodeFactory _arenaWinningStreakNode;

        [SerializeField] [Header("アリーナトップへボタン")]
        private Button _arenaTopButton;

        /// <summary>
        /// Serialized rather than read from the view model, so it alone selects the face, the
        /// jingle cues and whether the lose BGM replaces the current one.
        /// </summary>
        [SerializeField] [Header("WinPageフラグ")]
        private bool _isVictory;

        [SerializeField] [Header("FadeNode")]
        private NodeFactory _fadeNode;

        /// <summary>
        /// Page BGM id that PlaySound loads only on a loss.
        /// </summary>
        private const int BGM_ID_LOSE = 6;
        /// <summary>
        /// Kept as a field because the voice load in PlaySound runs later inside a coroutine and
        /// reads it from here.
        /// </summary>
        private string CharacterResourceID;

        public void Bind(IBattleResultArenaViewModel resultViewModel)
        {
            _viewModel.Value = resultViewModel;
        }

        private void Initialize(IBattleResultArenaViewModel resultViewModel)
        {
            // Must be stored before PlaySound is started at the end of this method, since the
            // voice load depends on it.
            CharacterResourceID = resultViewModel.CharacterResourceID;

            //立ち絵表示
            LoadCharacterImage(resultViewModel.CharacterResourceID);

            //顔画像の表示
            SetCharacterFaceImage(resultViewModel);

            //アリーナ詳細情報表示（結果を含む）
            _arenaResultInformationNode.Instance.GetComponent<ArenaResultInformationView>()
                .Bind(resultViewModel.ArenaResultInformationViewModel);

            //アリーナ連勝設定
            SetWinningStreakViewIfNeeded(resultViewModel.ArenaWinningStreakNumberViewModel);

            // The same fade component is bound once here and reused by every later click of the
            // arena-top button.
            var fade = _fadeNode.Instance.GetComponent<FadeCanvasBattleResultView>();
            fade.Bind();

            //ボタンイベント設定
            //アリーナへボタンを押す
            _arenaTopButton.OnClickAsObservable()
                .Subscribe(_ => { StartCoroutine(fade.StartFadeIn(resultViewModel.OnClickArenaTopButton)); })
                .AddTo(this);

            //音を再生
            StartCoroutine(PlaySound(_isVictory));
        }

        /// <summary>
        /// アリーナの連勝数表示をセット
        /// </summary>
        /// <param name="streakNumberViewModel"></param>
        private void SetWinningStreakViewIfNeeded(IArenaWinningStreakNumberViewModel streakNumberViewModel)
        {
            // The streak node is optional in the inspector; when it is unassigned, the streak view
            // model is simply not shown.
            if (_arenaWinningStreakNode == null)
            {
                return;
            }

            _arenaWinningStreakNode.Instance.GetComponent<ArenaWinningStreakNumberView>().Bind(streakNumberViewModel);
        }

        /// <summary>
        /// 立ち絵をロード
        /// </summary>
        /// <param name="resourceId"></param>
        private void LoadCharacterImage(string resourceId)
        {
            // Every image in the list starts its own load of the same whole-body picture and stays
            // hidden until its sprite arrives.
            _pageInnerCharacterImageList.ForEach(image =>
            {
                MyPageCharacterImageLoader.LoadWholeCharacter(resourceId)
                    .Subscribe(sprite =>
                    {
                        image.sprite = sprite;
                        image.gameObject.SetActive(true);
                    })
                    .AddTo(this);
            });
        }

        /// <summary>
        /// キャラの顔画像を表示
        /// </summary>
        /// <param name="resultViewModel"></param>
        private void SetCharacterFaceImage(IBattleResultArenaViewModel resultViewModel)
        {
            var _characterImageParts =
                _characterStandingPictureImageNode.Instance.GetComponent<MyPageCharacterNodeView>();
            // A win shows the victory face, as the quest result does, and a loss the sorrow face, as
            // the continue prompt does.
            var _faceIndex = _isVictory
                ? CharacterFace.Victory
                : CharacterFace.SorrowOn;
            // The model is built from the resource ID alone, with null as its second argument,
            // only so it can be passed to InitCharacterImage.
            var _dummyModel = new MyPageCharacterModel(resultViewModel.CharacterResourceID, null);
            // The face enum is passed as its int value, which serves as the face index.
            _characterImageParts.InitCharacterImage(_dummyModel, (int)_faceIndex);
        }

        /// <summary>
        /// 結果のジングルを再生
        /// </summary>
        public void PlayStartJingle()
        {
            // Starts as the win cue and switches to the lose cue when _isVictory is false;
            // PlayLogoJingle follows the same pattern for the mark cue.
            var cue = JingleType.ArenaResultUIInWin;
            if (!_isVictory)
            {
                cue = JingleType.ArenaResultUIInLoose;
            }

            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(cue);
        }

        /// <summary>
        /// ロゴのジングルを再生
        /// </summary>
        public void PlayLogoJingle()
        {
            var cue = JingleType.ArenaResultWinMark;
            if (!_isVictory)
            {
                cue = JingleType.ArenaResultLooseMark;
            }

            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(cue);
        }

        void Start()
        {
            // Where drops null values, so Initialize never runs without a bound model.
            _viewModel.Where(x => x != null).Subscribe(Initialize);
        }

        //ここでキャラボイスとBGMを再生する
        private IEnumerator PlaySound(bool isVictory)
        {
            //BGMの再生
            if (!isVictory)
            {
                SingletonMonoBehaviour<SoundPlayer>.Instance.StopBgm();

                // Passing false makes a load error land in HasError instead of being thrown into
                // the coroutine.
                var BgmSettingLoader = BgmSoundLoader.LoadPage(BGM_ID_LOSE).ToYieldInstruction(false);
                yield return BgmSettingLoader;
                if (BgmSettingLoader.HasError)
                {
                    Debug.LogError($"{BGM_ID_LOSE}の読み込みに失敗しました。");
                    // Leaving here also skips the character voice below, so a failed BGM load
                    // means no voice is played either.
                    yield break;
                }

                var bgmSetting = BgmSettingLoader.Result;
                // After the lose BGM starts, control falls through to the voice load; on a win,
                // that voice is the only sound this coroutine starts.
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayBgm(bgmSetting);
            }

            //キャラボイスセット 
            BattleResourceLoader.LoadVoice(CharacterResourceID, isVictory)
                .StartAsCoroutine(audioClip =>
                    {
                        Debug.Log(audioClip);
                        SingletonMonoBehaviour<SoundPlayer>.Instance.PlayVoice(audioClip);
                    },
                    errorVoice => { Debug.LogError(CharacterResourceID + "のリザルトのボイス読み込みに失敗しました。"); });
        }

        /// <summary>
        /// Conditional removes calls to this method from builds where UI_DEBUG is not defined.
        /// </summary>
        [Conditional("UI_DEBUG")]
        private void InitializeBattleResultArenaDebug()
        {
        }
    }
}
