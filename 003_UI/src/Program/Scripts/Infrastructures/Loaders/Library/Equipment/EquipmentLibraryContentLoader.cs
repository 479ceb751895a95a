/*
 * Forwards equipment library requests to the IEquipmentLibraryContentHttp passed in. GetList
 * returns all contents and Get returns one by GroupID, each as the HTTP observable unchanged.
 */
using Program.Scripts.Domains.Equipment.Group;
using Program.Scripts.Domains.Library.Equipment;
using Program.Scripts.Infrastructures.Http.Library.Equipment;
using System;
using System.Collections.Generic;
using UniRx;

namespace Program.Scripts.Infrastructures.Loaders.Library.Equipment
{
    public class EquipmentLibraryContentLoader
    {
        private readonly IEquipmentLibraryContentHttp _http;

        public EquipmentLibraryContentLoader(IEquipmentLibraryContentHttp http)
        {
            _http = http;
        }

        /// <summary>
        /// Yields an IEnumerable, so whether iterating it twice is cheap depends on the collection
        /// the HTTP layer emits.
        /// </summary>
        public IObservable<IEnumerable<EquipmentLibraryContent>> GetList()
        {
            return _http.GetList();
        }

        public IObservable<EquipmentLibraryContent> Get(GroupID groupID)
        {
            return _http.Get(groupID);
        }
    }
}
