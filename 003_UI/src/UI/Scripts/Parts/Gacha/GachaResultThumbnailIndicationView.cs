/*
 * Builds the thumbnail for one gacha result under the thumbnail node. The goods type selects the
 * character, equipment or item prefab, and the item count label is shown only for items.
 */
using UI.Scripts.Interfaces.Gacha;
using UI.Scripts.UIEnum;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Gacha
{
	/// <summary>
	/// ガチャ結果のサムネを描画します。
	/// </summary>
	public class GachaResultThumbnailIndicationView : MonoBehaviour
	{
		/// <summary>
		/// ガチャ結果のサムネ表示Node
		/// </summary>
		[SerializeField, Header("ガチャ結果サムネイルのNode")]
		private GameObject _thumbnailParts = default;

		/// <summary>
		/// キャラサムネプレハブ
		/// </summary>
		[SerializeField, Header("キャラサムネイルのPrefab")]
		private CommonUnitThumbnail _charaThumbnail = default;

		/// <summary>
		/// 装備サムネプレハブ
		/// </summary>
		[SerializeField, Header("装備サムネイルのPrefab")]
		private CommonEquipmentThumbnail _equipThumbnail = default;

		/// <summary>
		/// アイテムサムネUI
		/// </summary>
		[SerializeField, Header("アイテムサムネイルPrefab")]
		private CommonItemThumbnail _itemThumbnail = default;
		
		/// <summary>
		/// 個数Node
		/// </summary>
		[SerializeField, Header("アイテム個数のNode")]
		private GameObject _countBase = default;

		/// <summary>
		/// 個数
		/// </summary>
		[SerializeField, Header("アイテム個数")]
		private Text _countText = default;
		
		/// <summary>
		/// For example, an ItemCount of 3 displays as "×3".
		/// </summary>
		private const string ITEM_COUNT_FORMAT = "×{0}";
		
		/// <summary>
		/// Viewにバインド処理
		/// </summary>
		/// <param name="viewModel">Viewに表示する内容</param>
		public void Bind(IGachaResultThumbnailIndicationViewModel viewModel)
		{
			// For a GoodsType other than these three, no thumbnail is created and the count node
			// keeps its current state.
			switch (viewModel.GoodsType)
			{
				case GoodsType.Character:
					{
						// Each call adds a new child under the node, and this method removes none
						// of the existing ones.
						var viewObj = Instantiate(_charaThumbnail,  _thumbnailParts.transform ,false);
						var charaThumbnailView = viewObj.GetComponent<CommonUnitThumbnail>();
						charaThumbnailView.Bind(viewModel.CharacterThumbnailViewModel, false, true, false);

						_countBase.gameObject.SetActive(false);
					}
					break;
				case GoodsType.Equipment:
					{
						var equipThumbnailView = Instantiate(_equipThumbnail,  _thumbnailParts.transform ,false);
						var charaThumbnailView = equipThumbnailView.GetComponent<CommonEquipmentThumbnail>();
						charaThumbnailView.Bind(viewModel.EquipmentThumbnailViewModel, false, false);
						
						_countBase.gameObject.SetActive(false);
					}
					break;
				case GoodsType.Item:
					{
						var viewObj = Instantiate(_itemThumbnail,  _thumbnailParts.transform ,false);
						var itemThumbnailView = viewObj.GetComponent<CommonItemThumbnail>();
						itemThumbnailView.Bind(viewModel.ItemThumbnailViewModel);
						
						// Only items show a count; characters and equipment hide the count node.
						_countBase.gameObject.SetActive(true);
						_countText.text = string.Format(ITEM_COUNT_FORMAT, viewModel.ItemCount);
					}
					break;
			}
		}
	}
}
