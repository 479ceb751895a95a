/*
 * Wraps a character icon resource ID in a UniRx string reactive property, so it can be read
 * directly or observed.
 */
namespace UI.Scripts.Parts
{
    using UniRx;

    public class SubInformationPrateAUserIconModel
    {
        readonly StringReactiveProperty _characterIconImageResourceID = new StringReactiveProperty(string.Empty);

        public SubInformationPrateAUserIconModel(string characterIconImageResourceID = "")
        {
            // With the default argument the value equals the initial one, so no change is raised.
            ChangeIcon(characterIconImageResourceID);
        }

        public void ChangeIcon(string characterIconImageResourceID)
        {
            _characterIconImageResourceID.Value = characterIconImageResourceID;
        }

        public string GetCharacterIconResourceID()
        {
            return _characterIconImageResourceID.Value;
        }

        public IObservable<string> OnChangeCharacterIconImage()
        {
            // Returns the property itself as the observable. Subscribers get the current ID first
            // and then each new one, and assigning an equal value emits nothing.
            return _characterIconImageResourceID;
        }
    }
}
