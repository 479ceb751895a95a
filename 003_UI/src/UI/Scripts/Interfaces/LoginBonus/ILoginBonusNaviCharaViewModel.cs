/*
 * Supplies the resource ID of the login bonus navigator image.
 */
namespace UI.Scripts.Interfaces.LoginBonus
{
    public interface ILoginBonusNaviCharaViewModel
    {
        string NaviCharaImageResourceID { get; }
    }
}
