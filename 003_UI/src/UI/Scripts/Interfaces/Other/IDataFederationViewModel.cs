/*
 * Receives the entered federation text and password when federation is requested.
 */
namespace UI.Scripts.Interfaces.Other
{
    public interface IDataFederationViewModel
    {
        void OnClickFederation(string federationText, string password);
    }
}
