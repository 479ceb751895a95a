/*
 * Fetches the equipment library and converts each protobuf entry with the injected factory; Get
 * runs the same list call and picks the entry whose equipment group ID equals the given one.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Equipment.Group;
using Program.Scripts.Domains.Library.Equipment;
using Program.Scripts.Infrastructures.Factories.Library.Equipment;
using ProtoBuf;
using UniRx;
using UnityEngine;

namespace Program.Scripts.Infrastructures.Http.Library.Equipment
{
    public class EquipmentLibraryContentHttp : IEquipmentLibraryContentHttp
    {
        const string API_LIST = "/libraries/equipments";
        readonly IApiClient _client;
        readonly EquipmentLibraryContentFactory _factory;

        public EquipmentLibraryContentHttp(IApiClient apiClient, EquipmentLibraryContentFactory factory)
        {
            _client = apiClient;
            _factory = factory;
        }

        public IObservable<IEnumerable<EquipmentLibraryContent>> GetList()
        {
            return _client.Get(API_LIST)
                .Select(protobufs => protobufs.Cast<App.Models.EquipmentLibraryContent>().Select(model =>
                {
                    return _factory.Make(model);
                })).First();
        }

        public IObservable<EquipmentLibraryContent> Get(GroupID groupID)
        {
            return GetList().Select((contentList) =>
            {
                // A group absent from the list makes First throw InvalidOperationException,
                // delivered to subscribers as an error; matching compares ID.Value, not GroupID
                // instances.
                return contentList.First((content) =>
                {
                    return content.EquipmentGroup.ID.Value.Equals(groupID.Value);
                });
            });
        }
    }
}
