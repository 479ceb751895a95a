/*
 * Supplies the resource ID of the login bonus title logo image.
 */
namespace UI.Scripts.Interfaces.LoginBonus
{
    public interface ILoginBonusTitleLogoViewModel
    {
        string TitleLogoImageResourceID { get; }
    }
}
