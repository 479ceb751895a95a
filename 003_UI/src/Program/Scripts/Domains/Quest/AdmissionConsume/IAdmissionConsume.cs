/*
 * Exposes one synchronous int getter, GetConsumeAp, with no observable wrapper.
 */
namespace Program.Scripts.Domains.Quest.AdmissionConsume
{
    public interface IAdmissionConsume
    {
        int GetConsumeAp();
    }
}
