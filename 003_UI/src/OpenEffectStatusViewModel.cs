/*
 * Holds one status line of an open effect as a display name and value text, both set only in the
 * constructor.
 */
using UI.Scripts.Interfaces.RelicEnhancers;

public class OpenEffectStatusViewModel : IOpenEffectStatusViewModel
{
    public OpenEffectStatusViewModel(string name, string value)
    {
        Name = name;
        Value = value;
    }

    public string Name { get; private set; }
    public string Value { get; private set; }
}
