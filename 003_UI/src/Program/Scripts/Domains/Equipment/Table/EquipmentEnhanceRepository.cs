/*
 * Lazily created singleton that serves equipment enhancement tables: level experience for a given
 * valuation, enhancement cost, and experience gained when an item is used as material. Each method
 * passes straight through to a loader built over an HTTP client on the shared API client. It
 * returns the loader's observable unchanged, so errors and timing come from the loader.
 */
using Program.Scripts.Infrastructures.Http.Equipment;
using Program.Scripts.Infrastructures.Loaders.Equipment;
using System.Collections.Generic;
using UniRx;

namespace Program.Scripts.Domains.Equipment.Table
{
    public class EquipmentEnhanceRepository : IEquipmentEnhanceRepository
    {
        private static EquipmentEnhanceRepository _instance;

        private readonly EquipmentEnhanceLoader _equipmentLoader;

        private EquipmentEnhanceRepository(EquipmentEnhanceLoader equipmentLoader)
        {
            _equipmentLoader = equipmentLoader;
        }

        /// <summary>
        /// The first call builds the loader chain; later calls return the same instance, so every
        /// caller shares one loader.
        /// </summary>
        public static EquipmentEnhanceRepository GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }

            _instance = new EquipmentEnhanceRepository(
                new EquipmentEnhanceLoader(new EquipmentEnhanceHttp(Components.Communication.ApiClient.GetInstance())));

            return _instance;
        }

        /// <summary>
        /// Passes the valuation through to the loader, which returns the level experience rows for
        /// it.
        /// </summary>
        public IObservable<List<EquipmentExperienceRow>> GetExperienceTable(int valuation)
        {
            return _equipmentLoader.GetExperienceTable(valuation);
        }

        public IObservable<List<EquipmentEnhancementCostRow>> GetExpCostTable()
        {
            return _equipmentLoader.GetExpCostTable();
        }

        public IObservable<List<EquipmentExperienceAsMaterialRow>> GetMaterialExperienceTable()
        {
            return _equipmentLoader.GetMaterialExperienceTable();
        }
    }
}
