/*
 * Wraps a game user's int id in IntValueObject.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.GameUser
{
    /// <summary>
    /// ゲームユーザーID
    /// </summary>
    public class ID : IntValueObject
    {
        public ID(int value) : base(value) { }
    }
}
