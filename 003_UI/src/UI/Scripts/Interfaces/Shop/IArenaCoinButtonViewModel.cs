/*
 * Takes a click on the arena coin button.
 */
namespace UI.Scripts.Interfaces.Shop
{
    public interface IArenaCoinButtonViewModel
    {
        public void OnClickArenaCoinButton();
    }
}
