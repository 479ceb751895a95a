/*
 * Plays the oracle assist cut-in using three movie players, a character animation and jingles.
 * Awake loads the cut-in sprite, and InitWithCharacterType loads a voice that matches the
 * character type. Each PlayOracleAssist call instantiates fresh movie players from prefabs, stacks
 * them in draw order, starts the opening movie and the additive overlay, and picks the player or
 * opponent animation. The second movie starts only when StartBattleOracleAssistEffectAnimation is
 * called, and its end destroys all three players. The jingle and voice methods read the side and
 * type stored by the latest PlayOracleAssist or InitWithCharacterType.
 */
namespace UI.Scripts.Parts.Battle
{
    using BattleStage.Scripts.Controller;
    using Program.Scripts.Domains.Battle;
    using Program.Scripts.Domains.Character;
    using System;
    using System.Collections.Generic;
    using UI.Scripts.Common.AssetBundle;
    using UI.Scripts.Sound;
    using UI.Scripts.Utils;
    using UniRx;
    using UnityEngine;
    using UnityEngine.UI;

    public class BattleUiAnimationOracleAssistView : MonoBehaviour
    {
        private const string ORACLE_ASSIST_PLAYER_STATE = "BattleUiAnimation_OracleAssist_Player";
        private const string ORACLE_ASSIST_RIVAL_STATE = "BattleUiAnimation_OracleAssist_Opponent";
        [SerializeField, Header("テラ画像")]
        private Image _battleOracleAssistCharacterImage;
        [Header("オラクルアシスト加算エフェクト"), SerializeField]
        private CRIPlayer _oracleAssistAdditiveMovie;
        [Header("キャラ画像出現アニメ"), SerializeField]
        private Animator _characterAnime;
        [Header("オラクルアシスト前半動画"), SerializeField]
        private CRIPlayer _movietexture1;
        [SerializeField, Header("オラクルアシスト後半動画")]
        private CRIPlayer _movietexture2;
        [Header("キャラ画像配置オブジェクト"), SerializeField]
        private Transform _characterImageObject;
        [Header("ムービー再生用prefab"), SerializeField]
        private GameObject _movieTexture;
        [Header("ムービー再生用prefab"), SerializeField]
        private GameObject _movieTextureAdditive;
        private AnimatorController _oracleAssistEffectAnimatorController;
        private CharacterType _characterType;
        private int _cutInID;
        private Sprite _cutInImage;
        private AudioClip _cutInVoice;
        private bool _effectStart;
        private bool _isEnemy;
        private int _startMovieType;

        public BattleUiAnimationOracleAssistView()
        {
        }

        private void Awake()
        {
            // The image ID is fixed at 3 whatever the character. The sprite arrives
            // asynchronously, so a PlayOracleAssist call made before loading ends assigns a null
            // sprite.
            this._cutInID = 3;
            BattleResourceLoader.LoadOaCutInImage(this._cutInID).Subscribe<Sprite>(delegate (Sprite sprite) {
                this._cutInImage = sprite;
            }).AddTo(this);
        }

        private void InstantiateMovies()
        {
            // Each call makes new copies and overwrites the serialized references. The copies are
            // destroyed in PlayOracleAssist's OnPlayEnd handler.
            this._movietexture1 = UnityEngine.Object.Instantiate<GameObject>(this._movieTexture, base.transform).GetComponent<CRIPlayer>();
            this._oracleAssistAdditiveMovie = UnityEngine.Object.Instantiate<GameObject>(this._movieTextureAdditive, base.transform).GetComponent<CRIPlayer>();
            this._movietexture2 = UnityEngine.Object.Instantiate<GameObject>(this._movieTexture, base.transform).GetComponent<CRIPlayer>();
        }

        public void InitWithCharacterType(CharacterType characterType)
        {
            this._characterType = characterType;
            // The voice ID comes from the type just stored; for example, Defender loads ID 80.
            // PlayCutInVoice plays whatever clip has loaded by then, and PlayOracleAssist changing
            // the type later does not reload it.
            BattleResourceLoader.LoadOAInVoice(this.GetCutInVoiceId()).Subscribe<AudioClip>(delegate (AudioClip voice) {
                this._cutInVoice = voice;
            }).AddTo(this);
        }

