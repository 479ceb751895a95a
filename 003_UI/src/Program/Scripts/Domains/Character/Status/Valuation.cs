/*
 * Wraps an integer rating in the shared IntValueObject base and adds no behavior.
 */
using UnityEngine;
using Program.Scripts.Domains.Character.Table;
using Program.Scripts.Domains.Base;
using Program.Scripts.Domains.Equipment;

namespace Program.Scripts.Domains.Character.Status
{
    /// <summary>
    /// 評価
    /// </summary>
    public class Valuation : IntValueObject
    {
        public Valuation(int value)
            : base(value)
        {
        }
    }
}
