/*
 * Image slot: a visibility flag and the resource ID to load.
 */
namespace UI.Scripts.Interfaces.Parts
{
    public interface IImageViewModel
    {
        bool IsVisible { get; }
        string ResourceID { get; }
    }
}
