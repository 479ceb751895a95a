/*
 * Master data for a paid premium currency: platform, name, description and an optional expiry.
 * ToItem turns it into a display Item whose icon resource is chosen from the bonus amount first,
 * then from the purchased amount, then a default.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Item;
using Program.Scripts.Utils;

namespace Program.Scripts.Domains.Currency.Master
{
	public class PaidMainCurrencyMaster
	{
		/// <summary>
		/// Default resource, used when neither lookup matches; the entry for 12 maps to the same
		/// ID.
		/// </summary>
		const string RESOURCE_ID              = "Itm0003";
		const string RESOURCE_ID_12           = "Itm0003";
		const string RESOURCE_ID_48           = "Itm5002";
		const string RESOURCE_ID_96           = "Itm5003";
		const string RESOURCE_ID_240          = "Itm5004";
		const string RESOURCE_ID_480          = "Itm5005";
		const string RESOURCE_ID_980          = "Itm5006";
		const string RESOURCE_ID_BONUS_6      = "Itm5012";
		const string RESOURCE_ID_BONUS_24     = "Itm5013";
		const string RESOURCE_ID_BONUS_48     = "Itm5014";
		const string RESOURCE_ID_BONUS_120    = "Itm5015";
		const string RESOURCE_ID_BONUS_240    = "Itm5016";
		const string RESOURCE_ID_BONUS_490    = "Itm5017";
		const int ITEM_MASTER_ID            = 0;
		
		public PaidMainCurrencyMaster(
			Platform platform,
			string name,
			string description,
			uint? expirationSeconds
		)
		{
			Platform = platform;
			Name = name;
			Description = description;
			ExpirationSeconds = expirationSeconds;
		}
		
		public Platform Platform { get; private set; }
		
		public string Name { get; private set; }

		public string Description { get; private set; }

		public uint? ExpirationSeconds { get; private set; }

		/// <summary>
		/// True only when an expiry in seconds was supplied.
		/// </summary>
		public bool HasExpirationSetting()
		{
			return ExpirationSeconds.HasValue;
		}

		static readonly Dictionary<int, string> BonusResourceIDMap = new Dictionary<int, string>
			{
				{ 6,   RESOURCE_ID_BONUS_6 },
				{ 24,  RESOURCE_ID_BONUS_24 },
				{ 48,  RESOURCE_ID_BONUS_48 },
				{ 120, RESOURCE_ID_BONUS_120 },
				{ 240, RESOURCE_ID_BONUS_240 },
				{ 490, RESOURCE_ID_BONUS_490 }
			};
		
		static readonly Dictionary<int, string> ResourceIDMap = new Dictionary<int, string>
		{
			{ 12,  RESOURCE_ID_12 },
			{ 48,  RESOURCE_ID_48 },
			{ 96,  RESOURCE_ID_96 },
			{ 240, RESOURCE_ID_240 },
			{ 480, RESOURCE_ID_480 },
			{ 980, RESOURCE_ID_980 }
		};

		/// <summary>
		/// The bonus table wins: bonusCount 24 gives Itm5013 whatever currentCount is. Otherwise a
		/// warning is logged and currentCount is looked up instead. So bonusCount 0 with
		/// currentCount 96 gives Itm5003, and with currentCount 100 it gives the default Itm0003. A
		/// bonus of 0 always logs the warning.
		/// </summary>
		public Item.Item ToItem(int currentCount, int bonusCount)
		{
			string resourceID;
			if (!BonusResourceIDMap.TryGetValue(bonusCount, out resourceID))
			{
				Log.Warning($"有償課金通貨のボーナス数{bonusCount}のリソースが未定義");
				resourceID = ResourceIDMap.ContainsKey(currentCount) ? ResourceIDMap[currentCount] : RESOURCE_ID;
			}
			
			// The item is built with master ID 0, the HavingItems category and a UnixTime of 0.
			var masterData = new MasterData(ITEM_MASTER_ID, new ResourceID(resourceID), Name, Description,
															Category.HavingItems, 1);
			return new Item.Item(masterData, (new UnixTime(0)));
		}
	}
}
