/*
 * Serves equipment library entries by passing every query to a loader. GetInstance builds one
 * shared instance on its first call, wiring an HTTP source over the shared API client and a
 * content factory into the loader. The public constructor lets a caller supply its own loader
 * instead. GetList and Get return the loader's observables unchanged.
 */
using System.Collections.Generic;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Equipment.Group;
using Program.Scripts.Infrastructures.Factories.Library.Equipment;
using Program.Scripts.Infrastructures.Http.Library.Equipment;
using Program.Scripts.Infrastructures.Loaders.Library.Equipment;
using UniRx;
using UnityEngine;

namespace Program.Scripts.Domains.Library.Equipment
{
    public class EquipmentLibraryContentRepository : IEquipmentLibraryContentRepository
    {
        private static EquipmentLibraryContentRepository _instance;

        private readonly EquipmentLibraryContentLoader _loader;

        public EquipmentLibraryContentRepository(EquipmentLibraryContentLoader loader)
        {
            _loader = loader;
        }

        /// <summary>
        /// Once an instance is cached, it is returned as is. The first call stores the new instance
        /// in the static field before returning it.
        /// </summary>
        public static EquipmentLibraryContentRepository GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }

            var http = new EquipmentLibraryContentHttp(ApiClient.GetInstance(), new EquipmentLibraryContentFactory());
            var instance = new EquipmentLibraryContentRepository(new EquipmentLibraryContentLoader(http));
            _instance = instance;
            return instance;
        }

        public IObservable<IEnumerable<EquipmentLibraryContent>> GetList()
        {
            return _loader.GetList();
        }

        public IObservable<EquipmentLibraryContent> Get(GroupID groupID)
        {
            return _loader.Get(groupID);
        }
    }
}
