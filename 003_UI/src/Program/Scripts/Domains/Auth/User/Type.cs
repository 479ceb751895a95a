/*
 * Internal enum of user kinds, numbered 0 to 5 in declaration order.
 */
namespace Program.Scripts.Domains.Auth.User
{
    /// <summary>
    /// ユーザーの種類
    /// </summary>
    internal enum Type
    {
        TORVATRAWeb = 0,
        TORVATRANative = 1,
        AndroidGuest = 2,
        IosGuest = 3,
        AndroidTorvatra = 4,
        AndroidIos = 5,
    }
}
