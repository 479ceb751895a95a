/*
 * Outcome codes for receiving presents; Unknown is 0, so an unset field reads as Unknown.
 */
namespace Program.Scripts.Domains.Present
{
    public enum ReceivePresentResultType
    {
        Unknown,
        Success,
        ExpiredDate,
        ItemOverLimitCount,
        CharacterOverLimitCount,
        EquipmentOverLimitCount,
    }
}
