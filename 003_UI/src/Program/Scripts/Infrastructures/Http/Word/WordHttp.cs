/*
 * Turns word API responses into domain Word objects through the injected WordFactory. GetList
 * sends a GET to the list path and maps each returned protobuf through the factory. See sends a
 * PUT to the per-word path and builds a Word from the first element of the returned list only.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Word;
using Program.Scripts.Infrastructures.Factories.Word;
using UniRx;

namespace Program.Scripts.Infrastructures.Http.Word
{
    public class WordHttp : IWordHttp
    {
        private readonly IApiClient _client;
        private readonly WordFactory _factory;

        private const string API_LIST = "/words";
        /// <summary>
        /// The {0} slot is filled with the word's Id value, so an Id of 5 gives "/words/5/see".
        /// </summary>
        private const string API_SEE = "/words/{0}/see";

        public WordHttp(IApiClient apiClient, WordFactory factory)
        {
            this._client = apiClient;
            this._factory = factory;
        }

        public IObservable<List<Domains.Word.Word>> GetList()
        {
            return this._client.Get(API_LIST)
                .Select(MakeListFromProtobufs);
        }

        public IObservable<Domains.Word.Word> See(Domains.Word.Word word)
        {
            var url = string.Format(API_SEE, word.Id.Value);
            // If the response list is empty, First throws inside the Select, so the observable
            // errors instead of emitting a Word.
            return this._client.Put(url)
                .Select((protobufs) =>
                {
                    //すでに見てあるのでリストで帰ってくるのだが、実際には1つで帰ってくる
                    return this._factory.Make(protobufs.Cast<App.Models.Word>().First());
                });
        }

        private List<Domains.Word.Word> MakeListFromProtobufs(List<ProtoBuf.IExtensible> protobufs)
        {
            // Cast throws if any element is not an App.Models.Word. Select and ToList keep the
            // server's order.
            return protobufs.Cast<App.Models.Word>()
                .Select(wordModel => this._factory.Make(wordModel))
                .ToList();
        }
    }
}
