/*
 * An opened effect with its name, its EnhancerType and the list of name and value rows shown under
 * it.
 */
using System.Collections.Generic;
using UI.Scripts.UIEnum;

namespace UI.Scripts.Interfaces.RelicEnhancers
{
    public interface IOpenEffectViewModel
    {
        public string OpenEffectName { get; }
        public List<IOpenEffectStatusViewModel> OpenEffectStatusList { get; }
        public EnhancerType Type { get; }
    }
}
