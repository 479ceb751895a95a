/*
 * Fills one unit entry on the result screen. It binds the unit thumbnail, plays the base animation
 * only for Rainbow rarity, shows the rarity's drop-crystal sprite once loaded, writes the name and
 * count, and then fills four parameter rows. Each row gets its number as text and an icon loaded
 * asynchronously by parameter type. The four icon loads are grouped in one CompositeDisposable,
 * which is replaced on every SetCharacterParameter call.
 */
using System.Linq;
using BattleStage.Scripts.Domain.Item;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// リザルト画面で表示されるユニット
    /// </summary>
    public class ResultUnit : MonoBehaviour
    {
        [SerializeField] NodeFactory Thumbnail;
        [SerializeField] CRIPlayer ResultBaseAnimator;
        [SerializeField] Image DropCrystal;
        [SerializeField] Text UnitName;
        [SerializeField] Text GotCount;

        /// <summary> それぞれのパラメータのアイコンを表示する </summary>
        [SerializeField] private Image _hpIconImage;
        [SerializeField] private Text _hpText;
        [SerializeField] private Image _attackIconImage;
        [SerializeField] private Text _attackText;
        [SerializeField] private Image _defenceIconImage;
        [SerializeField] private Text _defenceText;
        [SerializeField] private Image _agilityIconImage;
        [SerializeField] private Text _agilityText;

        /// <summary>获得的单位的获取数量 </summary>
        private const string COUNT_FORMAT = "×{0}";
        /// <summary>
        /// Holds the four icon-load subscriptions from the latest call; it is null until the first
        /// one.
        /// </summary>
        private CompositeDisposable _iconsDisposable;

        public void Bind(IResultCharacterViewModel viewModel)
        {
            //詳細に関するサムネイルを表示
            var commonThumbnail = Thumbnail.Instance.GetComponent<CommonUnitThumbnail>();
            commonThumbnail.Bind(viewModel.ThumbnailViewModel, false, true, false);
            
            //ユニットの周りに飛ぶエフェクトを表示
            if (viewModel.Rarity == DropItemRarity.Rainbow)
            {
                ResultBaseAnimator.Play();
            }

            //キャラクターの土台に情を表示する
            CommonIconLoader.LoadDropCrystalIcon(viewModel.Rarity).Subscribe(sprite =>
            {
                DropCrystal.sprite = sprite;
                DropCrystal.gameObject.SetActive(true);
            }).AddTo(this);
            
            //各テキストに値を反映
            UnitName.text = viewModel.CharacterName;
            // Example: a Count of 2 is shown as ×2.
            GotCount.text = string.Format(COUNT_FORMAT, viewModel.Count);
            
            // パラメータを設定する
            SetCharacterParameter(viewModel.CharacterParameters);
        }

        /// <summary>
        /// キャラクターのパラメータを設定する
        /// </summary>
        /// <param name="viewModel">ユニットのパラメータ</param>
        private void SetCharacterParameter(ICharacterParametersViewModel viewModel)
        {
            // 既存のイメージがDisposeされていないとき、前の壞れされる
            _iconsDisposable?.Dispose();
            // Disposing the previous group cancels icon loads still pending from an earlier call,
            // so they cannot overwrite the new icons; this fresh group collects the loads of this
            // call.
            _iconsDisposable = new CompositeDisposable();

            // The new group is also tied to this component, so pending loads are disposed when the
            // GameObject is destroyed.
            _iconsDisposable.AddTo(this);

            //Textの設定
            _hpText.text = viewModel.Hp.ToString();
            // Parameter values are shown with plain ToString, with no prefix or separator, unlike
            // the count.
            _attackText.text = viewModel.Attack.ToString();
            _defenceText.text = viewModel.Defense.ToString();
            _agilityText.text = viewModel.Agility.ToString();

            //アイコンの設定
            CommonIconLoader.LoadParameterIconImage(CharacterStatusParameterType.Hp).SubscribeToImage(_hpIconImage)
                .AddTo(_iconsDisposable);
            CommonIconLoader.LoadParameterIconImage(CharacterStatusParameterType.Attack)
                .SubscribeToImage(_attackIconImage).AddTo(_iconsDisposable);
            CommonIconLoader.LoadParameterIconImage(CharacterStatusParameterType.Defense)
                .SubscribeToImage(_defenceIconImage).AddTo(_iconsDisposable);
            CommonIconLoader.LoadParameterIconImage(CharacterStatusParameterType.Agility)
                .SubscribeToImage(_agilityIconImage).AddTo(_iconsDisposable);
        }

    }
}
