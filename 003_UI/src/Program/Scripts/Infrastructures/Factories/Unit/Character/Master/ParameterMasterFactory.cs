/*
 * Turns status parameter masters into ParameterMaster values, each holding a minimum and two tier
 * maxima. Rate parameters stay float and integer parameters stay int, using two overloads. A
 * shared instance is created on the first GetInstance call.
 */
using App.Models;
using Program.Scripts.Domains.Character.Master;

namespace Program.Scripts.Infrastructures.Factories.Unit.Character.Master
{
    public class ParameterMasterFactory
    {
        private static ParameterMasterFactory _instance;

        public ParameterMasterFactory()
        {
        }

        public static ParameterMasterFactory GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }

            _instance = new ParameterMasterFactory();
            return _instance;
        }

        public ParameterMaster<float> Make(StatusRateParameterMaster dto)
        {
            // The values are passed in the order min, tier-1 max, tier-2 max.
            return new ParameterMaster<float>(dto.min, dto.maxTier1, dto.maxTier2);
        }

        public ParameterMaster<int> Make(StatusIntParameterMaster dto)
        {
            return new ParameterMaster<int>(dto.min, dto.maxTier1, dto.maxTier2);
        }
    }
}
