/*
 * Plays the skill cut-in. The coroutine sets the skill name, loads the full character sprite and
 * the face sprite, and waits until both loads have ended, whether they succeeded or failed. It
 * then shows the object and plays an Animator state chosen by element and side. After that state
 * finishes, it clears the sprites and hides everything again. Subscriptions for each run go into a
 * CompositeDisposable that is disposed at the next run and on destroy. The jingle and effect
 * methods read the view model stored by the latest run, so they need PlaySkillCutInAnimation to
 * have started first. Start assigns the file names of the three movie players.
 */
namespace UI.Scripts.Parts.Battle
{
    using BattleStage.Scripts.Domain.BattleUnit;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using UI.Scripts.Common.AssetBundle;
    using UI.Scripts.Interfaces.Battle;
    using UI.Scripts.Sound;
    using UniRx;
    using UnityEngine;
    using UnityEngine.UI;

    public class BattleUiAnimationSkillCutInView : MonoBehaviour
    {
        private const string CUTIN_PLAYER_EFFECT_MOVIE = "sci_vfx_add";
        private const string CUTIN_OPPONENT_EFFECT_MOVIE = "sci_vfx_add_e";
        private const string CUTIN_PARTICLE_MOVIE = "sci_vfx_bg";
        private const string PLAYER_NORMAL_STATE_NAME = "BattleUiAnimation_SkillCutIn_Player_NormalMana";
        private const string PLAYER_RED_STATE_NAME = "BattleUiAnimation_SkillCutIn_Player_RedMana";
        private const string PLAYER_BLUE_STATE_NAME = "BattleUiAnimation_SkillCutIn_Player_BlueMana";
        private const string PLAYER_GREEN_STATE_NAME = "BattleUiAnimation_SkillCutIn_Player_GreenMana";
        private const string PLAYER_WHITE_STATE_NAME = "BattleUiAnimation_SkillCutIn_Player_WhiteMana";
        private const string PLAYER_BLACK_STATE_NAME = "BattleUiAnimation_SkillCutIn_Player_BlackMana";
        private const string OPPONENT_NORMAL_STATE_NAME = "BattleUiAnimation_SkillCutIn_Opponent_NormalMana";
        private const string OPPONENT_RED_STATE_NAME = "BattleUiAnimation_SkillCutIn_Opponent_RedMana";
        private const string OPPONENT_BLUE_STATE_NAME = "BattleUiAnimation_SkillCutIn_Opponent_BlueMana";
        private const string OPPONENT_GREEN_STATE_NAME = "BattleUiAnimation_SkillCutIn_Opponent_GreenMana";
        private const string OPPONENT_WHITE_STATE_NAME = "BattleUiAnimation_SkillCutIn_Opponent_WhiteMana";
        private const string OPPONENT_BLACK_STATE_NAME = "BattleUiAnimation_SkillCutIn_Opponent_BlackMana";
        [Header("スキルカットインアニメータ"), SerializeField]
        private Animator _skillCutInAnimator;
        [SerializeField, Header("スキル名テキスト")]
        private Text _skillNameText;
        [Header("キャラクター画像"), SerializeField]
        private Image _characterImage;
        [SerializeField]
        private Image _characterShadowImage;
        [SerializeField, Header("キャラクター表情差分画像")]
        private Image _characterFace;
        [SerializeField, Header("プレイヤースキル名表示時のエフェクト動画")]
        private CRIPlayer _playerEffectMovie;
        [Header("敵スキル名表示時のエフェクト動画"), SerializeField]
        private CRIPlayer _opponentEffectMovie;
        [Header("背景のパーティクル動画"), SerializeField]
        private CRIPlayer _backgroundParticleMovie;
        private IBattleUiAnimationSkillCutInViewModel _viewModel;
        private CompositeDisposable _disposable;

        public BattleUiAnimationSkillCutInView()
        {
        }

