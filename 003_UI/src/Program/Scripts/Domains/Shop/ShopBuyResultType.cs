/*
 * Purchase outcome codes; Unknown is 0, so unset values read as Unknown.
 */
namespace Program.Scripts.Domains.Shop
{
    public enum ShopBuyResultType
    {
        Unknown,
        Success,
        ItemOverLimitCount,
        CharacterOverLimitCount,
        EquipmentOverLimitCount,
    }
}
