/*
 * Expansion outcomes; Unknown is 0, Success 1 and NotEnoughCurrencies 2.
 */
using UniRx;

namespace Program.Scripts.Domains.GameUser
{
    public enum ExpansionResultType
    {
        Unknown = 0,
        Success = 1,
        NotEnoughCurrencies = 2,
    }
}