        public IEnumerator PlaySkillCutInAnimation(IBattleUiAnimationSkillCutInViewModel viewModel)
        {
            // Disposing the previous run's loads stops a late sprite from an older cut-in from
            // overwriting this run's images.
            if (this._disposable != null)
            {
                this._disposable.Dispose();
                this._disposable = null;
            }
            this._disposable = new CompositeDisposable();
            Debug.Log("カットインアニメ開始");
            this._viewModel = viewModel;
            // Without an animator the coroutine ends early; the view model is already stored, but
            // nothing is shown.
            if (this._skillCutInAnimator == null)
            {
                yield break;
            }
            this._skillNameText.text = viewModel.SkillName;
            // The two subjects act only as completion signals, one for each load; nothing is ever
            // pushed through them.
            Subject<Sprite>[] sources = new Subject<Sprite>[] { new Subject<Sprite>(), new Subject<Sprite>() };
            // On error the subject is still completed, so the wait below does not hang. In that
            // case no sprite is assigned, and the image keeps the cleared, hidden state from the
            // last run.
            MyPageCharacterImageLoader.LoadWholeCharacter(viewModel.ResourceID).DoOnError<Sprite>(delegate (Exception e) {
                sources[0].OnCompleted();
            }).DoOnCompleted<Sprite>(new Action(sources[0].OnCompleted)).Subscribe<Sprite>(delegate (Sprite sprite) {
                this._characterImage.sprite = sprite;
                this._characterImage.gameObject.SetActive(true);
                this._characterShadowImage.sprite = sprite;
                this._characterShadowImage.gameObject.SetActive(true);
            }).AddTo(this._disposable);
            MyPageCharacterImageLoader.LoadCharacterFace(viewModel.ResourceID, 2).DoOnError<Sprite>(delegate (Exception e) {
                sources[1].OnCompleted();
            }).DoOnCompleted<Sprite>(new Action(sources[1].OnCompleted)).SubscribeToImage(this._characterFace).AddTo(this._disposable);
            // WhenAll emits only after both subjects complete, so the animation starts only once
            // both loads have ended one way or the other.
            yield return Observable.WhenAll<Sprite>(sources).ToYieldInstruction<Sprite[]>();
            string animationState = this.DicideStateName(viewModel.Element, viewModel.IsEnemy);
            // The object is activated only after loading, so the cut-in does not appear before the
            // images are set.
            base.gameObject.SetActive(true);
            // The coroutine resumes only after the chosen state's playback coroutine ends; only
            // then does the cleanup below run.
            yield return this._skillCutInAnimator.PlayAsync(animationState);
            // Clearing the sprites and deactivating the objects leaves the view hidden and empty
            // for the next run.
            this._characterFace.sprite = null;
            this._characterImage.sprite = null;
            this._characterShadowImage.sprite = null;
            this._characterImage.gameObject.SetActive(false);
            this._characterShadowImage.gameObject.SetActive(false);
            base.gameObject.SetActive(false);
            Debug.Log("カットインアニメ終了");
        }

        /// <summary>
        /// Picks one of twelve states from the element and the side; for example, RED with isEnemy
        /// true gives BattleUiAnimation_SkillCutIn_Opponent_RedMana. Any other element throws
        /// InvalidEnumArgumentException, which is raised inside the coroutine before the object is
        /// activated.
        /// </summary>
        private string DicideStateName(Element element, bool isEnemy)
        {
            if (isEnemy)
            {
                switch (element)
                {
                    case Element.NORMAL:
                        return "BattleUiAnimation_SkillCutIn_Opponent_NormalMana";

                    case Element.RED:
                        return "BattleUiAnimation_SkillCutIn_Opponent_RedMana";

                    case Element.BLUE:
                        return "BattleUiAnimation_SkillCutIn_Opponent_BlueMana";

                    case Element.GREEN:
                        return "BattleUiAnimation_SkillCutIn_Opponent_GreenMana";

                    case Element.WHITE:
                        return "BattleUiAnimation_SkillCutIn_Opponent_WhiteMana";

                    case Element.BLACK:
                        return "BattleUiAnimation_SkillCutIn_Opponent_BlackMana";
                }
                throw new InvalidEnumArgumentException("不正な設定値です");
            }
            switch (element)
            {
                case Element.NORMAL:
                    return "BattleUiAnimation_SkillCutIn_Player_NormalMana";

                case Element.RED:
                    return "BattleUiAnimation_SkillCutIn_Player_RedMana";

                case Element.BLUE:
                    return "BattleUiAnimation_SkillCutIn_Player_BlueMana";

                case Element.GREEN:
                    return "BattleUiAnimation_SkillCutIn_Player_GreenMana";

                case Element.WHITE:
                    return "BattleUiAnimation_SkillCutIn_Player_WhiteMana";

                case Element.BLACK:
                    return "BattleUiAnimation_SkillCutIn_Player_BlackMana";
            }
            throw new InvalidEnumArgumentException("不正な設定値です");
        }

        public void PlayCutInJingle()
        {
            // This reads _viewModel, which is set only by PlaySkillCutInAnimation.
            JingleType jingle = !this._viewModel.IsEnemy ? JingleType.SkillCutInAlly : JingleType.SkillCutInEnemy;
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(jingle);
        }

        /// <summary>
        /// Plays the effect for the current side and stops the other one, so only one effect movie
        /// runs at a time.
        /// </summary>
        public void PlayEffectMovie()
        {
            if (this._viewModel.IsEnemy)
            {
                this._opponentEffectMovie.Play();
                this._playerEffectMovie.Stop();
            }
            else
            {
                this._playerEffectMovie.Play();
                this._opponentEffectMovie.Stop();
            }
        }

        public void PlayBackgroundParticleMovie()
        {
            this._backgroundParticleMovie.Play();
        }

        public void StopBackgroundParticleMovie()
        {
            this._backgroundParticleMovie.Stop();
        }

        private void Start()
        {
            // File names are assigned once here, and the play methods above rely on them.
            this._opponentEffectMovie.SetFileName("sci_vfx_add_e");
            this._playerEffectMovie.SetFileName("sci_vfx_add");
            this._backgroundParticleMovie.SetFileName("sci_vfx_bg");
        }

        /// <summary>
        /// Disposes any loads still pending so their callbacks do not touch images after the view
        /// is destroyed.
        /// </summary>
        private void OnDestroy()
        {
            if (this._disposable != null)
            {
                this._disposable.Dispose();
            }
        }
    }
}
