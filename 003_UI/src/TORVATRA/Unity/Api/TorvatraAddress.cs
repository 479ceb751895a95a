/*
 * Wraps the formatted address text of a person and converts it to and from the JSON-layer Address
 * type, which carries that single formatted field.
 */
using System;
using TORVATRA.Unity.Json;

namespace TORVATRA.Unity.Api
{
    /// <summary>
    /// Dmm住所クラス
    /// <br>Person取得クエリの$fields部分に、address,addresses(単数形でなく複数形)を含めることで、
    /// <br>レスポンスにAddressのデータ部分が入る。</br>
    /// </summary>
    [System.Serializable]
    [System.Obsolete("use TORVATRA.Unity.RestApiHelper instead.")]
    public class TorvatraAddress
    {
        public TorvatraAddress()
        {
        }

        /// <summary>
        /// Sets only Formatted; the parameterless constructor leaves it null.
        /// </summary>
        public TorvatraAddress(string formatted)
        {
            this.Formatted = formatted;
        }

        public string Formatted { get; set; }

        /// <summary>
        /// AddressをDmmAddressに暗黙的に変換する。
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public static implicit operator TorvatraAddress(Address other)
        {
            // A person read without the addresses field has none.
            if (other == null) return null;
            return new TorvatraAddress
            {
                Formatted = other.formatted,
            };
        }

        /// <summary>
        /// TorvatraAddressをAddressに変換する。
        /// </summary>
        /// <returns></returns>
        public Address Compat()
        {
            // Creates a new Address on each call, so changing the result's field does not change
            // this instance.
            return new Address
            {
                formatted = this.Formatted,
            };
        }
    }
}
