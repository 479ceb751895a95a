/*
 * Fills one item entry on the result screen. It binds the item thumbnail, plays the base animation
 * only for Rainbow rarity and shows the drop-crystal image once its sprite has loaded. It also
 * writes the name, the count and the description. The sprite subscription is disposed with this
 * object.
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
    /// リザルト画面で表示されるアイテム
    /// </summary>
    public class ResultItem : MonoBehaviour
    {
        [SerializeField] NodeFactory Thumbnail;
        [SerializeField] CRIPlayer ResultBaseAnimator;
        /// <summary>土台の前に表示される画像</summary>
        [SerializeField] Image DropCrystal;
        /// <summary>プレイヤーが獲得したアイテムの名前</summary>
        [SerializeField] Text ItemName;
        /// <summary>プレイヤーが獲得したアイテムの個数</summary>
        [SerializeField] Text GotCount;

        /// <summary>獲得できたアイテムの数・個数</summary>
        private const string COUNT_FORMAT = "×{0}";
        [SerializeField] Text _description;

        public void Bind(IResultItemViewModel viewModel)
        {
            // アイテムのサムネイルを生成する
            var thumbnail = Thumbnail.Instance.GetComponent<CommonItemThumbnail>();
            thumbnail.Bind(viewModel.ThumbnailViewModel);
            
            //アイテムの土台に飛ぶエフェクトを表示
            if (viewModel.Rarity == DropItemRarity.Rainbow)
            {
                // For other rarities the CRIPlayer is not played, but the crystal sprite below is
                // still loaded for every rarity.
                ResultBaseAnimator.Play();
            }
            
            //アイテムの土台から飛ぶエフェクトを生成する
            CommonIconLoader.LoadDropCrystalIcon(viewModel.Rarity).Subscribe(sprite =>
            {
                DropCrystal.sprite = sprite;
                DropCrystal.gameObject.SetActive(true);
            }).AddTo(this);
            
            //各テキストに値を反映させる
            ItemName.text = viewModel.ItemName;
            // Example: a count of 12 is shown as ×12.
            GotCount.text = string.Format(COUNT_FORMAT, viewModel.GotCount);
            
            // アイテムの説明を反映
            _description.text = viewModel.Description;
        }

        
    }
}
