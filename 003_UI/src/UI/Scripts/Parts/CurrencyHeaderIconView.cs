/*
 * Concrete header currency icons: each subclass supplies only the resource ID that
 * HeaderCurrencyIconViewBase hands to CommonIconLoader each time the component is enabled. Two
 * take their IDs from master classes, and three use fixed item ID strings.
 */
using Program.Scripts.Domains.Item.QuestOpenItem.Master;
using UI.Scripts.Common.AssetBundle;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
	public class CurrencyHeaderIconDungeonKeyView : HeaderCurrencyIconViewBase
	{
		protected override string _resourceID => DungeonKeyMaster.RESOURCE_ID;
	}

	public class CurrencyHeaderIconEDungeonKeyView : HeaderCurrencyIconViewBase
	{
		protected override string _resourceID => EDungeonKeyMaster.RESOURCE_ID;
	}

	public class CurrencyHeaderIconGoldView : HeaderCurrencyIconViewBase
	{
		/// <summary>
		/// The sprite is looked up by this literal ID, so it must match an existing header currency
		/// icon resource.
		/// </summary>
		protected override string _resourceID => "Itm0001";
	}

	public class CurrencyHeaderIconMainView : HeaderCurrencyIconViewBase
	{
		protected override string _resourceID => "Itm0003";
	}

	public class CurrencyHeaderIconSubView : HeaderCurrencyIconViewBase
	{
		protected override string _resourceID => "Itm0002";
	}
}
