/*
 * Controls the PvP pre-battle intro. Bind stores a view model, and once Start has subscribed, each
 * non-null value fills in the player's and the rival's guild name, user name, ranking points,
 * crown and character names. The same step starts three asynchronous sprite loads for each side.
 * Awake instantiates the PvP start and fight prefabs under their nodes and deactivates those
 * nodes. OnAppearanceWaveFightCommon reactivates the fight node, which PlayFightAnimation needs
 * before it can find the SpriteStudio root. The other public methods push Unit into
 * AnimationRouter observers or play jingles.
 */
using System.Collections;
using System.Linq;
using BattleStage.Scripts.Controller;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Battle;
using UI.Scripts.Sound;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace UI.Scripts.Parts.Battle {
    /// <summary>
    /// バトル開始演出の制御
    /// </summary>
    public class BattleUiAnimationWavePvpView : MonoBehaviour {
        /// <summary>
        /// Holds the bound view model. UniRx ReactiveProperty gives the current value to a new
        /// subscriber, so a Bind made before Start is still applied. Binding the same instance
        /// again does not re-emit.
        /// </summary>
        private readonly ReactiveProperty<IBattleUiAnimationWavePvpViewModel> _viewModel =
            new ReactiveProperty<IBattleUiAnimationWavePvpViewModel>();

        private const int START_ANIMATION_JINGLE_ID = 78;
        private const int APPEARANCE_NAME_JINGLE_ID = 79;
        private const int APPEARANCE_VS_JINGLE_ID = 80;
        private const int APPEARANCE_READY_JINGLE_ID = 72;
        private const int APPEARANCE_FIGHT_JINGLE_ID = 75;
        private const int APPEARANCE_STATUS_JINGLE_ID = 76;
        private const int APPEARANCE_TIMELINE_JINGLE_ID = 77;

        /// <summary>
        /// プレイヤーアイコンImage
        /// </summary>
        [SerializeField, Tooltip("プレイヤーアイコンImage")] private Image _playerUserIconImage;

        /// <summary>
        /// プレイヤーアリーナアイコンImage
        /// </summary>
        [SerializeField, Tooltip("プレイヤーアリーナアイコンImage")] private Image _playerArenaClassIconImage;

        /// <summary>
        /// プレイヤーギルド名テキスト
        /// </summary>
        [SerializeField, Tooltip("プレイヤーギルド名テキスト")] private Text _playerGuildNameText;

        /// <summary>
        /// プレイヤー名テキスト
        /// </summary>
        [SerializeField, Tooltip("プレイヤー名テキスト")] private Text _playerUserNameText;

        /// <summary>
        /// プレイヤーランキングポイントテキスト
        /// </summary>
        [SerializeField, Tooltip("プレイヤーランキングポイントテキスト")] private Text _playerRankingPointText;

        /// <summary>
        /// プレイヤーキャラクターImage
        /// </summary>
        [SerializeField, Tooltip("プレイヤーキャラクターImage")] private Image _playerCharacterImage;

        /// <summary>
        /// プレイヤーキャラクター冠名テキスト
        /// </summary>
        [SerializeField, Tooltip("プレイヤーキャラクター冠名テキスト")] private Text _playerCrownNameText;

        /// <summary>
        /// プレイヤーキャラクター名テキスト
        /// </summary>
        [SerializeField, Tooltip("プレイヤーキャラクター名テキスト")] private Text _playerCharacterNameText;

        /// <summary>
        /// 対戦相手アイコンImage
        /// </summary>
        [SerializeField, Tooltip("対戦相手アイコンImage")] private Image _rivalUserIconImage;

        /// <summary>
        /// 対戦相手アリーナアイコンImage
        /// </summary>
        [SerializeField, Tooltip("対戦相手アリーナアイコンImage")] private Image _rivalArenaClassIconImage;

        /// <summary>
        /// 対戦相手ギルド名テキスト
        /// </summary>
        [SerializeField, Tooltip("対戦相手ギルド名テキスト")] private Text _rivalGuildNameText;

        /// <summary>
        /// 対戦相手名テキスト
        /// </summary>
        [SerializeField, Tooltip("対戦相手名テキスト")] private Text _rivalUserNameText;

        /// <summary>
        /// 対戦相手ランキングポイントテキスト
        /// </summary>
        [SerializeField, Tooltip("対戦相手ランキングポイントテキスト")] private Text _rivalRankingPointText;

        /// <summary>
        /// 対戦相手キャラクターImage
        /// </summary>
        [SerializeField, Tooltip("対戦相手キャラクターImage")] private Image _rivalCharacterImage;

        /// <summary>
        /// 対戦相手キャラクター冠名テキスト
        /// </summary>
        [SerializeField, Tooltip("対戦相手キャラクター冠名テキスト")] private Text _rivalCrownNameText;

        /// <summary>
        /// 対戦相手キャラクター名テキスト
        /// </summary>
        [SerializeField, Tooltip("対戦相手キャラクター名テキスト")] private Text _rivalCharacterNameText;

        /// <summary>
        /// スタートアニメーションノード
        /// </summary>
        [SerializeField, Tooltip("スタートアニメーションノード")] private GameObject _waveStartAnimationNode;

        /// <summary>
        /// ファイトアニメーションノード
        /// </summary>
        [SerializeField, Tooltip("ファイトアニメーションノード")] private GameObject _fightAnimationNode;

        /// <summary>
        /// アニメーションコントローラ
        /// </summary>
        [SerializeField, Tooltip("アニメーションコントローラ")] private Animator _waveAnimator;

        /// <summary>
        /// These must match state names in _waveAnimator. FIGHT_COMMON_ANIMATION_STATE also marks
        /// the end of PlayFightAnimation's wait.
        /// </summary>
        private const string START_PVP_ANIMATION_STATE = "BattleUiAnimation_BeforeBattle_Pvp";
        private const string FIGHT_COMMON_ANIMATION_STATE = "BattleUiAnimation_WaveFight_Common";

        /// <summary>
        /// Only stores the value. Initialize runs through the subscription made in Start, and it
        /// runs again for each different non-null model.
        /// </summary>
        public void Bind(IBattleUiAnimationWavePvpViewModel wavePvpViewModel) {
            _viewModel.Value = wavePvpViewModel;
        }

        /// <summary>
        /// Each prefab is instantiated once under its node when its load completes, and the node is
        /// then hidden. A node whose prefab has not loaded yet keeps its current active state.
        /// </summary>
        private void Awake() {
            BattleResourceLoader.LoadPvpStartPrefab().Subscribe(x => {
                Instantiate(x, _waveStartAnimationNode.transform, false);
                _waveStartAnimationNode.SetActive(false);
            }).AddTo(this);
            BattleResourceLoader.LoadFightPrefab().Subscribe(x => {
                Instantiate(x, _fightAnimationNode.transform, false);
                _fightAnimationNode.SetActive(false);
            }).AddTo(this);
        }

        /// <summary>
        /// Shows the background and plays the jingle before the start state plays. The view is
        /// hidden once the state's coroutine returns.
        /// </summary>
        public IEnumerator PlayBattleStartAnimation() {
            gameObject.SetActive(true);
            SingletonMonoBehaviour<BackGroundViewModel>.Instance.ShowCurrentBackground();
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.PvPBttleStart);

            yield return _waveAnimator.PlayAsync(START_PVP_ANIMATION_STATE);

            gameObject.SetActive(false);
        }

        public void PlayAppearanceNameJingle() {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.PvPNameOfOpponent);
        }

        public void PlayAppearanceVSJingle() {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.PvPVsLogo);
        }

        public void PlayAppearanceReadyJingle() {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.PvEBattleStart);
        }

        /// <summary>
        /// The search covers the fight node itself and the instance Awake placed under it.
        /// </summary>
        public IEnumerator PlayFightAnimation() {
            gameObject.SetActive(true);
            var fightAnimetion = _fightAnimationNode;

            _waveAnimator.Play(FIGHT_COMMON_ANIMATION_STATE);
            Script_SpriteStudio_Root animation;
            // GetComponentInChildren without includeInactive skips inactive objects. So this loop
            // keeps polling every frame until the fight prefab has loaded and the node has been
            // activated, for example by OnAppearanceWaveFightCommon.
            do {
                animation = fightAnimetion.GetComponentInChildren<Script_SpriteStudio_Root>();
                yield return null;
            } while (animation == null);

            animation.AnimationPlay();

            // Ends only once layer 0 is no longer in the fight state, meaning the Animator has
            // moved on to another state.
            yield return new WaitWhile(() => {
                if (_waveAnimator.GetCurrentAnimatorStateInfo(0).IsName(FIGHT_COMMON_ANIMATION_STATE)) {
                    return true;
                }

                return false;
            });

            gameObject.SetActive(false);
        }

        public void PlayAppearanceFightJingle() {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.PvEFight);
        }

        /// <summary>
        /// Applies both halves of the view model. Each call starts its own sprite loads.
        /// </summary>
        private void Initialize(IBattleUiAnimationWavePvpViewModel wavePvpViewModel) {
            SetPlayerInformation(wavePvpViewModel.PlayerViewModel);
            SetRivalInformation(wavePvpViewModel.RivalViewModel);
        }

        /// <summary>
        /// Each image is shown only when its sprite arrives, so the images can appear in any order
        /// after the texts. The texts are set immediately, and the ranking point is converted to
        /// its decimal string.
        /// </summary>
        private void SetPlayerInformation(IPvpBattleStartPlayerViewModel playerViewModel) {
            UserThumbnailCommonLoader.Load(playerViewModel.UserIconResourceID).Subscribe(sprite => {
                _playerUserIconImage.sprite = sprite;
                _playerUserIconImage.gameObject.SetActive(true);
            }).AddTo(this);
            ArenaIconImageLoader.LoadClassIcon(playerViewModel.ArenaClassID).Subscribe(sprite => {
                _playerArenaClassIconImage.sprite = sprite;
                _playerArenaClassIconImage.gameObject.SetActive(true);
            }).AddTo(this);
            MyPageCharacterImageLoader.LoadWholeCharacter(playerViewModel.CharacterResourceID).Subscribe(sprite => {
                _playerCharacterImage.sprite = sprite;
                _playerCharacterImage.gameObject.SetActive(true);
            }).AddTo(this);

            _playerGuildNameText.text = playerViewModel.GuildName;
            _playerUserNameText.text = playerViewModel.UserName;
            _playerRankingPointText.text = playerViewModel.RankingPoint.ToString();
            _playerCrownNameText.text = playerViewModel.CrownName;
            _playerCharacterNameText.text = playerViewModel.CharacterName;
        }

        /// <summary>
        /// Same steps as SetPlayerInformation, writing to the rival's fields.
        /// </summary>
        private void SetRivalInformation(IPvpBattleStartPlayerViewModel rivalViewModel) {
            UserThumbnailCommonLoader.Load(rivalViewModel.UserIconResourceID).Subscribe(sprite => {
                _rivalUserIconImage.sprite = sprite;
                _rivalUserIconImage.gameObject.SetActive(true);
            }).AddTo(this);
            ArenaIconImageLoader.LoadClassIcon(rivalViewModel.ArenaClassID).Subscribe(sprite => {
                _rivalArenaClassIconImage.sprite = sprite;
                _rivalArenaClassIconImage.gameObject.SetActive(true);
            }).AddTo(this);
            MyPageCharacterImageLoader.LoadWholeCharacter(rivalViewModel.CharacterResourceID).Subscribe(sprite => {
                _rivalCharacterImage.sprite = sprite;
                _rivalCharacterImage.gameObject.SetActive(true);
            }).AddTo(this);

            _rivalGuildNameText.text = rivalViewModel.GuildName;
            _rivalUserNameText.text = rivalViewModel.UserName;
            _rivalRankingPointText.text = rivalViewModel.RankingPoint.ToString();
            _rivalCrownNameText.text = rivalViewModel.CrownName;
            _rivalCharacterNameText.text = rivalViewModel.CharacterName;
        }

        public void OnAppearanceBattlePvpNormal() {
            AnimationRouter.GetInstance().AppearanceBattlePvpNormalObserver.OnNext(Unit.Default);
        }

        /// <summary>
        /// Makes the fight instance visible to the search in PlayFightAnimation and restarts the
        /// fight state from the beginning.
        /// </summary>
        public void OnAppearanceWaveFightCommon() {
            _fightAnimationNode.SetActive(true);
            _waveAnimator.Play(FIGHT_COMMON_ANIMATION_STATE);
        }

        public void OnAppearanceBattleUnitStatus() {
            AnimationRouter.GetInstance().AppearanceBattleUnitStatusObserver.OnNext(Unit.Default);
        }

        public void PlayAppearanceStatusJingle() {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.PvEHPBar);
        }

        public void OnAppearanceTimeline() {
            AnimationRouter.GetInstance().AppearanceTimelineObserver.OnNext(Unit.Default);
        }

        public void PlayAppearanceTimelineJingle() {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.PvETimeLine);
        }

        public void OnAppearanceTimelineThumbnail() {
            AnimationRouter.GetInstance().AppearanceTimelineThumbnailObserver.OnNext(Unit.Default);
        }

        private void Start() {
            // Nulls are filtered out, so clearing the view model leaves the last shown information
            // in place.
            _viewModel.Where(x => x != null).Subscribe(Initialize).AddTo(this);
        }
    }
}
