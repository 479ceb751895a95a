/*
 * Reads the player's gold from the gold endpoint by mapping the API client's response list to a
 * single count.
 */
using System.Collections.Generic;
using System.Linq;
using App.Models;
using Program.Scripts.Components.Communication;
using ProtoBuf;
using UniRx;

namespace Program.Scripts.Domains.Item
{
    public class GoldRepository : IGoldRepository
    {
        private IApiClient _client;

        private const string GOLD_END_POINT = "/gold";
        
        public GoldRepository(IApiClient apiClient)
        {
            _client = apiClient;
        }

        public  IObservable<int> GetGold() {
            return _client.Get(GOLD_END_POINT).Select(MakeByProtobufs);
        }

        /// <summary>
        /// An empty response yields 0. Otherwise only the first message is read, and it must be a
        /// Gold or the cast throws InvalidCastException.
        /// </summary>
        private int MakeByProtobufs(IList<IExtensible> protobufs) {
            if (protobufs.Count < 1) {
                return 0;
            }
            return protobufs.Cast<Gold>().First().count;
        }
    }
}
