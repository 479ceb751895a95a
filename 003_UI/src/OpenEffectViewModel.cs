/*
 * Describes one open effect: its display name, its enhancer category and the status lines listed
 * under it, all set once in the constructor.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.RelicEnhancers;
using UI.Scripts.UIEnum;

public class OpenEffectViewModel : IOpenEffectViewModel
{
    public OpenEffectViewModel(string name, List<IOpenEffectStatusViewModel> statusNameList, EnhancerType type)
    {
        OpenEffectName = name;
        // The caller's list is stored by reference, so later changes the caller makes to it show
        // through OpenEffectStatusList.
        OpenEffectStatusList = statusNameList;
        Type = type;
    }

    public string OpenEffectName { get; private set; }
    public List<IOpenEffectStatusViewModel> OpenEffectStatusList { get; private set; }
    public EnhancerType Type { get; private set; }
}
