/*
 * Fills one row card of the arena ranking list from a view model in a single Bind call. The rank
 * picks one of four styles: an icon for the top ranks, or a red, green or blue plate showing the
 * number. Texts are set at once, while the thumbnail, class icon, rank icon and common icons
 * arrive through observable loaders that apply the sprite and activate the image when they emit.
 * Awake hides the card, and Bind makes it visible again after its fields are set.
 */
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Arena;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// アリーナリストのカードView
    /// </summary>
    public class ArenaListCardView : MonoBehaviour
    {
        /// <summary>
        /// ランキングの境界　上位3位
        /// </summary>
        private const int RANK_UPPER = 3;
        
        /// <summary>
        /// ランキングの境界　上位10位
        /// </summary>
        private const int RANK_UPPER_MIDDLE = 10;
        
        /// <summary>
        /// ランキングの境界　下位25位
        /// </summary>
        private const int RANK_LOWER_MIDDLE = 25;
        
        /// <summary>
        /// ランキングの境界　下位51位
        /// </summary>
        private const int RANK_LOWER = 51;
        /// <summary>
        /// 順位のIcon
        /// </summary>
        [SerializeField, Header("順位画像")]
        private Image _upperLevelRankingIconUp;
        
        /// <summary>
        /// 順位の赤い背景
        /// </summary>
        [SerializeField, Header("順位プレートA")]
        private Image _rankingBaseRed;

        /// <summary>
        /// 順位の赤い背景部分の順位テキスト
        /// </summary>
        [SerializeField, Header("順位テキストA")]
        private Text _rankingNumberTextRed;

        /// <summary>
        /// 順位の緑色の背景
        /// </summary>
        [SerializeField, Header("順位プレートB")]
        private Image _rankingBaseGreen;

        /// <summary>
        /// 順位の緑色部分の順位テキスト
        /// </summary>
        [SerializeField, Header("順位テキストB")]
        private Text _rankingNumberTextGreen;

        /// <summary>
        /// 順位の青色の背景
        /// </summary>
        [SerializeField, Header("順位プレートC")]
        private Image _rankingBaseBlue;

        /// <summary>
        /// 順位の青色部分の順位テキスト
        /// </summary>
        [SerializeField, Header("順位テキストC")]
        private Text _rankingNumberTextBlue;

        /// <summary>
        /// ユーザーデータを表示するためのグループ
        /// </summary>
        [SerializeField, Header("アリーナ情報グループ")]
        private Button _userInformationButton;

        /// <summary>
        /// 一般サムネイル
        /// </summary>
        [SerializeField, Header("General thumbnail image")]
        private Image _generalThumbnail_Up;
        
        /// <summary>
        /// バトルサムネイル
        /// </summary>
        [SerializeField, Header("Battle thumbnail image")]
        private Image _battleThumbnail_Up;

        /// <summary>
        /// ユーザー名
        /// </summary>
        [SerializeField, Header("ユーザー名")]
        private Text _userNameText;

        /// <summary>
        /// ギルド名のText
        /// </summary>
        [SerializeField, Header("ギルド名")]
        private Text _guildNameText;
        
        /// <summary>
        /// ギルドに未所属時に表示するText
        /// </summary>
        [SerializeField, Header("ギルド未所属時テキスト")]
        private Text _guildNotAffiliatedText;

        /// <summary>
        /// アリーナクラスアイコン
        /// </summary>
        [SerializeField, Header("クラスアイコン")]
        private Image _classIconUp;

        /// <summary>
        /// ランキングポイント
        /// </summary>
        [SerializeField, Header("RP")]
        private Text _rpNumberText;

        /// <summary>
        /// 自分のデータかどうかを表示する為のText
        /// </summary>
        [SerializeField, Header("YOU画像")]
        private Image _arenaListCardTextImage;

        /// <summary>
        /// メンバー共通アイコン
        /// </summary>
        [SerializeField, Header("メンバー共通アイコン")]
        private Image _memberCommonIconImage;
        
        /// <summary>
        /// ギルド共通アイコン
        /// </summary>
        [SerializeField, Header("ギルド共通アイコン")]
        private Image _guildCommonIconImage;
        
        /// <summary>
        /// アリーナリストのカードに渡す情報Viewを生成する
        /// </summary>
        /// <param name="arenaListCardViewModel">アリーナリストのViewModel</param>
        public void Bind(IArenaListCardViewModel arenaListCardViewModel)
        {
            // ランキングの順位の処理
            SetRankIcon(arenaListCardViewModel.Rank);
            
            // ボタンが押された時の処理
            _userInformationButton.OnClickAsObservable().Subscribe(_ =>
            {
                // The common sound effect plays before the view model handles the card click.
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                arenaListCardViewModel.OnClickCard();
            });
            
            // サムネイルの画像を生成
            UserThumbnailCommonLoader.Load(arenaListCardViewModel.CharacterIconID).Subscribe(texture =>
            {
                // SetTexture also activates the thumbnail, so it appears only once the sprite has
                // loaded.
                SetTexture(_generalThumbnail_Up, texture);
            });

            // ユーザー名テキスト
            _userNameText.text = arenaListCardViewModel.UserName;

            // ギルド名テキスト
            SetGuildNameText(arenaListCardViewModel);
            
            // クラスアイコンの生成
            ArenaIconImageLoader.LoadClassIcon(arenaListCardViewModel.ClassID).Subscribe(texture =>
            {
                // The class icon is loaded from the class ID asynchronously, and it can appear
                // after the card is already visible.
                SetTexture(_classIconUp, texture);
            });

            // ランキングポイントテキスト
            _rpNumberText.text = arenaListCardViewModel.RankingPoint.ToString();
            
            // 自分のデータなら、Youを表示
            _arenaListCardTextImage.gameObject.SetActive(arenaListCardViewModel.IsSelf);
            
            // 最後に表示するリストの部分をオンにする。
            gameObject.SetActive(true);

            // 共通アイコンを生成
            LoadMemberCommonIcon();
            // The member and guild icons do not depend on the view model; each card loads them
            // again.
            LoadGuildCommonIcon();
        }

        /// <summary>
        /// ランキングの順位の設定関数
        /// </summary>
        /// <param name="rank">ランキング</param>
        private void SetRankIcon(int rank)
        {
            // Writes every rank passed in to the Unity log.
            Debug.Log(rank);
            // The rank is compared against rising limits. Ranks up to 3, including 0 or negative
            // values, use the rank icon. Ranks 4 to 10 use the red plate, 11 to 25 the green plate
            // and 26 to 51 the blue plate. Above 51, nothing here changes. For example, rank 12
            // fails the first two checks and shows the green plate with the text 12.
            if (rank <= RANK_UPPER)
            {
                // The icon object is not activated in this branch. It becomes visible through
                // SetTexture once the rank sprite arrives.
                ArenaIconImageLoader.LoadRankingIcon(rank).Subscribe(texture =>
                {
                    SetTexture(_upperLevelRankingIconUp, texture);
                });
                _rankingBaseRed.gameObject.SetActive(false);
                _rankingBaseGreen.gameObject.SetActive(false);
                _rankingBaseBlue.gameObject.SetActive(false);
            }
            else if (rank <= RANK_UPPER_MIDDLE)
            {
                // Each plate branch hides the top-rank icon and the other two plates, so exactly
                // one rank display is active.
                _upperLevelRankingIconUp.gameObject.SetActive(false);
                _rankingBaseRed.gameObject.SetActive(true);
                _rankingNumberTextRed.text = rank.ToString();
                _rankingBaseGreen.gameObject.SetActive(false);
                _rankingBaseBlue.gameObject.SetActive(false);
            }
            else if (rank <= RANK_LOWER_MIDDLE)
            {
                _upperLevelRankingIconUp.gameObject.SetActive(false);
                _rankingBaseRed.gameObject.SetActive(false);
                _rankingBaseGreen.gameObject.SetActive(true);
                _rankingNumberTextGreen.text = rank.ToString();
                _rankingBaseBlue.gameObject.SetActive(false);
            }
            else if (rank <= RANK_LOWER)
            {
                // The last tier covers ranks 26 to 51. A rank above 51 leaves every rank object in
                // whatever state it already had.
                _upperLevelRankingIconUp.gameObject.SetActive(false);
                _rankingBaseRed.gameObject.SetActive(false);
                _rankingBaseGreen.gameObject.SetActive(false);
                _rankingBaseBlue.gameObject.SetActive(true);
                _rankingNumberTextBlue.text = rank.ToString();
            }
        }

        /// <summary>
        /// 画像を設定する
        /// </summary>
        /// <param name="image"></param>
        /// <param name="sprite"></param>
        private static void SetTexture(Image image, Sprite sprite)

        {
            // Setting the sprite and activating the object together means an image hidden in the
            // layout shows only once it has content.
            image.sprite = sprite;
            image.gameObject.SetActive(true);
        }

        /// <summary>
        /// 最初からオンになっている部分をオフにするため
        /// </summary>
        private void Awake()
        {
            // The card starts hidden so that a row with no data is never shown. Bind turns it back
            // on as its last synchronous step.
            gameObject.SetActive(false);
        }

        /// <summary>
        /// ギルド名テキストを設定する
        /// </summary>
        private void SetGuildNameText(IArenaListCardViewModel arenaListCardViewModel)
        {
            // A null or empty guild name shows the not-affiliated text in place of the guild name.
            if (string.IsNullOrEmpty(arenaListCardViewModel.GuildName))
            {
                _guildNameText.gameObject.SetActive(false);
                _guildNotAffiliatedText.gameObject.SetActive(true);
                return;
            }

            // On this path, the guild name text's own active state is left as it is; only the
            // not-affiliated text is hidden.
            _guildNameText.text = arenaListCardViewModel.GuildName;
            _guildNotAffiliatedText.gameObject.SetActive(false);
        }

        /// <summary>
        /// メンバーの共通アイコンを生成する
        /// </summary>
        private void LoadMemberCommonIcon()
        {
            // The member icon is shown once the loader emits a sprite.
            CommonIconLoader.LoadGuildMemberIcon().Subscribe(sprite =>
            {
                _memberCommonIconImage.sprite = sprite;
                _memberCommonIconImage.gameObject.SetActive(true);
            });
        }

        /// <summary>
        /// ギルドの共通アイコンを生成する
        /// </summary>
        private void LoadGuildCommonIcon()
        {
            // The guild icon follows the same steps as the member icon: set the sprite, then
            // activate the image.
            CommonIconLoader.LoadGuildNameIcon().Subscribe(sprite =>
            {
                _guildCommonIconImage.sprite = sprite;
                _guildCommonIconImage.gameObject.SetActive(true);
            });
        }
    }
}
