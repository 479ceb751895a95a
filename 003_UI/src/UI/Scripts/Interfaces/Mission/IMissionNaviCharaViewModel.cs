
/*
 * Supplies the image ID of the mission navigator character.
 */
namespace UI.Scripts.Interfaces.Mission
{
    public interface IMissionNaviCharaViewModel
    {
        string NaviCharaImageID { get; }
    }
}
