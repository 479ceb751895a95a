/*
 * Fetches the character sell table from the master endpoint and maps each protobuf message to a
 * SellCharacterProfit row.
 */
using System.Linq;
using System.Collections.Generic;
using App.Models;
using ProtoBuf;
using UniRx;
using Program.Scripts.Components.Communication;

namespace Program.Scripts.Domains.Character.Sale {
    public class SellCharacterTableRepository {
        private const string MASTER_SELL_TABLE_END_POINT = "/characters/master/sell_table";
        private readonly IApiClient _apiClient;

        public SellCharacterTableRepository(IApiClient apiClient) {
            _apiClient = apiClient;
        }

        /// <summary>
        /// string.Format with no arguments returns the path unchanged; First() completes the stream
        /// after the first response.
        /// </summary>
        public IObservable<List<SellCharacterProfit>> GetCharacterSellTable() {
            return _apiClient.Get(string.Format(MASTER_SELL_TABLE_END_POINT))
                .Select(MakeByProtobufs)
                .First();
        }

        /// <summary>
        /// An empty response gives an empty list; otherwise each message is cast to SellProfit, and
        /// the cast throws InvalidCastException for a message of any other type.
        /// </summary>
        private List<SellCharacterProfit> MakeByProtobufs(IList<IExtensible> protobufs) {
            if (protobufs.Count < 1) {
                return new List<SellCharacterProfit>();
            }
            var sellTable = protobufs
                .Cast<SellProfit>()
                .Select(SellCharacterProfitsFactory.Make)
                .ToList();
            return sellTable;
        }
    }
}
