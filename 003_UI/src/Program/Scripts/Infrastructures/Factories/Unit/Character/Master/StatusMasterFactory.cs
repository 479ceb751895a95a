/*
 * Builds a StatusMaster from a character status DTO by converting each of its fourteen stat fields
 * through ParameterMasterFactory. For each field, C# overload resolution picks the float or the
 * int Make from that field's declared DTO type.
 */
using App.Models;
using Program.Scripts.Domains.Character.Master;

namespace Program.Scripts.Infrastructures.Factories.Unit.Character.Master
{
    public class StatusMasterFactory
    {
        /// <summary>
        /// Created by the first GetInstance call with the shared ParameterMasterFactory, then
        /// reused.
        /// </summary>
        private static StatusMasterFactory _instance;

        private readonly ParameterMasterFactory _parameterMasterFactory;
        
        public StatusMasterFactory(ParameterMasterFactory parameterMasterFactory)
        {
            _parameterMasterFactory = parameterMasterFactory;
        }

        public static StatusMasterFactory GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }

            _instance = new StatusMasterFactory(ParameterMasterFactory.GetInstance());
            return _instance;
        }

        public StatusMaster Make(CharacterStatusMaster dto)
        {
            // The arguments are positional, here in alphabetical order, and must match the
            // StatusMaster constructor's parameter order. Swapping two stats of the same numeric
            // type would still compile but would mix up their values.
            return new StatusMaster(
                _parameterMasterFactory.Make(dto.additionalAttackRate),
                _parameterMasterFactory.Make(dto.agility),
                _parameterMasterFactory.Make(dto.attack),
                _parameterMasterFactory.Make(dto.avoidRate),
                _parameterMasterFactory.Make(dto.counterAttackRate),
                _parameterMasterFactory.Make(dto.criticalAttackDamageRate),
                _parameterMasterFactory.Make(dto.criticalRate),
                _parameterMasterFactory.Make(dto.debuffEffectiveRate),
                _parameterMasterFactory.Make(dto.debuffTolerant),
                _parameterMasterFactory.Make(dto.defence),
                _parameterMasterFactory.Make(dto.guardRate),
                _parameterMasterFactory.Make(dto.hate),
                _parameterMasterFactory.Make(dto.hp),
                _parameterMasterFactory.Make(dto.unexpectedAttackRate)
            );
        }
    }
}
