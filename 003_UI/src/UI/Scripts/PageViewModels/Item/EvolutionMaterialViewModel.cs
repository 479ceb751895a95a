/*
 * Turns shop ether records into item node view models, grouped by ether size, for the evolution
 * material screen. Each record becomes an Item of category EvolutionMaterial whose resource ID is
 * the record's number padded to four digits, and goes into the small, medium or large list. The
 * last record of the input is also wrapped on its own as the single limit-break entry.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Program.Scripts.Domains.Shop;
using UI.Scripts.UIEnum;

namespace UI.Scripts.PageViewModels.Item
{
	public class EvolutionMaterialViewModel
	{
		private List<ItemListNodeSmallViewModel> _lowerItems;

		private List<ItemListNodeSmallViewModel> _mediumItems;

		private List<ItemListNodeSmallViewModel> _highItems;

		private List<ItemListNodeSmallViewModel> _limitBreakItems;

		/// <summary>
		/// 小エーテルのリスト
		/// </summary>
		public ReadOnlyCollection<ItemListNodeSmallViewModel> LowerItems => _lowerItems.AsReadOnly();

		/// <summary>
		/// 中エーテルのリスト
		/// </summary>
		public ReadOnlyCollection<ItemListNodeSmallViewModel> MediumItems => _mediumItems.AsReadOnly();
		
		/// <summary>
		/// 大エーテルのリスト
		/// </summary>
		public ReadOnlyCollection<ItemListNodeSmallViewModel> HighItems => _highItems.AsReadOnly();

		/// <summary>
		/// 限界突破エーテルのリスト
		/// </summary>
		public ReadOnlyCollection<ItemListNodeSmallViewModel> LimitBreakItems => _limitBreakItems.AsReadOnly();

		/// <summary>
		/// The input must hold at least one record, because the last one is read by index; an empty
		/// list gives index -1, and the indexer throws.
		/// </summary>
		public EvolutionMaterialViewModel(List<ShopEtherData> shopEtherData)
		{
			_lowerItems = new List<ItemListNodeSmallViewModel>();
			_mediumItems = new List<ItemListNodeSmallViewModel>();
			_highItems = new List<ItemListNodeSmallViewModel>();
			foreach (var etherData in shopEtherData)
			{
				// The three checks are independent, but a size value matches at most one of them.
				// A record of any other size goes into none of the three lists.
				if (etherData.EtherSizeType == EtherSizeType.Small)
				{
					// Format D4 pads the numeric resource ID to four digits, so 7 becomes 0007 and
					// 12345 stays 12345. The end date is DateTime.MinValue, which the item node
					// view models in this namespace read as no expiry.
					_lowerItems.Add(new ItemListNodeSmallViewModel(new Program.Scripts.Domains.Item.Item(
						new Program.Scripts.Domains.Item.MasterData(etherData.ID, new Program.Scripts.Domains.Item.ResourceID(string.Format("{0:D4}", etherData.ResourceID)),
							etherData.Name, etherData.Description, Program.Scripts.Domains.Item.Category.EvolutionMaterial,
							1), (uint)etherData.HaveEther, System.DateTime.MinValue)));
				}

				if (etherData.EtherSizeType == EtherSizeType.Medium)
				{
					_mediumItems.Add(new ItemListNodeSmallViewModel(new Program.Scripts.Domains.Item.Item(
						new Program.Scripts.Domains.Item.MasterData(etherData.ID, new Program.Scripts.Domains.Item.ResourceID(string.Format("{0:D4}", etherData.ResourceID)),
							etherData.Name, etherData.Description, Program.Scripts.Domains.Item.Category.EvolutionMaterial,
							1), (uint)etherData.HaveEther, System.DateTime.MinValue)));
				}
				if (etherData.EtherSizeType == EtherSizeType.Large)
				{
					_highItems.Add(new ItemListNodeSmallViewModel(new Program.Scripts.Domains.Item.Item(
						new Program.Scripts.Domains.Item.MasterData(etherData.ID, new Program.Scripts.Domains.Item.ResourceID(string.Format("{0:D4}", etherData.ResourceID)),
							etherData.Name, etherData.Description, Program.Scripts.Domains.Item.Category.EvolutionMaterial,
							1), (uint)etherData.HaveEther, System.DateTime.MinValue)));
				}
			}

			// The limit-break entry is whichever record comes last, so the caller's ordering
			// decides it. That record may also appear in one of the size lists above.
			var shopEtherDatum = shopEtherData[shopEtherData.Count - 1];
			_limitBreakItems = new List<ItemListNodeSmallViewModel>()
			{
				new ItemListNodeSmallViewModel(
					new Program.Scripts.Domains.Item.Item(
						new Program.Scripts.Domains.Item.MasterData(shopEtherDatum.ID, new Program.Scripts.Domains.Item.ResourceID(string.Format("{0:D4}", shopEtherDatum.ResourceID)),
							shopEtherDatum.Name, shopEtherDatum.Description, Program.Scripts.Domains.Item.Category.EvolutionMaterial,
							1), (uint)shopEtherDatum.HaveEther, System.DateTime.MinValue))
			};
		}
	}
}
