/*
 * One name and value pair of text shown for an opened effect.
 */
namespace UI.Scripts.Interfaces.RelicEnhancers
{
    public interface IOpenEffectStatusViewModel
    {
        public string Name { get; }
        public string Value { get; }
    }
}