        public IObservable<Unit> PlayOracleAssist(bool isEnemy, CharacterType type)
        {
            this._effectStart = false;
            this._characterType = type;
            this._isEnemy = isEnemy;
            this.InstantiateMovies();
            // The players must exist before they can be sorted, so this call comes after
            // InstantiateMovies.
            this.SortObjects();
            // Only the player side assigns the cut-in sprite; the opponent side leaves the image's
            // current sprite in place.
            if (!this._isEnemy)
            {
                this._battleOracleAssistCharacterImage.sprite = this._cutInImage;
                this._characterAnime.Play("BattleUiAnimation_OracleAssist_Player");
            }
            else
            {
                this._characterAnime.Play("BattleUiAnimation_OracleAssist_Opponent");
            }
            this._movietexture1.SetFileName(this.GetOAStartFileType());
            this._movietexture2.SetFileName(this.DecideOAFileType());
            this._oracleAssistAdditiveMovie.SetFileName("fx_oa_add");
            this._movietexture1.Play();
            this._oracleAssistAdditiveMovie.Play();
            // The destroy step sits in a Do, so it runs only when a caller subscribes and the
            // second movie's end passes through. Because this method does not start that movie,
            // the sequence ends only after StartBattleOracleAssistEffectAnimation.
            return this._movietexture2.OnPlayEnd.Do<Unit>(delegate (Unit _) {
                UnityEngine.Object.Destroy(this._movietexture1.gameObject);
                UnityEngine.Object.Destroy(this._movietexture2.gameObject);
                UnityEngine.Object.Destroy(this._oracleAssistAdditiveMovie.gameObject);
            });
        }

        public void PlayCutInVoice()
        {
            // The voice is skipped in tutorial battles.
            if (SingletonMonoBehaviour<BattleController>.Instance.Type != BattleType.Tutorial)
            {
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayVoice(this._cutInVoice);
            }
        }

        /// <summary>
        /// The map is rebuilt on every call. A type missing from it logs an error and falls back to
        /// the attacker movie.
        /// </summary>
        private string DecideOAFileType()
        {
            Dictionary<CharacterType, string> dictionary = new Dictionary<CharacterType, string> {
                {
                    CharacterType.Attacker,
                    "oa_attacker"
                },
                {
                    CharacterType.Defender,
                    "oa_defender"
                },
                {
                    CharacterType.Healer,
                    "oa_healer"
                },
                {
                    CharacterType.Balance,
                    "oa_balance"
                },
                {
                    CharacterType.Tricky,
                    "oa_tricky"
                }
            };
            if (!dictionary.ContainsKey(this._characterType))
            {
                Debug.LogError("リーダーキャラクターのキャラクタータイプが設定されていません");
                return dictionary[CharacterType.Attacker];
            }
            return dictionary[this._characterType];
        }

        private string GetOAStartFileType()
        {
            // The opening background movie depends only on the side: bg_oa_user for the player and
            // bg_oa_enemy for the opponent.
            return (!this._isEnemy ? "bg_oa_user" : "bg_oa_enemy");
        }

        private int GetMovieTextureIndex()
        {
            // Returns 0 for the player side and 1 for the opponent side.
            return (!this._isEnemy ? 0 : 1);
        }

        /// <summary>
        /// Maps each of the five character types to a voice ID; any other value logs an error and
        /// uses the Attacker ID.
        /// </summary>
        private int GetCutInVoiceId()
        {
            switch (this._characterType)
            {
                case CharacterType.Attacker:
                    return 0x4d;

                case CharacterType.Defender:
                    return 80;

                case CharacterType.Healer:
                    return 0x53;

                case CharacterType.Balance:
                    return 0x59;

                case CharacterType.Tricky:
                    return 0x56;
            }
            Debug.LogError("リーダーキャラクターのキャラクタータイプが設定されていません");
            return 0x4d;
        }

        public void StartBattleOracleAssistEffectAnimation()
        {
            // Starting the second movie here is what later fires the OnPlayEnd returned by
            // PlayOracleAssist.
            this._effectStart = true;
            this._movietexture2.Play();
        }

        public void PlayActivateJingle()
        {
            // The activation jingle depends only on the side, while the explode jingle below
            // depends only on the character type.
            JingleType jingle = !this._isEnemy ? JingleType.OracleAssistAlly : JingleType.OracleAssistEnemy;
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(jingle);
        }

        public void PlayExplodeJingle()
        {
            // Attacker is both the starting value and the fallback when the type is not one of the
            // five listed.
            JingleType jingle = JingleType.OracleAssistAttacker;
            switch (this._characterType)
            {
                case CharacterType.Attacker:
                    jingle = JingleType.OracleAssistAttacker;
                    break;

                case CharacterType.Defender:
                    jingle = JingleType.OracleAssistDeffender;
                    break;

                case CharacterType.Healer:
                    jingle = JingleType.OracleAssistHealer;
                    break;

                case CharacterType.Balance:
                    jingle = JingleType.OracleAssistalance;
                    break;

                case CharacterType.Tricky:
                    jingle = JingleType.OracleAssistTricky;
                    break;

                default:
                    Debug.LogError("リーダーキャラクターのキャラクタータイプが設定されていません");
                    jingle = JingleType.OracleAssistAttacker;
                    break;
            }
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(jingle);
        }

        /// <summary>
        /// In Unity UI, later siblings draw on top. This order puts the opening movie at the back,
        /// then the character, then the additive overlay, with the second movie in front.
        /// </summary>
        private void SortObjects()
        {
            this._movietexture1.transform.SetSiblingIndex(0);
            this._characterImageObject.SetSiblingIndex(1);
            this._oracleAssistAdditiveMovie.transform.SetSiblingIndex(2);
            this._movietexture2.transform.SetSiblingIndex(3);
        }
    }
}
