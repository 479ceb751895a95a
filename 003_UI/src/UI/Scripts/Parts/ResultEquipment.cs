/*
 * Fills one equipment entry on the result screen. It binds the thumbnail component found on the
 * NodeFactory's instance and plays the base animation only for Rainbow rarity. It also loads the
 * drop-crystal sprite for the rarity asynchronously, activating the image when the sprite arrives,
 * and writes the name, the count and three effect lines as formatted text. The sprite subscription
 * is tied to this object, so it is disposed if the object is destroyed before loading finishes.
 */
using BattleStage.Scripts.Domain.Item;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// リザルト画面で表示される装備
    /// </summary>
    public class ResultEquipment : MonoBehaviour
    {
        [SerializeField] NodeFactory Thumbnail;
        [SerializeField] CRIPlayer ResultBaseAnimator;
        
        /// <summary>土台の前に表示される画像</summary>
        [SerializeField] Image DropCrystal;
        
        /// <summary>プレイヤーが獲得した装備の名前</summary>
        [SerializeField] Text EquipmentName;
        
        /// <summary>プレイヤーが装備を獲得した数</summary>
        [SerializeField] Text GotCount;

        /// <summary>メインのパラメーター名</summary>
        [SerializeField] Text MainEffectName;
        
        /// <summary>メインのパラメーター増加値</summary>
        [SerializeField] Text MainEffectValue;
        
        /// <summary>サブのパラメーター名</summary>
        [SerializeField] Text SubEffectName;
        
        /// <summary>サブのパラメーター増加値</summary>
        [SerializeField] Text SubEffectValue;
        
        /// <summary>ランダムボーナスのパラメーター名</summary>
        [SerializeField] Text RandomEffectName;
        
        /// <summary>ランダムボーナスのパラメーター増加値</summary>
        [SerializeField] Text RandomEffectValue;
        
        /// <summary>アイテムの数を表示するエフェクトの文字</summary>
        private const string DROP_COUNT_FORMAT = "×{0}";
        
        /// <summary>メインのパラメーターの増加値</summary>
        private const string MAIN_EFFECT_FORMAT = "+{0}";
        
        /// <summary>サブのパラメーターの増加値</summary>
        private const string SUB_EFFECT_FORMAT = "+{0}%";
        
        /// <summary>ランダムボーナスのパラメータの増加値</summary>
        private const string RANDOM_EFFECT_FORMAT = "+{0}%";
        
        /// <summary>
        /// The texts are written right after the sprite load starts, so names and values appear
        /// before the crystal sprite arrives.
        /// </summary>
        public void Bind(IResultEquipmentViewModel viewModel)
        {
            //装備のサムネイルを表示
            var thumbnail = Thumbnail.Instance.GetComponent<CommonEquipmentThumbnail>();
            thumbnail.Bind(viewModel.ThumbnailViewModel, false, false);
            
            //装備の周りに飛ぶエフェクトを表示
            if (viewModel.Rarity == DropItemRarity.Rainbow)
            {
                ResultBaseAnimator.Play();
            }

            //装備の後に表示される、虹色のエフェクトを生成する
            CommonIconLoader.LoadDropCrystalIcon(viewModel.Rarity).Subscribe(sprite =>
            {
                DropCrystal.sprite = sprite;
                DropCrystal.gameObject.SetActive(true);
            }).AddTo(this);
            
            //各テキストに値を反映させる
            EquipmentName.text = viewModel.EquipmentName;
            // Example: a GotCount of 3 is shown as ×3.
            GotCount.text = string.Format(DROP_COUNT_FORMAT, viewModel.GotCount);
            InitializeEquipmentParameters(viewModel);
        }

        /// <summary>
        /// この装備が持っているパラメーターを設定し表示する
        /// </summary>
        /// <param name="viewModel">Result画面で使われるドロップ装備のViewModel</param>
        private void InitializeEquipmentParameters(IResultEquipmentViewModel viewModel)
        {
            //装備のパラメーターを表示
            MainEffectName.text = viewModel.MainEffectName;
            // Main values get only a plus sign, so 120 becomes +120, while sub and random values
            // also get a percent sign, so 5 becomes +5%. string.Format formats the numbers with
            // the current culture.
            MainEffectValue.text = string.Format(MAIN_EFFECT_FORMAT, viewModel.MainEffectValue);
            
            SubEffectName.text = viewModel.SubEffectName;
            SubEffectValue.text = string.Format(SUB_EFFECT_FORMAT, viewModel.SubEffectValue);
            
            RandomEffectName.text = viewModel.RandomEffectName;
            RandomEffectValue.text = string.Format(RANDOM_EFFECT_FORMAT, viewModel.RandomEffectValue);
        }

    }
}
