/*
 * A MonoBehaviour that writes an expiration date and an amount into two Text fields. The nested
 * interface supplies the data, and the nested class carries values that are fixed at construction.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// ゲーム内スタミナ、オーブ回復時の更新表示用
    /// </summary>
    public class ExpirationDateAndAmountViewModel : MonoBehaviour
    {
        [SerializeField]
        Text _expirationDateView;
        [SerializeField]
        Text _userHaveAmountView;

        public void Bind(IExpirationDateAndAmount expirationDateAndAmount)
        {
            // Custom format of year/month/day and 24-hour hour:minute; in .NET the slash in a
            // custom format is replaced by the culture's date separator.
            _expirationDateView.text = expirationDateAndAmount.ExpirationDate.ToString("yyyy/MM/dd HH:mm");
            _userHaveAmountView.text = expirationDateAndAmount.Amount.ToString();
        }

        public interface IExpirationDateAndAmount
        {
            int Amount { get; }
            DateTime ExpirationDate { get; }
        }

        public class ExpirationDateAndAmount : IExpirationDateAndAmount
        {
            /// <summary>
            /// Both values are set only here, because the properties are get-only.
            /// </summary>
            public ExpirationDateAndAmount(DateTime expirationDara, int amount)
            {
                ExpirationDate = expirationDara;
                Amount = amount;
            }

            public int Amount { get; }
            public DateTime ExpirationDate { get; }
        }
    }
}
