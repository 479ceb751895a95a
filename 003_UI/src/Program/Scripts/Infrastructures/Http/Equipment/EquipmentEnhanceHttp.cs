/*
 * Fetches three equipment master tables from the server through the injected IApiClient and turns
 * each protobuf reply into a list of domain rows using EquipmentEnhanceTableFactory. Each public
 * method sends one GET, maps the reply with its own private converter and returns an observable.
 * The level and cost tables complete after their first reply, while the material experience table
 * passes on every reply the client emits.
 */
using System.Collections.Generic;
using System.Linq;
using App.Models;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Equipment.Table;
using Program.Scripts.Infrastructures.Factories.Equipment;
using ProtoBuf;
using UniRx;

namespace Program.Scripts.Infrastructures.Http.Equipment
{
    public class EquipmentEnhanceHttp : IEquipmentEnhanceHttp
    {
        /// <summary>
        /// Formatted with the valuation given to GetExperienceTable, so a valuation of 3 requests
        /// /equipments/master/level_tables/3.
        /// </summary>
        private const string API_EQUIPMENT_ENHANCE = "/equipments/master/level_tables/{0}";
        private const string API_MATERIAL_EQUIPMENT_ENHANCE = "/equipments/master/experience_table";
        private const string API_EQUIPMENT_ENHANCE_COST = "/equipments/master/enhancement/gold_table";

        private readonly IApiClient _client;

        public EquipmentEnhanceHttp(IApiClient apiClient)
        {
            _client = apiClient;
        }

        public IObservable<List<EquipmentExperienceRow>> GetExperienceTable(int valuation)
        {
            return _client.Get(string.Format(API_EQUIPMENT_ENHANCE, valuation))
                .Select(MakeByProtobufs)
                .First();
        }

        private List<EquipmentExperienceRow> MakeByProtobufs(IList<IExtensible> protobufs)
        {
            // An empty reply gives an empty list. Otherwise every element must be an
            // EquipmentLevelThreshold, or Cast throws.
            if (protobufs.Count < 1) return new List<EquipmentExperienceRow>();

            return protobufs
                .Cast<EquipmentLevelThreshold>()
                .Select(EquipmentEnhanceTableFactory.Make)
                .ToList();
        }

        public IObservable<List<EquipmentEnhancementCostRow>> GetExpCostTable()
        {
            return _client.Get(API_EQUIPMENT_ENHANCE_COST)
                .Select(MakeByProtobufsCost)
                .First();
        }

        private List<EquipmentEnhancementCostRow> MakeByProtobufsCost(IList<IExtensible> protobufs)
        {
            if (protobufs.Count < 1) return new List<EquipmentEnhancementCostRow>();

            return protobufs
                .Cast<EquipmentMaterialEnhancementGoldTable>()
                .Select(EquipmentEnhanceTableFactory.Make)
                .ToList();
        }

        public IObservable<List<EquipmentExperienceAsMaterialRow>> GetMaterialExperienceTable()
        {
            // There is no First here, so each reply the client emits produces a new list instead
            // of the stream completing after one.
            return _client.Get(API_MATERIAL_EQUIPMENT_ENHANCE)
                .Select(MakeByProtobufsMaterialExp);
        }

        private List<EquipmentExperienceAsMaterialRow> MakeByProtobufsMaterialExp(IList<IExtensible> protobufs)
        {
            if (protobufs.Count < 1) return new List<EquipmentExperienceAsMaterialRow>();

            return protobufs
                .Cast<EquipmentMaterialEnhancementExperience>()
                .Select(EquipmentEnhanceTableFactory.Make)
                .ToList();
        }
    }
}
