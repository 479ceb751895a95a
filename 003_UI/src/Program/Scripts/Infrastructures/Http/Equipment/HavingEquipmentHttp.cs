/*
 * Sends equipment requests through the injected IApiClient and converts the protobuf replies into
 * domain objects: list, mark as seen, lock, sell and enhance. Each request wraps a single
 * parameter message in a list. Replies go through private converters backed by EquipmentFactory
 * and EquipmentProfitsFactory. Every call except PostEnhance applies First, so its observable
 * completes after one result.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Equipment.Sale;
using Program.Scripts.Infrastructures.Factories.Equipment;
using ProtoBuf;
using UniRx;
using Unit = UniRx.Unit;
using App.Models;
using EnhancementEquipmentResult = App.Models.EnhancementEquipmentResult;

namespace Program.Scripts.Infrastructures.Http.Equipment
{
    public class HavingEquipmentHttp : IHavingEquipmentHttp
    {
        private const string API_EQUIPMENT_LIST = "/equipments";
        private const string API_EQUIPMENT_SEE = "/equipments/see";
        private const string API_EQUIPMENT_LOCK_FORMAT = "/equipments/{0}";
        private const string API_EQUIPMENT_ENHANCEMENT_FORMAT = "/equipments/{0}/enhancement";
        private const string API_EQUIPMENT_SELL = "/equipments/sell";

        private readonly IApiClient _client;

        public HavingEquipmentHttp(IApiClient apiClient)
        {
            _client = apiClient;
        }

        /// <summary>
        /// Every element must be an App.Models.Equipment, and each is mapped to the domain
        /// Equipment. An empty reply gives an empty list.
        /// </summary>
        private List<Domains.Equipment.Equipment> MakeEquipmentsByProtobufs(IList<IExtensible> protobufs)
        {
            if (protobufs.Count < 1) return new List<Domains.Equipment.Equipment>();

            return protobufs.Cast<App.Models.Equipment>()
                .Select(EquipmentFactory.Make)
                .ToList();
        }

        /// <summary>
        /// Only the first SellEquipmentResult is converted, because Select is lazy and
        /// FirstOrDefault stops after one. An empty reply becomes an EquipmentSellProfits built
        /// from two zeros and an empty list.
        /// </summary>
        private EquipmentSellProfits MakeProfitsByProtobufs(IList<IExtensible> protobufs)
        {
            if (protobufs.Count < 1)
                return new EquipmentSellProfits(0, 0, new List<EquipmentSellProfit>());

            return protobufs
                .Cast<SellEquipmentResult>()
                .Select(EquipmentProfitsFactory.Make)
                .FirstOrDefault();
        }

        public IObservable<IEnumerable<Domains.Equipment.Equipment>> GetEquipmentList()
        {
            return _client.Get(API_EQUIPMENT_LIST)
                .Select(protobufs => (IEnumerable<Domains.Equipment.Equipment>)MakeEquipmentsByProtobufs(protobufs))
                .First();
        }

        public IObservable<Unit> RemoveNewFlag(IEnumerable<Domains.Equipment.Equipment> equipments)
        {
            var parameter = new EquipmentSeeParameter();
            // Only the UserEquipID of each equipment is sent. The reply body is discarded and
            // mapped to Unit.Default.
            parameter.equipmentIdList.AddRange(equipments.Select(e => e.UserEquipID));

            var protobuf = new List<IExtensible> {parameter};

            return _client.Post(API_EQUIPMENT_SEE, protobuf)
                .Select(_ => Unit.Default)
                .First();
        }

        public IObservable<Domains.Equipment.Equipment> UpdateLockStatement(int userEquipID, bool isLock)
        {
            var parameter = new EquipLockParameter {isLocked = isLock};
            var protobuf = new List<IExtensible> {parameter};

            // The ID goes in the path, so 42 becomes /equipments/42. The first equipment in the
            // reply is returned, or the default value if the reply holds none.
            return _client.Post(string.Format(API_EQUIPMENT_LOCK_FORMAT, userEquipID), protobuf)
                .Select(protobufs => MakeEquipmentsByProtobufs(protobufs).FirstOrDefault())
                .First();
        }

        public IObservable<EquipmentSellProfits> Sale(IEnumerable<ID> ids)
        {
            var parameter = new EquipmentSellParameter();
            // Each ID is unwrapped to its Value before sending.
            parameter.equipmentIdList.AddRange(ids.Select(x => x.Value));

            var protobuf = new List<IExtensible> {parameter};

            return _client.Post(API_EQUIPMENT_SELL, protobuf)
                .Select(protobufs => MakeProfitsByProtobufs(protobufs))
                .First();
        }

        public IObservable<IEnhancementEquipmentResult> PostEnhance(Domains.Equipment.Equipment equipment,
            IEnumerable<Domains.Equipment.Equipment> materialEquipments)
        {
            var param = new EquipmentEnhanceParameter();
            param.materialEquipmentIdList.AddRange(materialEquipments.Select(m=>m.UserEquipID));

            // Casting to IExtensible builds the List<IExtensible> that Post takes, holding just
            // the one parameter.
            var protobuf = new[] {param}.Cast<IExtensible>().ToList();

            // The base equipment's UserEquipID goes in the path and the material IDs go in the
            // body. First throws if the reply holds no element, and with no trailing First the
            // stream is not cut off after one reply.
            return _client.Post(string.Format(API_EQUIPMENT_ENHANCEMENT_FORMAT ,equipment.UserEquipID), protobuf)
                .Select(protobufs => protobufs.Cast<EnhancementEquipmentResult>().First())
                .Select(MakeEnhancementEquipmentByProtobufs);
        }

        private IEnhancementEquipmentResult MakeEnhancementEquipmentByProtobufs(EnhancementEquipmentResult result)
        {
            return EquipmentFactory.Make(result);
        }
    }
}
