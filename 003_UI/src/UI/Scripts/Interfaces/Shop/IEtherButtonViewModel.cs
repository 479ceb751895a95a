/*
 * Takes a click on the material change button.
 */
namespace UI.Scripts.Interfaces.Shop
{
    public interface IEtherButtonViewModel
    {
        public void OnClickMaterialChangeButton();
    }
}
