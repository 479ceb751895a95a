
/*
 * Exposes two read-only integer AP values: the current one and the new one.
 */
namespace UI.Scripts.Interfaces.Common
{
    public interface IBeforeAndAfterRecoveryApViewModel
    {
        int CurrentAP { get; }
        int NewAP { get; }
    }
}
